/*
 * Lists the containers collected for testing and opens the master-data view that matches the kind
 * of container selected. Perform fills the list from session.Testing.GetContainer, wires the
 * handlers once, and enables the scanner; scanned barcodes filter the list. OKClicked looks up the
 * selected item's ContainerId through session.GetContainer. It stores the first result in the
 * session, both as the scanned container and as the testing container, and navigates by type.
 * CancelClicked may first move tested cylinders to the warehouse, then clears the testing state
 * and the view before the base cancel. Navigate switches the scanner off before leaving.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Utils.Logger;
using System.Collections.Generic;

namespace Vallalor.Babel.Action {

    class TestContainerListAction : AbstractAction {

        private static readonly ILogger log = LogManager.GetLogger();
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;
        private TestContainerListView view;
        private IScanner scanner;

        /// <summary>
        /// Change view
        /// </summary>
        /// <param name="nextView">name of next view</param>
        public override void Navigate(string nextView) {
            view.Hide();
            // Scanning is switched off before the next view is called; Perform switches it on
            // again when this view returns.
            SetScanner(false);
            Navigator.Call(nextView);
        }

        /// <summary>
        /// Initialize view
        /// </summary>
        /// <param name="view">view</param>
        public override void Perform(BabelView view) {
            this.view = view as TestContainerListView;
            Navigator.ActionText = manager.GetString("TESTING_SELECT_CONTAINER");
            this.view.ManufColumnText = manager.GetString("TESTING_MANUFACTURER");
            this.view.ManufCylNumberColumnText = manager.GetString("TESTING_MANUF_CYLNUM");
            this.view.OwnerCylNumberColumnText = manager.GetString("TESTING_OWNER_CYLNUM");
            this.view.CustomerNumberColumnText = manager.GetString("CUSTOMERNUMBER");
            this.view.BarcodeColumnText = manager.GetString("BARCODE");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.CancelButtonText = manager.GetString("COMPLETE");
            // The OK and cancel handlers are attached only while the OK event has no subscriber,
            // so repeated Perform calls do not add them twice.
            if (this.view.OKButtonClicked == null) {
                this.view.OKButtonClicked += OKClicked;
                this.view.CancelButtonClicked += CancelClicked;
            }
            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(this.CancelClicked);
            Navigator.EnterHandler = new Navigator.EnterActionHandler(OKClicked);
            // the next line must come before the Show() call because of problems with the repositioning of 
            // the list view during transition
            this.view.Items = session.Testing.GetContainer();
            this.view.Show();
            this.view.SetInputFocus();
            SetScanner(true);
        }


        public override void CancelClicked() {
            // The warehouse question is asked only when session.Testing.CollectedCylinder is set.
            // Answering No skips the move but still clears everything below.
            if (session.Testing.CollectedCylinder) {
                if (BabelDialog.Show(manager.GetString("TESTING_MOVE2WAREHOUSE"), string.Empty, MessageBoxButtons.YesNo).Equals(DialogResult.Yes)) {
                    try {
                        // If the move fails, its message is shown and the method returns. The
                        // testing state and the view stay as they were, and the cancel does not
                        // happen.
                        session.Testing.MoveTested2Warehouse();
                    } catch (System.Exception e) {
                        BabelDialog.Show(e.Message);
                        return;
                    }
                }
            }
            this.session.Testing.Clear();
            this.view.Clear();
            base.CancelClicked();
        }


        protected void OKClicked() {
            // empty row was selected -> no container selected
            if (this.view.Selected == null) {
                return;
            }

            try {
                // The selected row is cast to TestingListViewItem for its ContainerId. The other
                // arguments are passed as empty strings and false.
                List<IContainer> containers = this.session.GetContainer(string.Empty, (this.view.Selected as TestingListViewItem).ContainerId, string.Empty, false);
                // Only the first match is used. With no match the view simply stays as it is.
                if (containers.Count > 0) {
                    this.session.Barcode = containers[0].Barcode;
                    this.session.ScannedContainer = containers[0];
                    // Types are checked in the order Cylinder, Bundle, IceBin. Any other container
                    // type still sets Barcode and ScannedContainer but does not navigate anywhere.
                    if (session.ScannedContainer is Cylinder) {
                        this.session.ScannedCylinder = containers[0] as Cylinder;
                        session.Testing.Container = session.ScannedCylinder;
                        this.session.SelectedContainerType = ContainerType.Cylinder;
                        Navigate("mdmShowCylinderDataView");
                    } else if (session.ScannedContainer is Bundle) {
                        this.session.ScannedBundle = containers[0] as Bundle;
                        session.Testing.Container = session.ScannedBundle;
                        this.session.SelectedContainerType = ContainerType.Bundle;
                        Navigate("mdmInputBundleDataView");
                    } else if (session.ScannedContainer is IceBin) {
                        this.session.ScannedIceBin = containers[0] as IceBin;
                        session.Testing.Container = session.ScannedIceBin;
                        this.session.SelectedContainerType = ContainerType.IceBin;
                        Navigate("mdmInputIcebinDataView");
                    }
                } else {
                    return;
                }
            } catch {
            }
        }

        /// <summary>
        /// The scanner is taken from the factory on every call and re-registered with
        /// BarcodeScanned before being enabled or disabled.
        /// </summary>
        protected void SetScanner(bool enabled) {
            this.scanner = ScannerFactory.GetScanner();
            this.scanner.SetOnScan(this.BarcodeScanned);
            this.scanner.Enable(enabled);
        }

        /// <summary>
        /// A scan does not select a container; it puts the barcode into the view's filter text. The
        /// scanner is set up again afterwards.
        /// </summary>
        protected void BarcodeScanned(string barcode) {
            view.ActivateBarcode();
            view.FilterText = barcode;
            SetScanner(true);
        }
    }
}
