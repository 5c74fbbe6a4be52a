using System;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Goods issue to (or receipt from) a production order.
    /// </summary>
    public class ProductionOrderMovement : AGoodsMovement
    {
        private string moveType;
        private string orderId;

        /// <param name="moveType">Movement type (GiProductionOrder, GrProductionOrder).</param>
        /// <param name="orderId">The production order.</param>
        public ProductionOrderMovement(string moveType, string orderId)
        {
            this.moveType = moveType;
            this.orderId = orderId;
        }

        protected override void PopulateNewItem(GMItem item)
        {
            item.Plant = session.Plant.Werks;
            item.StorageLocation = ABabelObjectConst.StorageLocationWarehouse;
            item.MoveType = Number;
            item.OrderId = orderId;
        }

        public override string Number
        {
            get { return moveType; }
            set { moveType = value; }
        }

        public override gmAllowsError AllowsContainer(IContainer container)
        {
            // containers are checked by the delivery
            return gmAllowsError.none;
        }
    }
}
