/*
 * Lets the user pick an inventory document, by scan or by typing, together with storage location,
 * stock type, container state and fiscal year. It loads the document through the LoadInventory
 * workflow and then moves on to container scanning. Perform releases session locks and offers to
 * resume an inventory already held in the session. It then registers the Escape, Enter and scanner
 * callbacks and fills the combo boxes. Scans, Enter and the OK button all end in OkClicked.
 * Navigate turns the scanner off, and Perform turns it back on with this action as the scan
 * target.
 */
using System;
using System.Globalization;
using System.Text;
using System.ComponentModel;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.View;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Util;
using Vallalor.Babel.Session;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Dialog;
using Vallalor.Utils.Logger;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.BO;
using Vallalor.Babel.Scanner;

namespace Vallalor.Babel.Action
{
    public class InventoryEnterSapDocNumberAction : AbstractAction
    {
        private BabelSession session = BabelSession.Instance;
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private InventoryEnterSapDocNumberView view;
        /// <summary>
        /// The culture and plant the combo boxes were last filled for, which Perform compares to
        /// decide whether the lists must be rebuilt. Both stay null until the first fill.
        /// </summary>
        private CultureInfo cultureInfo;
        private Plant plant;
        private static readonly ILogger log = LogManager.GetLogger();
		
		/// <summary>
		/// Navigates to next view.
		/// </summary>
		public override void Navigate(string nextView)
		{
            ScannerFactory.GetScanner().Enable(false);
			view.Hide();
			Navigator.Call(nextView);
		}

		/// <summary>
		/// Performs this action on the given view.
        /// </summary>
        public override void Perform(BabelView view)
        {
            session.UnlockAll();

            this.view = view as InventoryEnterSapDocNumberView;

            // When an inventory is already in the session and the user did not arrive from
            // container scanning, OK resumes it in the scan view and Cancel stays here to enter
            // another document. The case of coming back from the scan view is handled in OkClicked
            // instead.
            if (session.ScannedDeliverable != null && session.ScannedDeliverable is Inventory && 
                Navigator.Previous.GetType() != typeof(InventoryScanContainerView))
            {
                DialogResult result = BabelDialog.Show(
                    string.Format(manager.GetString("ERROR_INVENTORY_ALREADY_LOADED") ?? "", 
                        session.ScannedDeliverable.Number),
                    manager.GetString(""),
                    MessageBoxButtons.OKCancel);

                if (result.Equals(DialogResult.OK))
                {
                    Navigate("inventoryScanContainerView");
                    return;
                }
            }

			Navigator.ActionText = manager.GetString("MODHEAD_ENTER_INVENTORYDOC");
			Navigator.EscapeHandler = new Navigator.EscapeActionHandler(CancelClicked);
			Navigator.EnterHandler = new Navigator.EnterActionHandler(EnterClicked);

            this.view.InventoryLabelText = manager.GetString("INVENTORYDOC");
            this.view.FiscalYearLabelText = manager.GetString("FISCALYEAR");
            this.view.ContainerStateLabelText = manager.GetString("CONTAINER_STATE");
            this.view.StorageLocationLabelText = manager.GetString("STORAGELOC");
            this.view.StockTypeLabelText = manager.GetString("STOCK_TYPE");
            this.view.OkButtonText = manager.GetString("OK");
            // The fiscal year is reset to the current year every time the view is shown,
            // overwriting any earlier entry.
            this.view.FiscalYear = System.DateTime.Today.Year.ToString();

			// The null check attaches the OK and Cancel handlers only once, even though Perform
			// runs again on the same view.
			if (this.view.OkButtonClicked == null)
			{
                this.view.OkButtonClicked += new InventoryEnterSapDocNumberView.OkButtonClickedEventHandler(OkClicked);
				this.view.CancelButtonClicked += new InventoryEnterSapDocNumberView.CancelButtonClickedEventHandler(CancelClicked);
            }

            // The lists are rebuilt on the first visit, when the navigator culture has changed so
            // the label texts are fetched again, or when the session plant no longer equals the
            // stored clone. Otherwise the lists and the user's earlier selections remain.
            if (this.view.ContainerStates.Count == 0 ||
                (cultureInfo != null && !cultureInfo.Equals(Navigator.CultureInfo)) ||
                (plant != null && !plant.Equals(session.Plant)))
            {
                cultureInfo = Navigator.CultureInfo;
                plant = (Plant)session.Plant.Clone();
                
                this.view.ResetComboboxes();

                // The first argument of each ComboBoxItem is the value later passed to OkClicked.
                // The defaults "02" and "1" set below select the FULL container state and
                // warehouse stock type added here.
                this.view.AddContainerState(new ComboBoxItem("02", manager.GetString("FULL")));
                this.view.AddContainerState(new ComboBoxItem("01", manager.GetString("EMPTY")));

                this.view.AddStockType(new ComboBoxItem("1", manager.GetString("STOCKTYPE_WAREHOUSE")));
                this.view.AddStockType(new ComboBoxItem("2", manager.GetString("STOCKTYPE_QUALITY_INSPECTION")));
                this.view.AddStockType(new ComboBoxItem("3", manager.GetString("STOCKTYPE_BLOCKED")));
                this.view.AddStockType(new ComboBoxItem("4", manager.GetString("STOCKTYPE_CLAIMED")));
                
                foreach (StorageLocation stoloc in session.Plant.StorageLocations)
                {
                    this.view.AddStorageLocation(new ComboBoxItem(stoloc.Number, stoloc.Description));
                }

                this.view.SetDefaultStorageLocation(StorageLocation.DefaultStorageLocation);
                this.view.SetDefaultContainerState("02");
                this.view.SetDefaultStockType("1");
            }

            // The scanner is re-armed on every Perform because Navigate disables it when leaving.
            SetScanner();
            this.view.SetInputFocus();
            this.view.Show();
        }

