/*
 * Drives the screen where the user picks a container type. Perform disables the scanner, loads the
 * button and action texts from the resource manager, wires the view's click delegates once, hides
 * ice bins, pallets and generic containers during Filling, and shows the view. Each type handler
 * stores a ContainerType in the shared session and calls Continue. Continue chooses the next view
 * from the current transaction and the session barcode. Navigate hides this view before calling
 * the navigator, and releases all session locks when the target is the application selection view.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;

namespace Vallalor.Babel.Action
{
    public class MdmSelectContainerTypeAction : AbstractAction
    {
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;

        /// <summary>
        /// Assigned in Perform; Navigate and the handlers dereference it, so Perform must run
        /// before any of them.
        /// </summary>
        private MdmSelectContainerTypeView view;

        public override void Navigate(string nextView)
        {
            view.Hide();
            // Both names are lowercased, so "glSelectApplicationView" also matches the type name
            // GlSelectApplicationView; only that route unlocks the session.
            if (nextView.ToLower().Equals(typeof(GlSelectApplicationView).Name.ToLower()))
            {
                session.UnlockAll();
            }
            Navigator.Call(nextView);
        }
        
        public override void Perform(BabelView view)
        {
            // Perform expects an MdmSelectContainerTypeView; for any other view the as cast yields
            // null and the next property writes fail.
            this.view = view as MdmSelectContainerTypeView;
            // The scanner stays off here, so the choice is made with the buttons only.
            ScannerFactory.GetScanner().Enable(false);
            Navigator.ActionText = manager.GetString("ACTION_SELECT_CONTAINERTYPE");
            this.view.BottlesButtonText = manager.GetString("CYLINDERS");
            this.view.PalletsButtonText = manager.GetString("PALLETS");
            this.view.BundlesButtonText = manager.GetString("BUNDLES");
            this.view.DryIceBoxesButtonText = manager.GetString("ICEBINS");
            this.view.GenericContainerButtonText = manager.GetString("GENERIC_CONTAINER");
            this.view.CancelButtonText = manager.GetString("END");
            
            // The bottles delegate serves as the marker for all six; handlers are attached only
            // while it is null, so calling Perform again on the same view does not fire each click
            // twice.
            if (this.view.BottlesButtonClicked == null)
            {
                this.view.BottlesButtonClicked += new MdmSelectContainerTypeView.BottlesButtonClickedEventHandler(BottlesClicked);
                this.view.PalletsButtonClicked += new MdmSelectContainerTypeView.PalletsButtonClickedEventHandler(PalletsClicked);
                this.view.BundlesButtonClicked += new MdmSelectContainerTypeView.BundlesButtonClickedEventHandler(BundlesClicked);
                this.view.DryIceBoxesButtonClicked += new MdmSelectContainerTypeView.DryIceBoxesButtonClickedEventHandler(DryIceBoxesClicked);
                this.view.GenericContainerButtonClicked += new MdmSelectContainerTypeView.GenericContainerButtonClickedEventHandler(GenericContainerClicked);
                this.view.CancelButtonClicked += new MdmSelectContainerTypeView.CancelButtonClickedEventHandler(CancelClicked);
            }

            // In Filling only cylinders, bundles and cancel remain; every other transaction shows
            // all buttons.
            this.view.IceBinsVisible = !(session.Transaction.Transaction == Transactions.Filling);
            this.view.PalletsVisible = !(session.Transaction.Transaction == Transactions.Filling);
            this.view.GenericContainerVisible = !(session.Transaction.Transaction == Transactions.Filling);
     
            // The escape key runs the same handler as the cancel button.
            Navigator.EscapeHandler = CancelClicked;
            this.view.SetInputFocus();
            this.view.Show();
        }

        /// <summary>
        /// For the fifteen listed transactions the next view depends on the barcode: empty leads to
        /// mdmSearchContainerView, anything else to mdmDecideSearchOrMdmView. Every other
        /// transaction goes to mdmScanContainerView.
        /// </summary>
        protected void Continue()
        {
            if (session.Transaction.Transaction == Transactions.OnlineDelivery
                || session.Transaction.Transaction == Transactions.OnlineDeliveryClaim
                || session.Transaction.Transaction == Transactions.OnlineDeliveryReturn
                || session.Transaction.Transaction == Transactions.Picking
                || session.Transaction.Transaction == Transactions.Sorting
                || session.Transaction.Transaction == Transactions.StockTaking
                || session.Transaction.Transaction == Transactions.Filling
                || session.Transaction.Transaction == Transactions.SortingArea
                || session.Transaction.Transaction == Transactions.TollManufacturing
                || session.Transaction.Transaction == Transactions.ContainerList
                || session.Transaction.Transaction == Transactions.Analysis
                || session.Transaction.Transaction == Transactions.Calibration
                || session.Transaction.Transaction == Transactions.ReprintBatchLabel
                || session.Transaction.Transaction == Transactions.ContainerServices
                || session.Transaction.Transaction == Transactions.Unloading
                )
            {
                if (session.Barcode.Equals(string.Empty))
                {
                    Navigate("mdmSearchContainerView");
                }
                else
                {
                    Navigate("mdmDecideSearchOrMdmView");
                }
                // Without this return the code would also navigate to the scan view.
                return;
            }
            Navigate("mdmScanContainerView");
        }

        /// <summary>
        /// Each type handler sets SelectedContainerType before Continue, so the next view can read
        /// the choice from the session.
        /// </summary>
        public void BottlesClicked()
        {
            session.SelectedContainerType = ContainerType.Cylinder;
            Continue();
        }

        public void PalletsClicked()
        {
            session.SelectedContainerType = ContainerType.Pallet;
            Continue();
        }

        public void BundlesClicked()
        {
            session.SelectedContainerType = ContainerType.Bundle;
            Continue();
        }

        public void DryIceBoxesClicked()
        {
            session.SelectedContainerType = ContainerType.IceBin;
            Continue();
        }

        public void GenericContainerClicked()
        {
            session.SelectedContainerType = ContainerType.Generic;
            Continue();
        }
    }
}
