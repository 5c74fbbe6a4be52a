/*
 * Builds the purchase-order untracked helper; a deliverable that is not a PurchaseOrder reaches it
 * as null through the as cast.
 */
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Helper.PO
{
    public class PurchaseOrderFactory
    {
        public static IUntrackedHelper GetInstance(IDeliverable deliverable, IUntracked untracked)
        {
            return new UntrackedPurchaseOrderHelper(deliverable as PurchaseOrder, untracked);
        }
    }
}
