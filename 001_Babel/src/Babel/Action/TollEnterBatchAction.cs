using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// Toll manufacturing: entry of the batch number and best-before date of an always
    /// batched product, for a scanned mass product or for a purchase order item.
    /// </summary>
    public class TollEnterBatchAction : AbstractAction
    {
        #region Fields

        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;
        private TollEnterBatchView view;

        /// <summary>
        /// The purchase order item the batch is for; null when it is for the scanned mass product.
        /// </summary>
        private PurchaseOrderItem item;

        #endregion

        #region AbstractAction methods

        public override void Navigate(string nextView)
        {
            view.Hide();
            Navigator.Call(nextView);
        }

        public override void Perform(BabelView view)
        {
            this.view = view as TollEnterBatchView;

            Navigator.ActionText = manager.GetString("ENTER_BATCH");
            this.view.BatchLabelText = manager.GetString("BATCH");
            this.view.BestBeforeLabelText = manager.GetString("EXPIRY_DATE");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.CancelButtonText = manager.GetString("CANCEL");

            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new TollEnterBatchView.OkButtonClickedEventHandler(OkClicked);
                this.view.CancelButtonClicked += new TollEnterBatchView.CancelButtonClickedEventHandler(CancelClicked);
            }
            Navigator.EnterHandler = new Navigator.EnterActionHandler(OkClicked);
            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(CancelClicked);

            InitData();
            this.view.Show();
        }

        /// <summary>
        /// Drops the scanned mass product and goes back to the picking list.
        /// </summary>
        public override void CancelClicked()
        {
            session.ScannedUntracked = null;
            base.CancelClicked();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Shows the product that needs a batch: the scanned mass product when it has none,
        /// else the first incomplete item of the purchase order, else its selected item.
        /// </summary>
        private void InitData()
        {
            PurchaseOrder po = session.ScannedDeliverable as PurchaseOrder;
            IUntracked untracked = session.ScannedUntracked;
            Product product;

            item = null;
            if (untracked != null && untracked.BatchNumber.Equals(string.Empty))
            {
                product = untracked.Product;
            }
            else
            {
                item = po.IncompleteItems.Count > 0 ? po.IncompleteItems[0] : po.SelectedItem;
                product = item.Product;
            }

            ProductDescription description = product.GetProductDescription();
            view.InfoLabelText = manager.GetString("ENTER_BATCH");
            view.MatNrLabelText = product.ProductNumber;
            view.MatDescrLabelText = description != null ? description.Description : string.Empty;
            view.Batch = string.Empty;
            view.BestBeforeDate = StringUtil.ConvertDate(DateTime.Now.AddYears(2));
            view.SetInputFocus();
        }

        /// <summary>
        /// Sets the batch; an empty best-before date means two years from today.
        /// </summary>
        private void OkClicked()
        {
            string batch = view.Batch.Trim();
            if (batch.Equals(string.Empty))
            {
                BabelDialog.Show(manager.GetString("ENTER_BATCH"));
                view.SetInputFocus();
                return;
            }

            string bestBeforeDate;
            try
            {
                bestBeforeDate = view.BestBeforeDate.Trim().Equals(string.Empty)
                    ? StringUtil.ConvertDate(DateTime.Now.AddYears(2))
                    : StringUtil.ConvertDate(view.BestBeforeDate.Trim());
            }
            catch (WrongDateFormatException exception)
            {
                BabelDialog.Show(manager.GetString("WRONG_DATE_FORMAT") + ": " + exception.Date);
                view.SetInputFocus();
                return;
            }

            if (item == null)
            {
                session.ScannedUntracked.BatchNumber = batch;
                session.ScannedUntracked.BestBeforeDate = bestBeforeDate;
            }
            else
            {
                item.Charge = batch;
                item.ExpireDate = bestBeforeDate;
                foreach (IContainer container in item.PickedContainer)
                {
                    IBatchable batchable = container as IBatchable;
                    if (batchable != null)
                    {
                        batchable.BatchNumber = batch;
                        batchable.BestBeforeDate = bestBeforeDate;
                    }
                }

                PurchaseOrder po = session.ScannedDeliverable as PurchaseOrder;
                po.IncompleteItems.Remove(item);
                if (po.IncompleteItems.Count > 0)
                {
                    InitData();
                    return;
                }
            }
            Navigator.HistoryStepBack();
        }

        #endregion
    }
}
