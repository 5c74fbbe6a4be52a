/*
 * Stock-transfer variant of the delivering helper: it passes DeliveryItemType.Stock to the base
 * and decides whether a container counts for the transaction.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Helper.Delivering
{
    /// <summary>
    /// Delivers containers with a stock transfer delivery.
    /// </summary>
    internal class DeliveringStockHelper : ADeliveringDeliverHelper
    {
        private BabelSession session = BabelSession.Instance;

        public DeliveringStockHelper(Delivery delivery, IContainer container)
            : base(delivery, container, DeliveryItemType.Stock)
        {
        }

        public override bool IsForTransaction()
        {
            // Offline, every container is accepted without a check; online, the base's
            // container-state check for Stock decides.
            return (!session.BabelIsOnline || CheckContainerState(DeliveryItemType.Stock));
        }
    }
}
