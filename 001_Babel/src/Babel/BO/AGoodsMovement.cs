/*
 * Collects physical containers and untracked quantities into numbered goods-movement items, so
 * that several containers of the same kind share one item. Add, AddIcebin and AddUntracked each
 * look for the first existing item that accepts the input and otherwise create a new one. Every
 * new item gets the next number from a per-instance counter and passes through the abstract
 * PopulateNewItem hook before it is stored. Subclasses supply that hook, the movement number and
 * the container check. SubcontractorStockCorrectionMovement stores the current container and
 * target material in fields before any item is created, because its hook reads them.
 */
using System;
using System.Collections.Generic;

using Vallalor.Babel.Session;
using Vallalor.Babel.BO.Util;

namespace Vallalor.Babel.BO
{
    #region AGoodsMovement
    public abstract class AGoodsMovement : IGoodsMovement, IDeliverable
    {
        /// <summary>
        /// Movement-type codes shared by subclasses; PopulateNewItem implementations copy them onto
        /// items, and Number returns one of them.
        /// </summary>
        public const string FromBlocked = "343";
        public const string FromClaimed = "453";
        public const string ToOtherStorageLocation = "311";
        public const string ProductRededication = "309";
        public const string Quality2Free = "321";
        public const string Scrap = "553";
        public const string GoodsReceipt = "101";
        public const string P2P = "301";
        public const string P2PClaim = "455";

        public const string GiCostcenter = "201";
        public const string GrCostcenter = "202";
        public const string GiProductionOrder = "261";
        public const string GrProductionOrder = "262";
        public const string GiWithoutOrder = "501";
        public const string GiSubcontract = "541";
        public const string UnknownMovement = "222";

        public const string SpecStockVendor = "O";
        /// <summary>
        /// Starts at zero and only grows, so the first item is numbered 1; numbers of removed items
        /// are not reused.
        /// </summary>
        int nextItemNr;
        /// <summary>
        /// The session singleton is taken once, when the movement is constructed, and is shared by
        /// subclasses for plant and product-mapper lookups.
        /// </summary>
        protected Vallalor.Babel.Session.BabelSession session = Vallalor.Babel.Session.BabelSession.Instance;

        protected string postingDate = string.Empty;

        /// <summary>
        /// Called on each new item before its first container or quantity is added and before it
        /// enters the list, so subclasses can fill item fields that matching later depends on.
        /// </summary>
        protected abstract void PopulateNewItem(GMItem item);
        public AGoodsMovement()
        {
        }
        public virtual void Add(IContainer container)
        {
            bool added = false;
            // Only the first accepting item takes the container; the loop stops there, so
            // containers are never split across items.
            foreach (GMItem item in this.items) // go through all items...
            {
                if (item.Accepts(container)) // and check if the container can be added
                {
                    item.AddPickedContainer(container);
                    added = true;
                    break;
                }
            }

            if (!added)
            { // no matching item found
                string batchnumber = string.Empty;
                // Only cylinders and bundles carry a batch number here; any other container type
                // opens an item with an empty batch.
                if (container is Cylinder) batchnumber = (container as Cylinder).BatchNumber;
                else if (container is Bundle) batchnumber = (container as Bundle).BatchNumber;
                // The material depends on the fill state: a full container is booked under its
                // full material number, an empty one under its empty material number.
                GMItem newItem = new GMItem(GetNextItemNumber(), container.IsFull ? container.MatNrFull : container.MatNrEmpty, container.IsFull, batchnumber, container.AufNr, container.PosNr, container.StorageLoc);
                this.PopulateNewItem(newItem);
                newItem.AddPickedContainer(container);
                this.items.Add(newItem);
            }

            // Besides the container itself, a full ice bin also books its contents as an untracked
            // mass-product quantity under the ice bin's batch number.
            if (container is IceBin && container.IsFull)
            {
                IceBin icebin = container as IceBin;
                MassProduct mp = new MassProduct(Vallalor.Babel.Session.BabelSession.Instance.GetProduct(icebin.ContentMatNr));
                // Convert.ToInt16 throws OverflowException if the amount falls outside the Int16
                // range.
                mp.Quantity = Convert.ToInt16(icebin.ActualAmount);
                this.AddUntracked(mp, icebin.BatchNumber);
            }
        }

        /// <summary>
        /// Matches by the ice bin's content product and batch rather than by the container, and a
        /// new item uses the content material number, marked as full.
        /// </summary>
        public virtual void AddIcebin(IceBin icebin)
        {
            MassProduct mp = new MassProduct(Vallalor.Babel.Session.BabelSession.Instance.GetProduct(icebin.ContentMatNr));
            mp.Quantity = Convert.ToInt16(icebin.ActualAmount);
            bool added = false;
            foreach (GMItem item in this.items) // go through all items...
            {
                if (item.Accepts(mp, icebin.BatchNumber)) // and check if the container can be added
                {
                    item.AddPickedContainer(icebin);
                    return;
                }
            }

            if (!added)
            { // no matching item found
                GMItem newItem = new GMItem(GetNextItemNumber(), icebin.ContentMatNr, true, icebin.BatchNumber, icebin.AufNr, icebin.PosNr, icebin.StorageLoc);
                this.PopulateNewItem(newItem);
                newItem.AddPickedContainer(icebin);
                this.items.Add(newItem);
            }
        }

