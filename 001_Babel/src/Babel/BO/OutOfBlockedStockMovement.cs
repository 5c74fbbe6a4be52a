/*
 * A goods movement that moves containers out of a given stock type. The storage location,
 * container status and stock type are fixed at construction. PopulateNewItem uses the session
 * plant as both source and target plant, the one storage location as both source and target, and
 * Number as the move type. Number depends only on the stock type. AllowsContainer checks status,
 * then storage location, then stock type, and returns the first mismatch.
 */
using System;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.BO
{
    internal class OutOfBlockedStockMovement : AGoodsMovement
    {
        private string storageLocation;
        private string containerStatus;
        private string stockType;

        public OutOfBlockedStockMovement(string storageLocation,string containerStatus,string stockType)
        {
            this.containerStatus=containerStatus;
            this.storageLocation=storageLocation;
            this.stockType=stockType;
        }

        public string StockType
        {
            get {return stockType;}
        }

        public string StorageLocation
        {
            get {return storageLocation;}
        }

        public string Status
        {
            get {return containerStatus;}
        }

        protected override void PopulateNewItem(GMItem item)
        {
            item.Plant = session.Plant.Werks;
            item.MovePlant = session.Plant.Werks;
            item.StorageLocation = storageLocation;
            item.MoveStoreLoc = storageLocation;
            item.MoveType = Number;
            item.ContainerStatus = containerStatus;
            item.StockType = stockType;
        }		

        public override string Number
        {
            get
            {
                // Stock type "3" gives FromBlocked; any other value, for example "2", gives
                // FromClaimed.
                if(!stockType.Equals("3"))
                {
                    return FromClaimed ;
                }
                else
                {
                    return FromBlocked;
                }
            }
            // Assigned values are discarded; Number is always derived from the stock type.
            set{}
        }
        
        public override gmAllowsError AllowsContainer(Vallalor.Babel.BO.IContainer container)
        {
            // A status refusal needs all three conditions: the container is not full, the movement
            // status is "02" and the full product's batch is "X".
            if(!container.IsFull && "02".Equals(containerStatus) && 
                container.FullProduct.Batch.Equals("X")) 
            {
                return gmAllowsError.status;
            }
            if(!storageLocation.Equals(container.StorageLoc))
            {
                return gmAllowsError.storageLocation;
            } 
            if(!container.StockType.Equals(stockType))
            {
                return gmAllowsError.stocktype;
            }
            return gmAllowsError.none;
        }

    }
}
