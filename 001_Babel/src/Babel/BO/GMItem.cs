using System;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.Resources;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Item of a goods movement: one material with its batch, source and target, and the containers moved.
    /// </summary>
    public class GMItem : AItem, IItem, IProductItem
    {
        private ZMCT_S_GM_ITEM_SOAP data = new ZMCT_S_GM_ITEM_SOAP();
        private Product product;
        private string posNr;
        private string containerStorageLoc;
        private bool modified = true;

        private BabelResourceManager manager = BabelResourceManager.Instance;

        /// <summary>
        /// Creates an item for containers of a material.
        /// </summary>
        /// <param name="itemNr">Item number.</param>
        /// <param name="matNr">Material number.</param>
        /// <param name="isFull">Whether the containers are full.</param>
        /// <param name="batch">Batch number.</param>
        /// <param name="aufNr">Sales order of a configurable product.</param>
        /// <param name="posNr">Sales order item of a configurable product.</param>
        /// <param name="storageLoc">Storage location the containers come from.</param>
        public GMItem(int itemNr, string matNr, bool isFull, string batch, string aufNr, string posNr, string storageLoc)
        {
            this.product = BabelSession.Instance.GetProduct(matNr);
            Init(itemNr, matNr, isFull, batch, aufNr, posNr, storageLoc);
        }

        /// <summary>
        /// Creates an item for an untracked product.
        /// </summary>
        /// <param name="itemNr">Item number.</param>
        /// <param name="product">The product.</param>
        /// <param name="batch">Batch number.</param>
        /// <param name="aufNr">Sales order of a configurable product.</param>
        /// <param name="posNr">Sales order item of a configurable product.</param>
        public GMItem(int itemNr, Product product, string batch, string aufNr, string posNr)
        {
            this.product = product;
            Init(itemNr, product.ProductNumber, product.IsFull, batch, aufNr, posNr, string.Empty);
        }

        private void Init(int itemNr, string matNr, bool isFull, string batch, string aufNr, string posNr, string storageLoc)
        {
            this.ItemNumber = itemNr.ToString();
            this.MatNr = matNr;
            this.ContainerStatus = isFull ? AContainer.Full : AContainer.Empty;
            this.data.BATCH = batch != null ? batch : string.Empty;
            this.data.SALES_ORD = aufNr != null ? aufNr : string.Empty;
            this.posNr = posNr != null ? posNr : string.Empty;
            this.containerStorageLoc = storageLoc != null ? storageLoc : string.Empty;
            this.StorageLocation = this.containerStorageLoc;
            this.data.UNIT = this.product != null ? this.product.SalesUnit : ABabelObjectConst.salesUnitPiece;
            this.Plant = string.Empty;
            this.MoveMatNr = string.Empty;
            this.MovePlant = string.Empty;
            this.MoveStoreLoc = string.Empty;
            this.MoveType = string.Empty;
            this.Costcenter = string.Empty;
            this.OrderId = string.Empty;
            this.SpecStock = string.Empty;
            this.StockType = string.Empty;
            this.Vendor = string.Empty;
        }

        /// <summary>
        /// The item as it is sent to SAP.
        /// </summary>
        public ZMCT_S_GM_ITEM_SOAP itemData
        {
            get { return this.data; }
        }

        #region IItem Members

        public decimal QuantityActual
        {
            get { return data.QUANTITY; }
            set { data.QUANTITY = value; }
        }

        public string ItemNumber
        {
            get { return data.ITEM_NUMBER; }
            set { data.ITEM_NUMBER = value; }
        }

        public string MatNr
        {
            get { return data.MATNR; }
            set { data.MATNR = value; }
        }

        #endregion

        public string Plant
        {
            get { return data.PLANT; }
            set { data.PLANT = value; }
        }

        public string StorageLocation
        {
            get { return data.STORAGE_LOCATION; }
            set { data.STORAGE_LOCATION = value; }
        }

        public string StockType
        {
            get { return data.STOCK_TYPE; }
            set { data.STOCK_TYPE = value; }
        }

        public string ContainerStatus
        {
            get { return data.CONTAINERSTATUS; }
            set { data.CONTAINERSTATUS = value; }
        }

        public string SalesOrder
        {
            get { return data.SALES_ORD; }
        }

        /// <summary>
        /// Sales order item of a configurable product.
        /// </summary>
        public string SalesOrderItem
        {
            get { return posNr; }
            set { posNr = value; }
        }

        public string SpecStock
        {
            get { return data.SPEC_STOCK; }
            set { data.SPEC_STOCK = value; }
        }

        public string Vendor
        {
            get { return data.VENDOR; }
            set { data.VENDOR = value; }
        }

        public string MoveType
        {
            get { return data.MOVE_TYPE; }
            set { data.MOVE_TYPE = value; }
        }

        /// <summary>
        /// Cost center of a goods issue to (or receipt from) a cost center.
        /// </summary>
        public string Costcenter
        {
            get { return data.COSTCENTER; }
            set { data.COSTCENTER = value; }
        }

        /// <summary>
        /// Production order of a goods issue to (or receipt from) a production order.
        /// </summary>
        public string OrderId
        {
            get { return data.ORDERID; }
            set { data.ORDERID = value; }
        }

        public string MoveMatNr
        {
            get { return data.MOVE_MATNR; }
            set { data.MOVE_MATNR = value; }
        }

        public string MovePlant
        {
            get { return data.MOVE_PLANT; }
            set { data.MOVE_PLANT = value; }
        }

        public string MoveStoreLoc
        {
            get { return data.MOVE_STLOC; }
            set { data.MOVE_STLOC = value; }
        }

        /// <summary>
        /// Whether the container belongs to this item: same material in its status, batch,
        /// sales order reference and storage location of the containers the item was created for.
        /// </summary>
        public bool Accepts(IContainer container)
        {
            string matNr = container.IsFull ? container.MatNrFull : container.MatNrEmpty;
            string batch = container is IBatchable ? (container as IBatchable).BatchNumber : string.Empty;
            return MatNr.Equals(matNr)
                && data.BATCH.Equals(batch)
                && SalesOrder.Equals(container.AufNr)
                && this.posNr.Equals(container.PosNr)
                && this.containerStorageLoc.Equals(container.StorageLoc);
        }

        /// <summary>
        /// Whether the untracked product of the given batch belongs to this item.
        /// </summary>
        public bool Accepts(IUntracked untracked, string batchnumber)
        {
            return MatNr.Equals(untracked.ProductNumber) && data.BATCH.Equals(batchnumber);
        }

        /// <summary>
        /// Adds a moved container; the content of an ice bin counts with its amount.
        /// </summary>
        public override void AddPickedContainer(IContainer container)
        {
            base.AddPickedContainer(container);
            QuantityActual += GetQuantity(container);
        }

        public override void RemovePickedContainer(IContainer container)
        {
            if (ContainerIsAlreadyPicked(container))
            {
                base.RemovePickedContainer(container);
                QuantityActual -= GetQuantity(container);
            }
        }

        public override void ClearPickedItems()
        {
            base.ClearPickedItems();
            QuantityActual = 0;
        }

        private decimal GetQuantity(IContainer container)
        {
            if (container is IceBin && MatNr.Equals((container as IceBin).ContentMatNr))
            {
                return (container as IceBin).ActualAmount;
            }
            return 1;
        }

        #region IProductItem Members

        public DisplayType DisplayType
        {
            get { return DisplayType.Product; }
        }

        public string DisplayedDescription
        {
            get { return product != null ? product.GetProductDescription().Description : MatNr; }
        }

        public string DisplayedMaterialNumber
        {
            get { return MatNr; }
        }

        public decimal DisplayedQuantityActual
        {
            get { return QuantityActual == decimal.Truncate(QuantityActual) ? decimal.Truncate(QuantityActual) : QuantityActual; }
        }

        public decimal DisplayedQuantityOrdered
        {
            get { return 0; }
        }

        public string DisplayedSalesUnit
        {
            get { return data.UNIT; }
        }

        public string DisplayedStatus
        {
            get { return AContainer.Full.Equals(ContainerStatus) ? manager.GetString("FULL") : manager.GetString("EMPTY"); }
        }

        public string DisplayedVolume
        {
            get { return product != null ? product.Volum.ToString() : string.Empty; }
        }

        public string DisplayedVolumeUnit
        {
            get { return product != null ? product.VolEh : string.Empty; }
        }

        public string DisplayedItemType
        {
            get { return string.Empty; }
        }

        public string DisplayedStockType
        {
            get { return StockType; }
        }

        public string DisplayedStorageLocation
        {
            get { return StorageLocation; }
        }

        public string DisplayedContainerType
        {
            get { return product != null ? product.ContainerType : string.Empty; }
        }

        public bool IsCustomerOwned
        {
            get { return product != null && product.IsCustomerOwned; }
        }

        public bool IsError
        {
            get { return false; }
        }

        public bool Modified
        {
            get { return modified; }
            set { modified = value; }
        }

        #endregion
    }
}
