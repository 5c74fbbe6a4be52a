/*
 * Tracks, per material key, how many units a delivery ordered against how many were actually
 * loaded, and decides for each scanned container whether it fills an open order quantity or is
 * extra load. Delivery items feed Ordered, while Collect and the container Add and Remove adjust
 * Actual. Needs works through a separate changedItems table: it first clears the previous trial
 * assignment, then attaches the container, and for a pallet each cylinder, to its cache item and
 * reports whether ordered units are still open. QuantityCacheItem carries the counts plus the
 * product data shown in lists.
 */
using System;
using System.Collections;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.Resources;
using System.Collections.Generic;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.BO.Util
{
    #region ItemCollection
    public class ItemCollection : ICloneable
    {

        #region variables
        /// <summary>
        /// Maps a key from GetKey (the material number, or material#reference#position for
        /// configurable products) to its QuantityCacheItem.
        /// </summary>
        private Hashtable items = new Hashtable();
        /// <summary>
        /// Holds the cache items touched by the current Needs call, including entries that also
        /// live in items, so ResetAssignment can clear their assigned containers.
        /// </summary>
        private Hashtable changedItems = new Hashtable();
        private BabelSession session = BabelSession.Instance;
        #endregion

        #region public properties

        public Hashtable Items
        {
            get { return items; }
            set { items = value; }
        }

        public Hashtable ChangedItems
        {
            get { return changedItems; }
        }
        #endregion

        #region public methods

        public void Add(DeliveryItem item)
        {
            object key = GetKey(item);
            // Delivery items with the same key add up: lines of 5 and 3 give one entry ordered 8.
            if (items.ContainsKey(key))
            {
                (items[key] as QuantityCacheItem).Ordered += item.QuantityOrdered;
            }
            else
            {
                items.Add(key, new QuantityCacheItem(item));
            }
        }

        private object GetKey(DeliveryItem item)
        {
            // Configurable products in status "02" are kept apart per order reference only while
            // the user parameter CONFIGURABLE_NEEDS_ORDER_REF is active; otherwise all lines of a
            // material share one entry.
            if (item.Product.IsConfigurable && item.Status.Equals("02") && session.User.ParameterActive("CONFIGURABLE_NEEDS_ORDER_REF"))
            {
                return item.MatNr + "#" + item.VgBel + "#" + item.VgPos;
            }
            else
            {
                return item.MatNr;
            }
        }

        private object GetKey(IContainer container)
        {
            // Builds keys in the same form as the delivery item overload so a loaded container
            // meets its ordered line; an empty container is always keyed by its empty material
            // number.
            if (container.IsFull && container.FullProduct.IsConfigurable && session.User.ParameterActive("CONFIGURABLE_NEEDS_ORDER_REF"))
            {
                return container.MatNrFull + "#" + container.AufNr + "#" + container.PosNr;
            }
            else if (!container.IsFull)
            {
                return container.MatNrEmpty;
            }
            else
            {
                return container.MatNrFull;
            }
        }

        public void Collect(string matNr, string status, decimal quantity, string stockType, string storageLocation)
        {
            // Collect keys by the plain material number rather than GetKey, and a new entry starts
            // with zero ordered, so collected stock with no delivery line shows as actual only.
            if (!items.ContainsKey(matNr))
            {
                Product product = session.GetProduct(matNr);
                items.Add(matNr, new QuantityCacheItem(matNr, status, 0, product.GetProductDescription().Description, product.SalesUnit, product.Volum.ToString(), product.VolEh, product.IsCustomerOwned, stockType, storageLocation, product.ContainerType));
            }

            (items[matNr] as QuantityCacheItem).Actual += quantity;
        }

        public void Remove(IContainer container)
        {
            object key = GetKey(container);

            // Unknown keys are ignored; an entry disappears once both its ordered and actual
            // counts are zero, for example an unordered container that was added and then removed.
            if (items.ContainsKey(key))
            {
                QuantityCacheItem tempItem = items[key] as QuantityCacheItem;
                tempItem.Actual--;
                if ((items[key] as QuantityCacheItem).Ordered == 0 && (items[key] as QuantityCacheItem).Actual == 0)
                {
                    items.Remove(key);
                }
            }
        }

        public void Add(IContainer container)
        {
            object key = GetKey(container);

            // A new entry takes the key text as its material number, so a configurable key such as
            // material#order#position is shown that way.
            if (!items.ContainsKey(key))
            {
                Product product = container.IsFull ? container.FullProduct : container.EmptyProduct;
                items.Add(key, new QuantityCacheItem(key.ToString(), container.Status, 0, product.GetProductDescription().Description, product.SalesUnit, product.Volum.ToString(), product.VolEh, product.IsCustomerOwned, container.StockType, container.StorageLoc, product.ContainerType));
            }

            QuantityCacheItem tempItem = items[key] as QuantityCacheItem;
            tempItem.Actual++;
        }

        internal bool Needs(IContainer container, List<IContainer> extraload)
        {

            ResetAssignment();
            bool isNeeded = true;
            // A full configurable container always counts as extra load, and because ||
            // short-circuits, Assign is not called for it; otherwise Assign records the container
            // and decides.
            if (container.IsFull && container.FullProduct.IsConfigurable || !Assign(container))
            {
                isNeeded = false;
                extraload.Add(container);
            }
            if (container is Pallet)
            {
                // Each cylinder on the pallet is checked too; the configurable test here still
                // reads the pallet, and one unneeded cylinder makes the whole result false.
                foreach (Cylinder cylinder in (container as Pallet).Cylinder)
                {
                    if (container.IsFull && container.FullProduct.IsConfigurable || !Assign(cylinder))
                    {
                        isNeeded = false;
                        extraload.Add(cylinder);
                    }
                }
            }

            return isNeeded;
        }

        internal void ResetAssignment()
        {
            // Clears only the trial data from the last Needs call; Ordered and Actual are
            // untouched.
            foreach (DictionaryEntry entry in changedItems)
            {
                QuantityCacheItem item = entry.Value as QuantityCacheItem;
                item.Container.Clear();
                item.Additional = 0;
            }

            changedItems.Clear();
        }

        private bool Assign(IContainer container)
        {
            bool isNeeded = true;

            object key = GetKey(container);

            QuantityCacheItem cacheItem = null;
            // A key absent from both tables has no order line, so a fresh entry with zero ordered
            // goes into changedItems and the container is not needed.
            if (!items.ContainsKey(key) && !changedItems.ContainsKey(key))
            {
                cacheItem = new QuantityCacheItem(container);
                changedItems.Add(key, cacheItem);
                isNeeded = false;
            }
            else
            {
                // The Hashtable indexer returns null for a missing key, which is how an entry held
                // only in changedItems is detected; such entries never count as needed.
                cacheItem = items[key] as QuantityCacheItem;
                if (cacheItem == null)
                {
                    cacheItem = changedItems[key] as QuantityCacheItem;
                    isNeeded = false;
                }
                else
                {
                    // Containers already assigned in this call count as loaded, and the current
                    // one is added afterwards. With Ordered 3 and Actual 2, the first container
                    // gives 3 > 2 and is needed; a second in the same call gives 3 > 3 and is not.
                    isNeeded = cacheItem.Ordered > cacheItem.Actual + cacheItem.Container.Count;
                }
            }

            cacheItem.Container.Add(container);
            // Entries from items are registered here on first use so that ResetAssignment later
            // clears their container lists.
            if (!changedItems.ContainsKey(key))
            {
                changedItems.Add(key, cacheItem);
            }
            return isNeeded;
        }

        public void ResetCollection()
        {
            // Keys are gathered first and removed in a second pass because a Hashtable cannot be
            // changed while it is enumerated.
            Hashtable deletionList = new Hashtable();

            foreach (DictionaryEntry entry in Items)
            {
                QuantityCacheItem item = entry.Value as QuantityCacheItem;
                item.Container.Clear();
                item.Actual = 0;
                if (item.Ordered == 0)
                {
                    deletionList.Add(entry.Key, entry.Value);
                }
            }

            foreach (DictionaryEntry entry in deletionList)
            {
                Items.Remove(entry.Key);
            }
        }

        public object Clone()
        {
            ItemCollection collection = new ItemCollection();
            // Hashtable.Clone copies the tables but not the QuantityCacheItem objects, so both
            // collections share and change the same items.
            collection.items = this.items.Clone() as Hashtable;
            collection.changedItems = this.changedItems.Clone() as Hashtable;
            return collection;
        }

        #endregion
    }
    #endregion

    #region QuantityCacheItem
    /// <summary>
    /// One row of the load list: ordered and actual counts for a key, the containers assigned
    /// during Needs, and the product data shown through IProductItem.
    /// </summary>
    public class QuantityCacheItem : IProductItem
    {
        #region variables
        private string matNr;
        private decimal ordered;
        private decimal actual;
        private string description;
        private string salesUnit;
        private string volume;
        private string volumeUnit;
        private bool isCustomerOwned;
        /// <summary>
        /// Reset to zero by ResetAssignment; nothing in this class raises it.
        /// </summary>
        private decimal additional;

        /// <summary>
        /// Containers assigned to this entry during the current Needs call; their count feeds the
        /// needed check in Assign.
        /// </summary>
        private List<IContainer> additionalContainer = new List<IContainer>();
        private Status status = null;

        #endregion

        #region further variables
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private string stockType = string.Empty;
        private string storageLocation = string.Empty;
        private string containerType = string.Empty;
        #endregion
        #region constructors
        public QuantityCacheItem(string matNr, string status, decimal quantity, string description, string salesUnit, string volume, string volumeUnit, bool isCustomerOwned, string stockType, string storageLocation, string containerType)
        {
            this.ordered = quantity;
            this.matNr = matNr;
            this.status = new Status(status);
            this.description = description;
            this.salesUnit = salesUnit;
            this.volume = volume;
            this.volumeUnit = volumeUnit;
            this.isCustomerOwned = isCustomerOwned;
            this.stockType = stockType;
            this.storageLocation = storageLocation;
            this.containerType = containerType;
        }

        /// <summary>
        /// Used for material with no order line, so Ordered starts at zero; the material number
        /// follows the container's full or empty state.
        /// </summary>
        public QuantityCacheItem(IContainer container)
        {
            this.ordered = 0;
            this.matNr = container.IsFull ? container.MatNrFull : container.MatNrEmpty;
            this.status = new Status(container);
            Product product = container.IsFull ? container.FullProduct : container.EmptyProduct;
            this.description = product.GetProductDescription().Description;
            this.salesUnit = product.SalesUnit;
            this.volume = product.Volum.ToString();
            this.volumeUnit = product.VolEh;
            this.isCustomerOwned = product.IsCustomerOwned;
            this.stockType = container.StockType;
            this.storageLocation = container.StorageLoc;
            this.isCustomerOwned = product.IsCustomerOwned;
            this.containerType = product.ContainerType;
        }

        public QuantityCacheItem(DeliveryItem item)
        {
            this.ordered = item.QuantityOrdered;
            this.matNr = item.MatNr;
            this.status = new Status(item);
            this.description = item.Product.GetProductDescription().Description;
            this.salesUnit = item.Product.SalesUnit;
            this.volume = item.Product.Volum.ToString();
            this.volumeUnit = item.Product.VolEh;
            this.stockType = item.DisplayedStockType;
            this.storageLocation = item.DisplayedStorageLocation;
            this.isCustomerOwned = item.IsCustomerOwned;
            this.containerType = item.DisplayedContainerType;
        }
        #endregion

        #region public properties

        public Status Status
        {
            get { return status; }
            set { status = value; }
        }

        public decimal Actual
        {
            get { return actual; }
            set { actual = value; }
        }

        public decimal Ordered
        {
            get { return ordered; }
            set { ordered = value; }
        }

        public string MatNr
        {
            get { return matNr; }
            set { matNr = value; }
        }

        public List<IContainer> Container
        {
            get { return additionalContainer; }
            set { additionalContainer = value; }
        }

        public decimal Additional
        {
            get { return additional; }
            set { additional = value; }
        }
        #endregion

        #region IProductItem Members

        public Vallalor.Babel.CustomControls.BO.DisplayType DisplayType
        {
            get { return new Vallalor.Babel.CustomControls.BO.DisplayType(); }
        }

        public string DisplayedDescription
        {
            get { return description; }
        }

        public string DisplayedMaterialNumber
        {
            get { return matNr; }
        }

        public decimal DisplayedQuantityActual
        {
            // Truncate drops trailing decimal zeros from whole values, so 2.000 is shown as 2
            // while 2.5 stays 2.5.
            get { return actual == decimal.Truncate(actual) ? decimal.Truncate(actual) : actual; }
        }

        public decimal DisplayedQuantityOrdered
        {
            get { return ordered == decimal.Truncate(ordered) ? decimal.Truncate(ordered) : ordered; }
        }

        public string DisplayedSalesUnit
        {
            get { return salesUnit; }
        }

        public string DisplayedStatus
        {
            // Shows the localized FULL or EMPTY text from the resource manager according to the
            // stored status.
            get { return (status.IsFull ? manager.GetString("FULL") : manager.GetString("EMPTY")); }
        }

        public string DisplayedVolume
        {
            get { return volume; }
        }

        public string DisplayedVolumeUnit
        {
            get { return volumeUnit; }
        }

        public bool IsCustomerOwned
        {
            get { return isCustomerOwned; }
        }

        public bool IsError
        {
            get { return false; }
        }

        public bool Modified
        {
            // Always reports modified; the setter ignores its value.
            get
            {
                return true;
            }
            set
            {
            }
        }

        #endregion

        #region IProductItem Members


        public string DisplayedItemType
        {
            get { return string.Empty; }
        }

        #endregion

        #region IProductItem Members


        public string DisplayedStockType
        {
            get { return stockType; }
        }

        public string DisplayedStorageLocation
        {
            get { return storageLocation; }
        }

        public string DisplayedContainerType
        {
            get { return containerType; }
        }
        #endregion
    }
    #endregion
}
