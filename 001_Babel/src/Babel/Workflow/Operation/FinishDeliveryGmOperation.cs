/*
 * Completes a GM delivery as one goods movement. Cost-center deliveries use movement numbers 201
 * and 202 with a cost-center movement; all other deliveries use 261 and 262 with a
 * production-order movement. For each item, the movement number is set by the item kind, then
 * tracked containers or untracked quantities are added. The number is set back to the first value
 * before the movement is passed to session.CompleteSorting.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{
    public class FinishDeliveryGmOperation
    {
        public void Operate(Delivery delivery)
        {
            string toFillId = string.Empty;
            string toEmptyId = string.Empty;
            IGoodsMovement goodsMovement = null;

            // Any delivery that is not a cost center takes the production-order branch, so its
            // ProductionOrder must be set.
            if (delivery.IsCostCenter)
            {
                toEmptyId = "201";
                toFillId = "202";
                goodsMovement = new CostcenterMovement(toEmptyId, delivery.Costcenter.Id);
            }
            else
            {
                toEmptyId = "261";
                toFillId = "262";
                goodsMovement = new ProductionOrderMovement(toEmptyId, delivery.ProductionOrder.Id);
            }

            foreach (DeliveryItem item in delivery.Items)
            {
                // Deliver and service items use the first number (201 or 261); all other items use
                // the second (202 or 262).
                if (item.IsDeliver || item.IsService)
                {
                    goodsMovement.Number = toEmptyId;
                }
                else
                {
                    goodsMovement.Number = toFillId;
                }
                if (item.IsTracked)
                {
                    foreach (IContainer container in item.DeliveredContainer)
                    {
                        goodsMovement.Add(container);
                    }
                }
                else
                {
                    foreach (IUntracked untracked in item.Untracked)
                    {
                        // Overwrites the untracked item's Quantity with the delivered quantity,
                        // changing the item itself, before adding it with its batch number.
                        untracked.Quantity = untracked.QuantityDelivered;
                        goodsMovement.AddUntracked(untracked, untracked.BatchNumber);
                    }
                }
            }

            // Whatever number the last item set, the movement is given the first number before
            // CompleteSorting.
            goodsMovement.Number = toEmptyId;
            session.CompleteSorting(goodsMovement);
        }

        /// <summary>
        /// Field initializers run before any method can be called, so the session is available in
        /// Operate even though it is declared below it.
        /// </summary>
        private BabelSession session = BabelSession.Instance;
    }
}
