/*
 * Collects a quantity, and where needed a batch number, for an untracked product or an ice bin,
 * and applies it according to the session's current transaction. Perform sets the button captions
 * per transaction and wires the add and remove handlers once. InitData takes the product from
 * session.ScannedUntracked or from the fill batch and decides whether the batch field and the
 * scanner are active. AddClicked parses the quantity and then does one of four things: writes it
 * onto session.ScannedUntracked and steps back, runs a fill-untracked workflow, runs a
 * reduce-ice-bin-content workflow, or navigates to fillScanBarcodeView. EnterClicked and
 * RemoveClicked only forward to AddClicked.
 */
using System;

using Vallalor.Utils.Logger;
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Action
{
    public class GlEnterQuantityAction : AContainerAction
    {
        protected static readonly ILogger log = LogManager.GetLogger();

        private GlEnterQuantityView view;

        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession         session = BabelSession.Instance;
        #region IAction Members

        #region IAction Members

        public override void Navigate(String nextView)
        {
            SetScanner(false);
            view.Hide();
            Navigator.Call(nextView);
        }

        public override void Perform(BabelView view)
        {
            this.view = view as GlEnterQuantityView;
            // Initialisierung
            Navigator.ActionText = manager.GetString("ENTER_QUANTITY");
            this.view.ProductLabelText = manager.GetString("PRODUCT") + ":";
            this.view.QtyLabelText     = manager.GetString("AMOUNT") + ":";
            this.view.BatchLabelText   = manager.GetString("BATCH") + ":";
            this.view.UnitLabelText    = String.Empty;

            // Filling and ReduceContent show a single confirm button; every other transaction
            // offers both add and remove.
            switch(session.Transaction.Transaction)
            {
                case Transactions.Filling:
                    this.view.AddButtonText = manager.GetString("CHARGECOMPLETE");
                    this.view.RemoveButtonVisible = false;
                    break;
                case Transactions.ReduceContent:
                    this.view.AddButtonText = manager.GetString("OK");
                    this.view.QtyLabelText  = manager.GetString("CONTENT_QUANTITY");
                    this.view.RemoveButtonVisible = false;
                    break;
                default:
                    this.view.AddButtonText    = manager.GetString("ADD");
                    this.view.RemoveButtonText = manager.GetString("REMOVE");
                    this.view.RemoveButtonVisible = true;
                    break;
            }

            // Handlers are attached only when none is present yet, so a reused view is not
            // subscribed twice.
            if (this.view.AddButtonClicked == null)
            {
                this.view.AddButtonClicked    += new GlEnterQuantityView.AddButtonClickedEventHandler(AddClicked);
                this.view.RemoveButtonClicked += new GlEnterQuantityView.RemoveButtonClickedEventHandler(RemoveClicked);
            }
            
            this.view.Show();
            this.view.SetInputFocus();

            // Enter adds the typed quantity with the typed batch; Escape cancels.
            Navigator.EnterHandler = new Navigator.EnterActionHandler(EnterClicked);
            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(CancelClicked);

            InitData();
        }
        #endregion

        #endregion

        #region init function
        /// <summary>
        /// InitData
        /// </summary>
        protected void InitData()
        {
            // Both ScannedUntracked and FillBatch can supply the product; when both are set, the
            // fill batch's filling product wins because it is assigned later.
            IUntracked untracked = session.ScannedUntracked;
            Product    product   = null;

            if (untracked != null)
            {
                product = untracked.Product;

                switch (session.Transaction.Transaction )
                {
                    case Transactions.ReduceContent:
                        // For ReduceContent the product text also shows the ice bin's current
                        // content and unit below a blank line, for example the description
                        // followed by "12" and the ice bin's amount unit. This needs
                        // session.ScannedIceBin to be set.
                        view.Product = untracked.Description + "\n\n" + session.ScannedIceBin.Content.Quantity.ToString() + " " + session.ScannedIceBin.AmountUnit;
                        this.view.UnitLabelText    = session.ScannedIceBin.AmountUnit;
                        break;
                    default:
                        view.Product = untracked.Description;
                        this.view.UnitLabelText    = untracked.Product.SalesUnit;
                        break;
                }
            }

            if (session.FillBatch != null && session.FillBatch.Product != null)
            {
                //
                // Set product back for filling untracked
                //
                product = session.FillBatch.GetFilling().Product;
                view.Product = product.GetProductDescription().Description;
                // With a non-empty AUTO_BATCH_CREATOR parameter and an always-batched product, a
                // generated batch number from session.GetAutoBatch is filled in. Products that are
                // not always batched get an emptied batch field. An always-batched product without
                // the parameter keeps whatever the field already holds.
                if (!session.User.GetParameterValue("AUTO_BATCH_CREATOR").Equals(string.Empty) && product.IsAlwaysBatched)
                {
                    view.BatchNumber = session.GetAutoBatch();
                }
                else if (!product.IsAlwaysBatched)
                {
                    //
                    // reset to empty if percolated batchnumber in quantitydialog
                    //
                    view.BatchNumber = string.Empty;
                }
            }

            // The batch field is shown only for an always-batched product. It is never shown for
            // TollManufacturing or ReduceContent, and in Filling only when no auto batch creator
            // is configured.
            view.BatchVisible = (product != null
                                && product.IsAlwaysBatched
                                && !session.Transaction.Transaction.Equals(Transactions.TollManufacturing)
                                && !session.Transaction.Transaction.Equals(Transactions.ReduceContent)
                                && (!session.Transaction.Transaction.Equals(Transactions.Filling) || session.User.GetParameterValue("AUTO_BATCH_CREATOR").Equals(string.Empty)));
            // The scanner is on only when a scanned batch can go into a visible field.
            SetScanner(view.BatchVisible);
        }
        #endregion
    
        #region delegates
        /// <summary>
        /// Enter clicked
        /// </summary>
        protected void EnterClicked()
        {
            AddClicked(view.Quantity, view.BatchNumber);
        }

        /// <summary>
        /// Add clicked
        /// </summary>
        protected void AddClicked(string qty, string batchNumber)
        {
            log.Debug(String.Format("glEnterQuantityAction: Add quantity {0} of batch {1}", qty, batchNumber));
            if (view.BatchVisible && batchNumber.Trim().Equals(string.Empty))
            {
                BabelDialog.Show(manager.GetString("ENTER_BATCH"));
                return;
            }

            decimal quantity = 0;
            try
            {
                // Any parse failure, including empty text, shows the invalid-quantity message with
                // the raw input and keeps the current values.
                quantity = Decimal.Parse(qty);
            }
            catch 
            {
                BabelDialog.Show(String.Format(manager.GetString("ERROR_INVALID_QUANTITY"), qty));
                view.SetInputFocus();
                return;
            }
            
            switch (session.Transaction.Transaction)
            {
                case Transactions.OnlineDelivery:
                case Transactions.OnlineDeliveryReturn:
                case Transactions.OnlineDeliveryClaim:
                case Transactions.OfflineDelivery:
                case Transactions.OfflineDeliveryReturn:
                case Transactions.OfflineDeliveryClaim:
                case Transactions.Picking:
                case Transactions.Unloading:
                case Transactions.TollManufacturing:
                case Transactions.Sorting:
                case Transactions.StockTaking:
                    // For these transactions the quantity and batch are only stored on
                    // session.ScannedUntracked; no workflow runs here before stepping back.
                    session.ScannedUntracked.Quantity = quantity;
                    session.ScannedUntracked.BatchNumber = batchNumber;
                    Navigator.HistoryStepBack();
                    break;
                case Transactions.Filling:
                    try
                    {
                        session.FillBatch.GetFilling().FilledQuantity = quantity;
                        session.FillBatch.BatchNumber = batchNumber;
                        session.FillBatch.TrackedUsedAsUntracked = true;

                        FillUntrackedOperation operation = new FillUntrackedOperation();
                        Workflow.Command.ICommand command = new FillUntracked(operation, session.FillBatch.GetFilling());
                        Workflow.WorkflowController _wf = new Workflow.WorkflowController(command);
                        _wf.Process(false);
                        Navigator.HistoryStepBack();                    
                    }
                    catch (ActionAbortedException)
                    {
                        Navigator.HistoryStepBack();
                    }
                    break;
                case Transactions.ReduceContent:
                    try
                    {
                        CompleteReduceIcebinContentOperation operation = new CompleteReduceIcebinContentOperation();
                        Workflow.Command.ICommand command = new CompleteReduceIcebinContent(operation, session.ScannedIceBin, quantity);
                        Workflow.WorkflowController _wf = new Workflow.WorkflowController(command);
                        _wf.Process(false);
                        // After a completed reduction the untracked item is cleared, and the
                        // chained assignment sets both ScannedIceBin and ScannedContainer to null.
                        session.ScannedUntracked = null;
                        session.ScannedContainer = session.ScannedIceBin=  null;
                        Navigator.HistoryStepBack();                    
                    }
                    catch (ActionAbortedException)
                    {
                        view.SetInputFocus();
                        // Returning here skips the clearing at the end, so the typed quantity
                        // stays for correction.
                        return;
                    }
                    break;
                default:
                    // Any other transaction goes to the fill barcode scan view without using the
                    // parsed quantity.
                    Navigate("fillScanBarcodeView");
                    break;
            }
            // Inputs are cleared on every path except a missing batch, a parse error and an
            // aborted reduction.
            view.Quantity = String.Empty;
            view.BatchNumber = String.Empty;
        }

        protected void RemoveClicked(string qty, string batchNumber)
        {
            // Forces a negative sign: all leading minus signs are stripped and exactly one is
            // added, so "5", "-5" and "--5" each become "-5".
            String qt = "-" + qty.TrimStart('-');
            AddClicked(qt, batchNumber);
        }

        protected override void BarcodeScanned(string barcode)
        {
            if (view.BatchVisible)
            {
                // A scanned batch is cut to its first 10 characters and upper-cased, e.g.
                // "ab12345678xyz" becomes "AB12345678"; when the batch field is hidden the scan is
                // ignored.
                String barcodeReduced = (barcode.Length > 10 ? barcode.Substring(0, 10) : barcode).ToUpper();
                view.BatchNumber = barcodeReduced;
            }
            view.SetInputFocus();
            SetScanner(true);
        }

        public override void CancelClicked()
        {
            // Drops the scanned untracked item before the base cancel handling.
            session.ScannedUntracked = null;
            base.CancelClicked();
        }
        #endregion
    }
}
