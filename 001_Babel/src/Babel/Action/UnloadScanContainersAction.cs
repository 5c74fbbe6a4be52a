/*
 * Drives the unloading screen: each scanned container barcode is resolved by the ContainerScanned
 * workflow and picked into the scanned deliverable, and the item list is redrawn after every scan.
 * An untracked product is sent to quantity entry, and the next Perform adds it to the deliverable
 * before the list is shown. Check shows the barcodes the collection still requires, and Cancel
 * drops the offline ticket before the base cancel runs.
 */
using System;

using Vallalor.Babel.BO;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Utils.Logger;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Action
{
	/// <summary>
	/// Summary description for UnloadScanContainersAction.
	/// </summary>
	public class UnloadScanContainersAction : AContainerAction
	{
		private UnloadScanContainersView view;

		private BabelResourceManager manager = BabelResourceManager.Instance;
		private BabelSession session = BabelSession.Instance;

		private static readonly ILogger log = LogManager.GetLogger();

		public UnloadScanContainersAction()
		{}
		#region MarkV2

		/// <summary>
		/// The scanner is turned off before leaving, so scans cannot reach this action while
		/// another view is shown.
		/// </summary>
		public override void Navigate(string nextView)
		{
			SetScanner(false);
			view.Hide();
			Navigator.Call(nextView);
		}
		#endregion
		
		public override void Perform(BabelView view)
		{
			this.view = view as UnloadScanContainersView;

			session.SelectedContainerType = ContainerType.None;

			// A pending untracked product from the quantity view is added once. AddProduct clears
			// ScannedUntracked afterwards, whether the add succeeded or not.
			if(session.ScannedUntracked != null)
			{
				AddProduct();
			}

			Navigator.ActionText = manager.GetString("SCAN_FIRST_LABEL");

			this.view.BarcodeLabelText = manager.GetString("BARCODE");
			this.view.CheckButtonText = manager.GetString("UNLOAD_CHECK");
			this.view.CancelButtonText = manager.GetString("COMPLETE");
			this.view.OkButtonText = manager.GetString("OK");

			// Events are subscribed and columns set up only on the first Perform for a view
			// instance, so handlers are not added twice.
			if(this.view.OkButtonClicked == null)
			{
				this.view.OkButtonClicked += new UnloadScanContainersView.OkButtonClickedEventHandler(OkClicked);
				this.view.CheckButtonClicked +=new UnloadScanContainersView.CheckButtonClickedEventHandler(CheckClicked);
				this.view.CancelButtonClicked += new UnloadScanContainersView.CancelButtonClickedEventHandler(CancelClicked);
				InitColumns();
			}
			Navigator.EnterHandler = new Navigator.EnterActionHandler(OkClicked);
			Navigator.EscapeHandler = new Navigator.EscapeActionHandler(CancelClicked);

			InitPickables();			
			SetColumnTitles();
			this.view.Show();
		}

		private void AddProduct()
		{
			try
			{
				AddUntracked2DeliverableOperation operation = new AddUntracked2DeliverableOperation();
				// The last argument is "02" for a full product and "01" otherwise; an aborted add
				// is ignored and other errors are logged.
				AddUntracked2Deliverable theCmd = new AddUntracked2Deliverable(operation, session.ScannedDeliverable, session.ScannedUntracked, session.ScannedUntracked.Product.IsFull ? "02" : "01");
				WorkflowController controller = new WorkflowController(theCmd);
				controller.Process(false);
			}
			catch(ActionAbortedException)
			{
			}
			catch(Exception ex)
			{
				log.Error("APickContainerListAction - InitPickables", ex);
			}

			session.ScannedUntracked = null;
		}

		/// <summary>
		/// A scanned barcode is treated as if typed into the field and confirmed with OK.
		/// </summary>
		protected override void BarcodeScanned(string barcode)
		{
			view.Barcode = barcode;
			OkClicked();
		}

		protected  void OkClicked()
		{
			// The barcode is kept locally because the field is cleared before processing, and the
			// not-found handler still needs it.
			string barcode = view.Barcode;
			try
			{
				ContainerScannedOperation operation = new ContainerScannedOperation();
				ContainerScanned theCmd = new ContainerScanned(operation, view.Barcode, ContainerType.None, string.Empty, false);
				view.Barcode = string.Empty;
				
				WorkflowController controller = new WorkflowController(theCmd);
				controller.Process(false);
			}
			catch(EmptyBarcodeException)
			{
				InitPickables();
				return;
			}
			catch(NoContainerFoundException)
			{
				if(!HandleNoContainerFound(barcode))
				{
					InitPickables();
				}
				return;
			}
			catch(LegacyMappingException)
			{
				InitPickables();
				return;
			}
			catch(WasConnectionErrorException)
			{
				InitPickables();
				return;
			}
			catch(Exception ex)
			{
				log.Error("UnloadScanContainersAction - OkClicked", ex);
				InitPickables();
				return;
			}

			// After a successful scan, a resolved container is picked into the deliverable with
			// "01" and the list refreshed, while an untracked product goes to quantity entry.
			IContainer container = session.ScannedContainer;
			if(container != null)
			{
				PickContainerOperation operation = new PickContainerOperation();
				PickContainer theCmd = new  PickContainer(operation, session.ScannedDeliverable, container, "01", this, false);
				WorkflowController controller = new WorkflowController(theCmd);
				controller.Process(false);

				InitPickables();
			}
			else if(session.ScannedUntracked != null)
			{
				Navigate("glEnterQuantityView");
			}
		}

		/// <summary>
		/// Rebuilds the list from the deliverable's items, each cast to UnloadItem, focuses the
		/// input and enables the scanner again.
		/// </summary>
		private void InitPickables()
		{
			view.ClearPickedList();
			view.SetInputFocus();

			foreach(IItem item in session.ScannedDeliverable.Items)
			{
				view.AddUnloadItem(item as UnloadItem);
			}
			
			SetScanner(true);
		}

		protected void InitColumns()
		{
			 // Column setup uses the Picking product-list configuration; ItemInfo equal to "X"
			 // turns on item info. The list handlers are attached only with
			 // MATNR_FROM_PRODUCTLIST.
			 ProductListConfig config = session.User.GetProductListConfig(ProductListTransaction.Picking);
			
			view.ProductList.Init(config.Columns,
				config.ItemInfo.Equals("X"), 
				HardwareType.Instance.LargeScreen,
				true, 
				config.SortingTypeInt,
				config.ExtraloadTypeInt,
				config.BoldTextBool,
				false);

			if (session.User.ParameterActive("MATNR_FROM_PRODUCTLIST"))
			{
				view.ProductList.SetHandler(new System.EventHandler(this.ItemActivate), new System.Windows.Forms.ColumnClickEventHandler(this.ColumnClick),  null);
			}
			else
			{
				view.ProductList.SetHandler(null, null, null);
			}
		}

		/// <summary>
		/// Copies the selected material number into the barcode field; nothing is processed until
		/// the user confirms with OK.
		/// </summary>
		public void ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			view.Barcode = (sender as ProductList).getSelectedMaterialNumber();
			view.SetInputFocus();
		}

		public void ItemActivate(object sender, System.EventArgs e)
		{
			view.Barcode = (sender as ProductList).getSelectedMaterialNumber();
			view.SetInputFocus();
		}

		protected virtual void SetColumnTitles()
		{
			view.ProductList.SetHeaderTitle(ProductListColumnType.Description, manager.GetString("PRODUCT"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.ProductNo, manager.GetString("MATERIAL"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.Quantity, manager.GetString("QUANTITY"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.Ordered, manager.GetString("DELIVERYDETAILS_LABEL_ORDERED"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.UnitIso, manager.GetString("UNIT"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.StatusText, manager.GetString("STATUS"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.Size, manager.GetString("DELIVERYDETAILS_LABEL_SIZE"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.Unit, manager.GetString("LABEL_UNIT"));
		}
		
		/// <summary>
		/// The scanned deliverable is cast to UnloadCollection, and the barcodes it still requires
		/// are listed in a dialog.
		/// </summary>
		protected void CheckClicked()
		{
			System.Collections.Generic.List<string> barcodes = (session.ScannedDeliverable as UnloadCollection).GetRequiredBarcodes();

			string missingBarcodes = StringUtil.CreateBarcodeList(barcodes, true);

			BabelDialog.Show(string.Format(manager.GetString("UNLOAD_MISSING_BARCODES"), missingBarcodes));
			view.SetInputFocus();
		}

		/// <summary>
		/// The offline ticket is dropped first; a failure is only logged, and the base cancel
		/// always runs.
		/// </summary>
		public override void CancelClicked()
		{
			try
			{
				DropOfflineTicketOperation operation = new DropOfflineTicketOperation();

				DropOfflineTicket theCmd = new DropOfflineTicket(operation, session.ScannedOfflineTicket, false);
				WorkflowController controller = new WorkflowController(theCmd);
				controller.Process(false);
			}catch(Exception e)
			{
				log.Debug("UnloadScanContainersAction: ResetOfflineTicketOperation failed"+ e.Message);
			}
			base.CancelClicked();
		}
	}
}