        /// <summary>
        /// A scanned barcode is used as the inventory number, combined with the current combo box
        /// selections and fiscal year.
        /// </summary>
        protected void BarcodeScanned(String barcode)
        {
            OkClicked(barcode, view.StorageLocation, view.StockType, view.ContainerState, view.FiscalYear);
        }

        /// <summary>
        /// Enter sends the typed number down the same path as a scan.
        /// </summary>
        protected void EnterClicked()
        {
            BarcodeScanned(view.InventoryNumber);
        }

        protected void OkClicked(string inventory, string storageLocation, string stockType, string status, string fiscalYear)
        {
            // Matches the check in Perform, for the case where the user came back from container
            // scanning. OK returns there with the loaded inventory, and Cancel goes on to load the
            // entered document.
            if (session.ScannedDeliverable != null && session.ScannedDeliverable is Inventory &&
                Navigator.Previous.GetType() == typeof(InventoryScanContainerView))
            {
                DialogResult result = BabelDialog.Show(
                    string.Format(manager.GetString("ERROR_INVENTORY_ALREADY_LOADED") ?? "", 
                        session.ScannedDeliverable.Number),
                    manager.GetString(""),
                    MessageBoxButtons.OKCancel);

                if (result.Equals(DialogResult.OK))
                {
                    Navigate("inventoryScanContainerView");
                    return;
                }
            }
            try
            {
                // An empty number shows a message and stays on the view without starting the
                // workflow.
                if (inventory.Equals(String.Empty))
                {
                    BabelDialog.Show(manager.GetString("ERROR_EMPTY_INVENTORY_NUMBER"));
                    return;
                }

                LoadInventoryOperation operation = new LoadInventoryOperation();
                LoadInventory command = new LoadInventory(operation, inventory, storageLocation, stockType, status, fiscalYear);
                WorkflowController wf = new WorkflowController(command);

                // An abort from the workflow leaves the user on this view; only a successful load
                // moves on.
                try
                {
                    wf.Process();
                }
                catch (ActionAbortedException)
                {
                    //ignore
                    return;
                }

                Navigate("inventoryScanContainerView");
            }
            catch (Exception e)
            {
                log.Error("Inventory - Enter SAP doc number", e);
            }
        }

        private void SetScanner()
        {
            ScannerFactory.GetScanner().Enable(true);
            ScannerFactory.GetScanner().SetOnScan(new OnScan(this.BarcodeScanned));
        }
    }
}
