/*
 * Resolves a scanned document number to a shipment, or failing that to a delivery, and stores it
 * as the session's scanned deliverable. Before storing, the shipping point of each delivery
 * involved is compared with the session plant; a mismatch shows an error and returns without
 * storing anything, so the previous scanned deliverable stays. If neither lookup finds anything,
 * the scanned deliverable is set to null.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Workflow.Operation
{
    public class EnterSapDocNumberOperation
    {
        private BabelSession session = BabelSession.Instance;
        BabelResourceManager manager = BabelResourceManager.Instance;

        public void Operate(string sapDocNumber)
        {
                IDeliverable deliverable = session.GetShipment(sapDocNumber, string.Empty, true);
                if (deliverable == null)
                {
                    // Reached only when no shipment matches the number.
                    deliverable = session.GetDelivery(sapDocNumber, string.Empty, false);
                }

                if (deliverable != null)
                {
                    if (deliverable is Shipment)
                    {
                        // Stops at the first delivery whose shipping point does not match, so only
                        // one error is shown; a shipment with no deliveries passes the check.
                        foreach (var delivery in (deliverable as Shipment).Deliveries)
                        {
                            if (!IsFittingVstel(delivery))
                                return;
                        }
                    }
                    else
                    {
                        if (deliverable is Delivery && !IsFittingVstel(deliverable as Delivery))
                            return;
                    }
                }
            // Also reached with null when nothing matched, which clears any previous scanned
            // deliverable.
            session.ScannedDeliverable = deliverable;
        }

        private bool IsFittingVstel(Delivery delivery)
        {
            // A delivery passes only if its VStel equals the plant's Werks exactly; Equals is
            // case-sensitive.
            if (!delivery.VStel.Equals(session.Plant.Werks))
            {
                BabelDialog.Show(string.Format(manager.GetString("ERROR_DELIVERY_WRONG_PLANT_PICKING"), delivery.Number, delivery.VStel));
                return false;
            }
            return true;
        }
    }
}
