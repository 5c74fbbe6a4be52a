using System;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Goods issue to (or receipt from) a cost center.
    /// </summary>
    public class CostcenterMovement : AGoodsMovement
    {
        private string moveType;
        private string costcenter;

        /// <param name="moveType">Movement type (GiCostcenter, GrCostcenter).</param>
        /// <param name="costcenter">The cost center.</param>
        public CostcenterMovement(string moveType, string costcenter)
        {
            this.moveType = moveType;
            this.costcenter = costcenter;
        }

        protected override void PopulateNewItem(GMItem item)
        {
            item.Plant = session.Plant.Werks;
            item.StorageLocation = ABabelObjectConst.StorageLocationWarehouse;
            item.MoveType = Number;
            item.Costcenter = costcenter;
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