        /// <summary>
        /// Adds a quantity to the first item accepting this product and batch. A negative quantity
        /// reduces it, and if the total reaches zero or below, the item is clamped to 0 and
        /// removed. For example, with 5 on the item and -7 added, the total becomes -2, is set to 0
        /// and the item is dropped.
        /// </summary>
        public virtual void AddUntracked(IUntracked untracked, string batchnumber)
        {
            bool added = false;
            foreach (GMItem item in this.items) // go through all items...
            {
                if (item.Accepts(untracked, batchnumber)) // and check if the container can be added
                {
                    item.QuantityActual += untracked.Quantity;    // ...and add to quantity instead
                    if (item.QuantityActual <= 0)
                    {   // if item amount drops to zero, clear the batch!
                        item.QuantityActual = 0;
                        // The method returns right after this removal, so the enumeration does not
                        // continue over the changed list.
                        this.items.Remove(item);
                    }
                    return;
                }
            }

            // A zero or negative quantity with no matching item creates nothing.
            if (!added && untracked.Quantity > 0)
            {
                GMItem newItem = new GMItem(GetNextItemNumber(), untracked.Product, batchnumber, string.Empty, string.Empty);
                this.PopulateNewItem(newItem);
                newItem.QuantityActual += untracked.Quantity;
                this.items.Add(newItem);
            }

        }

        protected int GetNextItemNumber()
        {
            // Pre-increments and returns the new value: 1, 2, 3, and so on.
            return nextItemNr = nextItemNr + 1;
        }

        /// <summary>
        /// Returns, in list order, the items whose SalesOrder is non-empty.
        /// </summary>
        public List<GMItem> GetConfigurableItems()
        {
            List<GMItem> result = new List<GMItem>();
            foreach (GMItem item in this.items)
            {
                if (!item.SalesOrder.Equals(string.Empty))
                {
                    result.Add(item);
                }
            }
            return result;
        }

        private List<IItem> items = new List<IItem>();

        private bool picked = false;
        public bool IsPicked
        {
            get { return this.picked; }
            set { this.picked = value; }
        }

        public List<IItem> Items
        {
            get { return this.items; }
        }

        public abstract string Number
        {
            get;
            set;
        }

        public string PostingDate
        {
            get { return this.postingDate; }
            set { this.postingDate = value; }
        }

        public abstract gmAllowsError AllowsContainer(IContainer container);

        /// <summary>
        /// Always reads false; assignments are ignored.
        /// </summary>
        public bool IsLoaded
        {
            get { return false; }
            set { }
        }

    }
    #endregion //AGoodsMovement

    public class SubcontractorStockCorrectionMovement : AGoodsMovement
    {
        /// <summary>
        /// Rebooks a container under a target material. The target is the mapped empty material for
        /// a full PO product and the PO product number otherwise, and it falls back to the
        /// container's initial empty product if mapping yields null. The PO item, container and
        /// target are stored first because PopulateNewItem reads them.
        /// </summary>
        public void Add(IContainer container, PurchaseOrderItem poItem)
        {
            this.actualPoItem = poItem;
            this.actualContainer = container;
            this.actualMatnr = poItem.Product.IsFull ? this.session.ProductMapper.GetEmpty(poItem.Product.ProductNumber) : poItem.Product.ProductNumber;

            if (this.actualMatnr == null)
            { // should not happen, but rather try this than to fail
                this.actualMatnr = container.InitialEmptyProduct.ProductNumber;
            }

            // Nothing is booked when the container is already in the session's plant and already
            // carries the target material.
            if (container.Plant.Equals(this.session.Plant.Werks) && container.InitialEmptyProduct.ProductNumber.Equals(this.actualMatnr))
            { // no need to replace equal materials
                return;
            }
            foreach (GMItem item in this.Items) // go through all items...
            {
                // Items group containers by source material, plant, storage location and target
                // material; all four must match.
                if (item.MatNr.Equals(container.InitialEmptyProduct.ProductNumber)
                    && item.Plant.Equals(container.Plant)
                    && item.StorageLocation.Equals(container.StorageLoc)
                    && item.MoveMatNr.Equals(this.actualMatnr))
                {
                    item.AddPickedContainer(container);
                    return;
                }
            }

            GMItem newItem = new GMItem(GetNextItemNumber(), container.InitialEmptyProduct.ProductNumber, false, string.Empty, string.Empty, string.Empty, container.StorageLoc);
            this.PopulateNewItem(newItem);
            newItem.AddPickedContainer(container);
            this.Items.Add(newItem);
        }

        /// <summary>
        /// This override ignores the call, so containers reach this movement only through the
        /// two-argument Add.
        /// </summary>
        public override void Add(IContainer container)
        {
        }

        PurchaseOrderItem actualPoItem;
        IContainer actualContainer;
        string actualMatnr;

        public override string Number
        {
            get { return GiSubcontract; }
            set { }
        }

        public override gmAllowsError AllowsContainer(IContainer container)
        {
            // Every container is allowed.
            return gmAllowsError.none;
        }

        protected override void PopulateNewItem(GMItem item)
        {
            // Source plant and vendor come from the container last passed to Add; the target is
            // the session's plant at the item's own storage location.
            item.Plant = this.actualContainer.Plant;
            item.MoveType = AGoodsMovement.ProductRededication;
            item.StockType = "1";
            item.SpecStock = AGoodsMovement.SpecStockVendor;
            item.Vendor = this.actualContainer.LockNumber;
            item.MoveMatNr = this.actualMatnr;
            item.MovePlant = session.Plant.Werks;
            item.MoveStoreLoc = item.StorageLocation;
        }
    }
}
