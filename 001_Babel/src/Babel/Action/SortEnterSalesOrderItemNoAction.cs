/*
 * Asks for the sales order item of each configurable item of the scanned movement out of blocked
 * stock, one item at a time, and then completes the sorting through the workflow. Perform loads
 * the items and shows the first. Each OK stores the entry on the current item and moves the index
 * on. After the last item it runs the CompleteSorting command and returns to the direction choice.
 * The items list and itemIndex are the state Perform, ShowItem and OkClicked share.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// Sorting out of claimed stock into full: the items that belong to a sales order
    /// need the sales order item; then the movement is completed.
    /// </summary>
    public class SortEnterSalesOrderItemNoAction : AbstractAction
    {
        private static readonly ILogger log = LogManager.GetLogger();
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;
        private SortEnterSalesOrderItemNoView view;

        /// <summary>
        /// itemIndex points to the item shown and reaches items.Count once the last item has its
        /// number.
        /// </summary>
        private List<GMItem> items;
        private int itemIndex;

        public override void Navigate(string nextView)
        {
            view.Hide();
            Navigator.Call(nextView);
        }

        public override void Perform(BabelView view)
        {
            this.view = view as SortEnterSalesOrderItemNoView;

            Navigator.ActionText = manager.GetString("SORTING");
            this.view.SalesOrderLabelText = manager.GetString("OBJECT_SD_ORDER");
            this.view.SalesOrderItemLabelText = manager.GetString("OBJECT_SD_ORDER_ITEM");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.CancelButtonText = manager.GetString("CANCEL");

            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new SortEnterSalesOrderItemNoView.OkButtonClickedEventHandler(OkClicked);
                this.view.CancelButtonClicked += new SortEnterSalesOrderItemNoView.CancelButtonClickedEventHandler(CancelClicked);
            }
            Navigator.EnterHandler = new Navigator.EnterActionHandler(OkClicked);
            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(CancelClicked);

            // The scanned deliverable is taken as an OutOfBlockedStockMovement, and ShowItem reads
            // items[0] at once, so the list needs at least one item.
            items = (session.ScannedDeliverable as OutOfBlockedStockMovement).GetConfigurableItems();
            itemIndex = 0;
            ShowItem();

            this.view.Show();
        }

        private void ShowItem()
        {
            GMItem item = items[itemIndex];
            view.Product = item.MatNr;
            view.SalesOrder = item.SalesOrder;
            // The item number field is cleared for each item so the previous entry is not carried
            // over.
            view.SalesOrderItem = string.Empty;
            view.SetInputFocus();
        }

        /// <summary>
        /// Takes the sales order item of the item shown; after the last item the movement is completed.
        /// </summary>
        protected void OkClicked()
        {
            // An empty entry shows the missing-data message and keeps the same item, with the
            // index unchanged.
            if (view.SalesOrderItem.Equals(string.Empty))
            {
                BabelDialog.Show(string.Format(manager.GetString("ERROR_MISSING_MANDATORY_DATA"), manager.GetString("OBJECT_SD_ORDER_ITEM")));
                view.SetInputFocus();
                return;
            }

            items[itemIndex].SalesOrderItem = view.SalesOrderItem;
            itemIndex++;
            // Example: with 3 items, the first two OKs show the next item; the third raises
            // itemIndex to 3 and falls through to completion.
            if (itemIndex < items.Count)
            {
                ShowItem();
                return;
            }

            try
            {
                CompleteSortingOperation operation = new CompleteSortingOperation();
                ICommand command = new CompleteSorting(operation, session.ScannedDeliverable as IGoodsMovement);
                WorkflowController controller = new WorkflowController(command);
                controller.Process(false);
            }
            catch (ContainerLockedException)
            {
                // the item shown stays, OK tries again
                itemIndex--;
                // With itemIndex back on the last item, the next OK stores its entry again, raises
                // the index to items.Count and retries the completion.
                return;
            }
            catch (System.Exception ex)
            {
                // Any other failure is only logged, and the view still goes back to the direction
                // choice.
                log.Error("SortEnterSalesOrderItemNoAction - OkClicked", ex);
            }
            Navigate("sortSelectDirectionView");
        }
    }
}
