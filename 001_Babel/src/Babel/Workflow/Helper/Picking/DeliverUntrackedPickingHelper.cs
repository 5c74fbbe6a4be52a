/*
 * Picking helper for delivering untracked items that adds a division check. When the user's
 * DELIVER_ON_SPART_LEVEL parameter is active and the delivery is neither IsStock nor IsStockCC,
 * the product's Spart must equal the delivery's. Otherwise a dialog shows both values and the
 * check fails.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Workflow.Helper.Picking
{
    public class DeliverUntrackedPickingHelper : UntrackedPickingHelper
    {
        private BabelSession session = BabelSession.Instance;
        private BabelResourceManager manager = BabelResourceManager.Instance;

        public DeliverUntrackedPickingHelper(IDeliverable deliverable, IUntracked untracked, string status)
            : base(deliverable, untracked, status)
        {
        }

        public override bool IsCorrectDivision()
        {
            // Assumes the deliverable is a Delivery; the as-cast gives null otherwise.
            Delivery delivery = this.Deliverable as Delivery;
            if (!delivery.IsStock && !delivery.IsStockCC && session.User.ParameterActive("DELIVER_ON_SPART_LEVEL"))
            {
                if (!Untracked.Product.Spart.Equals(delivery.Spart))
                {
                    BabelDialog.Show(String.Format(manager.GetString("ERROR_WRONG_SPART"), Untracked.ProductNumber, Untracked.Product.Spart, delivery.Spart),
                        manager.GetString("MATERIAL") + " " + Untracked.Description);
                    return false;
                }
            }
            return true;
        }
    }
}
