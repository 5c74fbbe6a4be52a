/*
 * Lowers an ice bin's content to a new quantity and books the difference through a cost center
 * movement sent to the session. Negative input counts as zero, an increase aborts with a message,
 * and an unchanged quantity returns without booking. Example: 10 down to 4 sets ActualAmount to 4
 * and books an item of 6.
 */
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
    public class CompleteReduceIcebinContentOperation
    {
        BabelResourceManager manager = BabelResourceManager.Instance;
        BabelSession session = BabelSession.Instance;

        public void Operate(IceBin icebin, decimal newQuantity)
        {
            if (newQuantity < 0)
            {
                newQuantity = 0;
            }
            decimal oldQuantity = icebin.Content.Quantity;
            decimal quantityDiff = oldQuantity - newQuantity;
            // Example: content 3 and request 5 gives -2, so the user sees the error and the action
            // aborts.
            if (quantityDiff < 0)
            {
                Dialog.BabelDialog.Show(string.Format(manager.GetString("ERROR_QUANTITY_TOO_BIG"), icebin.ActualAmount.ToString()));
                throw new ActionAbortedException();
            }
            if (quantityDiff == 0)
            {
                // no change
                return;
            }

            // The new amount is set on the bin before the session call below.
            icebin.ActualAmount = newQuantity;

            CostcenterMovement movement = new CostcenterMovement("201", session.User.GetParameterValue("REDUCE_CONTENT_COSTCENTER"));
            IUntracked item = icebin.Content.Clone() as IUntracked;
            item.Quantity = quantityDiff;
            movement.AddUntracked(item, icebin.BatchNumber);
            // A false result from the session aborts the action with ActionAbortedException.
            if (! session.CompleteReduceIcebinQuantity(movement, icebin))
            {
                throw new ActionAbortedException();
            }
        }
    }
}
