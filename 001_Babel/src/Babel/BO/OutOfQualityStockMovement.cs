using System;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Moves analysed containers out of the quality inspection stock: released as they are,
    /// or rededicated to a downgrade product.
    /// </summary>
    public class OutOfQualityStockMovement : AGoodsMovement
    {
        private string moveType;
        private string downgradeProduct;

        /// <param name="moveType">Movement type (Quality2Free).</param>
        public OutOfQualityStockMovement(string moveType)
        {
            this.moveType = moveType;
        }

        /// <param name="moveType">Movement type (ProductRededication).</param>
        /// <param name="downgradeProduct">Number of the product the containers are rededicated to.</param>
        public OutOfQualityStockMovement(string moveType, string downgradeProduct)
        {
            this.moveType = moveType;
            this.downgradeProduct = downgradeProduct;
        }

        protected override void PopulateNewItem(GMItem item)
        {
            // Source and target plant are the same: the containers stay in the session's plant.
            item.Plant = session.Plant.Werks;
            item.MovePlant = session.Plant.Werks;
            // Items of untracked products come without a storage location and default to the
            // warehouse.
            if (item.StorageLocation.Equals(string.Empty))
            {
                item.StorageLocation = ABabelObjectConst.StorageLocationWarehouse;
            }
            // Only the stock type changes, not the storage location.
            item.MoveStoreLoc = item.StorageLocation;
            item.StockType = ABabelObjectConst.StockTypeQualityInspection;
            item.MoveType = moveType;
            // Only full containers pass AllowsContainer, so every item is booked as full.
            item.ContainerStatus = AContainer.Full;
            // Only a rededication sets a target material; otherwise MoveMatNr stays empty from
            // Init.
            if (downgradeProduct != null)
            {
                item.MoveMatNr = downgradeProduct;
            }
        }

        public override string Number
        {
            // The number is the movement type; changing it affects items populated afterwards.
            get { return moveType; }
            set { moveType = value; }
        }

        public override gmAllowsError AllowsContainer(IContainer container)
        {
            // Only batchable containers can be in quality inspection stock.
            if (!(container is IBatchable))
            {
                return gmAllowsError.notFillable;
            }

            if (container.IsEmpty)
            {
                return gmAllowsError.status;
            }

            return gmAllowsError.none;
        }
    }
}
