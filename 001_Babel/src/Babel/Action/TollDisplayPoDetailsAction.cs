using System;
using System.Windows.Forms;

using Vallalor.Babel.Controls;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// Action class for the TollDisplayPoDetailsView.
    /// </summary>
    public class TollDisplayPoDetailsAction : AbstractAction
    {
        #region Fields

        private BabelResourceManager manager = BabelResourceManager.Instance;
        private TollDisplayPoDetailsView view;

        private BabelSession session = BabelSession.Instance;

        #endregion

        #region AbstractAction methods

        /// <summary>
        /// Performs the action for TollDisplayPoDetailsView.
        /// </summary>
        /// <param name="view">The corresponding view.</param>
        public override void Perform(BabelView view)
        {
            // view must be a TollDisplayPoDetailsView. Any other type leaves this.view null, and
            // the label assignments below then throw.
            this.view = view as TollDisplayPoDetailsView;

            Navigator.ActionText = manager.GetString("REVIEW_PURCHASE_ORDER");

            this.view.PoNumberLabelText = manager.GetString("PO_NUMBER");
            this.view.VendorLabelText = manager.GetString("DISTRIBUTOR");
            this.view.CreatorLabelText = manager.GetString("CREATED_BY");
            this.view.ValidityStartLabelText = manager.GetString("VALIDITY_START");
            this.view.ValidityEndLabelText = manager.GetString("VALIDITY_END");

            this.view.OkButtonText = manager.GetString("OK");

            // OkClicked is attached only while no handler is present. Running Perform again on the
            // same view therefore does not add a second handler that would navigate twice per
            // click.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new TollDisplayPoDetailsView.OkButtonClickedEventHandler(OkClicked);
            }

            // The Navigator handlers are replaced on every call, so Enter and Escape reach this
            // action until another action sets its own.
            Navigator.EnterHandler = new Navigator.EnterActionHandler(OkClicked);
            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(this.CancelClicked);
            this.view.SetInputFocus();

            this.view.Show();

            // This runs after Show, so the view is already visible when the purchase order values
            // are filled in.
            InitData();
        }

        /// <summary>
        /// Go to next action
        /// </summary>
        /// <param name="nextView">The next view to navigate to.</param>
        public override void Navigate(string nextView)
        {
            view.Hide();
            Navigator.Call(nextView);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// read from the Session the currently selected order and 
        /// fills the surface with relevant data
        /// </summary>
        private void InitData()
        {
            // If the session holds no PurchaseOrder, the value fields are not touched and keep
            // whatever the view showed before.
            PurchaseOrder po = session.ScannedDeliverable as PurchaseOrder;
            if (po != null)
            {
                view.Number = po.Number;
                view.Vendor = po.VendorName;                
                view.Creator = po.CreatedBy;
                view.ValidityStart = po.ValidationStart;
                view.ValidityEnd = po.ValidationEnd;
            }
        }

        /// <summary>
        /// Go to next action.
        /// The action for the OK button or the <code>Enter</code> key.
        /// </summary>
        protected void OkClicked()
        {
            Navigate("tollPickingListView");
        }

        #endregion
    }
}
