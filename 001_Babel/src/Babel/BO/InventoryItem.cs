/*
 * Wraps one inventory count record and tracks what was scanned against it, split into accepted
 * picks and rejected ones. Accepted containers go into the base AItem pick list, and their
 * quantity is written straight into the record's QUANTITY field. Rejected containers are kept with
 * their InventoryError, and their quantity is held only in memory. DisplayedQuantityActual sums
 * the two quantities. The show/modified pair and the showErrors/errorsModified pair always flip in
 * opposite directions, depending on whether the last change was a clean pick or an error. The
 * product is looked up from the session whenever a material number arrives.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Resources;

namespace Vallalor.Babel.BO
{
    public class InventoryItem: AItem, IItem, IProductItem
    {
        private ZMCT_S_INVENTORYITEM inventoryItemData;
        /// <summary>
        /// show and modified follow clean picks, while showErrors and errorsModified follow error
        /// picks. Each mutator sets one pair and clears the other.
        /// </summary>
        private bool show = false;
        private bool showErrors = false;

        private bool modified = false;
        private bool errorsModified = false;
        /// <summary>
        /// This quantity is not part of inventoryItemData, so it is never written into the record.
        /// </summary>
        private decimal quantityActualError = 0;
        private Product product = null;
        
        /// <summary>
        /// Holds containers scanned with an error, each paired with the error it raised. Entries
        /// are matched by barcode in ContainerIsAlreadyPicked and RemovePickedContainer.
        /// </summary>
        private List<IncorrectContainer> incorrectContainer = new List<IncorrectContainer>();

        private BabelSession session = BabelSession.Instance;
        private BabelResourceManager manager = BabelResourceManager.Instance;

        public InventoryItem(ZMCT_S_INVENTORYITEM inventoryItemData) 
        {
            this.inventoryItemData = inventoryItemData;
            this.product = session.GetProduct(inventoryItemData.MATERIAL);
        }

        /// <summary>
        /// Leaves product null until MatNr is assigned. DisplayedSalesUnit, DisplayedVolume,
        /// DisplayedVolumeUnit, IsCustomerOwned and DisplayedContainerType dereference product, so
        /// MatNr has to be set before they are read.
        /// </summary>
        public InventoryItem()
        {
            this.inventoryItemData = new ZMCT_S_INVENTORYITEM();
        }

        public ZMCT_S_INVENTORYITEM ItemData
        {
            get { return this.inventoryItemData; }
        }

        public string Status
        {
            get { return this.inventoryItemData.CONTAINERSTATUS; }
        }

        /// <summary>
        /// "02" is the same status that DisplayedStatus shows as FULL.
        /// </summary>
        public bool NeedsFull
        {
            get { return "02".Equals(this.inventoryItemData.CONTAINERSTATUS); }
        }
        
        public bool Show
        {
            get { return this.show; }
        }

        public bool ShowErrors
        {
            get { return this.showErrors; }
        }

        public bool IsModified
        {
            get { return this.modified; }
            set { this.modified = value; }
        }

        public bool IsErrorsModified
        {
            get { return this.errorsModified; }
            set { this.errorsModified = value; }
        }

        public int PickedIncorrectContainerCount
        {
            get { return incorrectContainer.Count; }
        }

        public decimal QuantityActual
        {
            get { return inventoryItemData.QUANTITY; }
            set { inventoryItemData.QUANTITY = value; }
        }

        public decimal QuantityActualError
        {
            get { return this.quantityActualError; }
            set { this.quantityActualError = value; }
        }

        public String ItemNumber
        {
            get { return inventoryItemData.ITEM; }
            set { inventoryItemData.ITEM = value; }
        }

        /// <summary>
        /// Setting the material also reloads product from the session, which keeps the display
        /// properties in line with the record.
        /// </summary>
        public String MatNr
        {
            get { return inventoryItemData.MATERIAL; }
            set 
            { 
                this.inventoryItemData.MATERIAL = value;
                this.product = this.session.GetProduct(value);
            }
        }

        public String Batch
        {
            get { return inventoryItemData.BATCH; }
            set { inventoryItemData.BATCH = value; }
        }

        public String PhysInventory
        {
            get { return inventoryItemData.PHYSINVENTORY; }
            set { inventoryItemData.PHYSINVENTORY = value; }
        }

        public String SalesOrderItem
        {
            get { return inventoryItemData.S_ORD_ITEM; }
            set { inventoryItemData.S_ORD_ITEM = value; }
        }

        public String SalesOrder
        {
            get { return inventoryItemData.SALES_ORD; }
            set { inventoryItemData.SALES_ORD = value; }
        }

        public String SpecialStockIndicator
        {
            get { return inventoryItemData.SPEC_STOCK; }
            set { inventoryItemData.SPEC_STOCK = value; }
        }

        public String StockType
        {
            get { return inventoryItemData.STOCK_TYPE; }
            set { inventoryItemData.STOCK_TYPE = value;}
        }

        public String ZeroCount
        {
            get { return inventoryItemData.ZERO_COUNT; }
            set { inventoryItemData.ZERO_COUNT = value; }
        }

        /// <summary>
        /// In a clean pick, a bin whose content matches MatNr adds its own amount, so 5 plus 2.5
        /// gives 7.5. Any other container is added to the pick list, and QuantityActual is then set
        /// to the list count, which replaces amounts added from bins. The error branch follows the
        /// same pattern for container type "04" against QuantityActualError and incorrectContainer.
        /// </summary>
        public void AddPickedContainer(IContainer container, InventoryError error)
        {
            if (error.NoError)
            {
                if(container is IceBin && MatNr.Equals(((IceBin)container).ContentMatNr))
                {
                    QuantityActual += ((IceBin)container).ActualAmount;
                }
                else
                {
                    this.AddPickedContainer(container);
                    QuantityActual = this.PickedContainer.Count;
                }

                show = true;
                modified = true;
                showErrors = false;
                errorsModified = false;
            }
            else
            {
                if ("04".Equals(container.ContainerType) && MatNr.Equals(((IceBin)container).ContentMatNr))
                {
                    QuantityActualError += ((IceBin)container).ActualAmount;
                }
                else
                {
                    incorrectContainer.Add(new IncorrectContainer(container, error));
                    QuantityActualError = this.incorrectContainer.Count;
                }

                show = false;
                modified = false;
                showErrors = true;
                errorsModified = true;
            }
        }

        /// <summary>
        /// After the base removal, the accepted quantity is reset to the pick count. The loop then
        /// drops the first error entry with the same barcode. The break matters, because the list
        /// was changed and the enumerator must not go on. If no error entry matched and showErrors
        /// is false, the item is marked as shown and modified.
        /// </summary>
        public override void RemovePickedContainer(IContainer container)
        {
            base.RemovePickedContainer(container);
            this.QuantityActual = this.PickedContainerCount;

            foreach (IncorrectContainer ic in incorrectContainer)
            {
                if (ic.Container.Barcode.Equals(container.Barcode))
                {
                    incorrectContainer.Remove(ic);

                    if ("04".Equals(container.ContainerType) && MatNr.Equals(((IceBin)container).ContentMatNr))
                    {
                        QuantityActualError -= ((IceBin)container).ActualAmount;
                    }
                    else
                    {
                        QuantityActualError = this.incorrectContainer.Count;
                    }

                    show = false;
                    modified = false;
                    showErrors = true;
                    errorsModified = true;
                    break;
                }
            }

            if (!showErrors)
            {
                show = true;
                modified = true;
            }
        }

        /// <summary>
        /// Error entries are checked first by barcode, so a container already rejected also counts
        /// as picked and can't be added again as a clean pick.
        /// </summary>
        public override bool ContainerIsAlreadyPicked(IContainer container)
        {
            foreach (IncorrectContainer ic in incorrectContainer)
            {
                if (container.Barcode.Equals(ic.Container.Barcode))
                {
                    return true;
                }
            }
            return base.ContainerIsAlreadyPicked(container);
        }

        /// <summary>
        /// Valid indexes are 0 to PickedIncorrectContainerCount - 1. Any other index throws from
        /// the List indexer.
        /// </summary>
        public IContainer GetIncorrectContainer(int index)
        {
            return incorrectContainer[index].Container;
        }

        public byte GetIncorrectContainerError(int index)
        {
            return incorrectContainer[index].Error.ErrorCode;
        }

        /// <summary>
        /// Only the accepted side is reset. The error entries and QuantityActualError stay as they
        /// are.
        /// </summary>
        public override void ClearPickedItems()
        {
            base.ClearPickedItems();
            this.QuantityActual = 0;
        }

        /// <summary>
        /// amount may be negative, and the result is clamped at zero, so 3 plus -5 gives 0. The
        /// call counts as a clean change and clears the error flags.
        /// </summary>
        internal void addMassproductQuantity(Decimal amount)
        {
            QuantityActual += amount;
            if(QuantityActual < 0)
                QuantityActual = 0;
            this.show = true;
            this.modified = true;
            this.showErrors = false;
            this.errorsModified = false;
        }

        #region IProductItem Members

        public DisplayType DisplayType
        {
            get { return DisplayType.INVENTORYITEM; }
        }

        /// <summary>
        /// Any exception, such as one from a null product, is swallowed and gives an empty
        /// description.
        /// </summary>
        public string DisplayedDescription
        {
            get
            {
                try
                {
                    return this.product.GetProductDescription().Description;
                }
                catch
                {
                }
                return String.Empty;
            }
        }

        public String DisplayedMaterialNumber
        {
            get { return this.MatNr; }
        }

        /// <summary>
        /// Whole sums are truncated, which drops trailing decimal places, so 4.00 is returned as 4.
        /// Fractional sums such as 2.5 are returned unchanged.
        /// </summary>
        public decimal DisplayedQuantityActual
        {
            get 
            {
                Decimal actual = this.QuantityActual + this.QuantityActualError;
                if (actual != decimal.Truncate(actual))
                {
                    return actual;
                }
                else
                {
                    return decimal.Truncate(actual);
                }
            }
        }

        public decimal DisplayedQuantityOrdered
        {
            get { return 0; }
        }

        public String DisplayedSalesUnit
        {
            get { return this.product.SalesUnit; }
        }

        /// <summary>
        /// Every status other than "02" is shown as EMPTY.
        /// </summary>
        public String DisplayedStatus
        {
            get 
            {
                if (this.Status.Equals("02"))
                {
                    return manager.GetString("FULL");
                }
                else
                {
                    return manager.GetString("EMPTY");
                }
            }
        }

        public String DisplayedVolume
        {
            get { return this.product.Volum.ToString(); }
        }

        public String DisplayedVolumeUnit
        {
            get { return this.product.VolEh; }
        }

        public bool IsCustomerOwned
        {
            get { return this.product.IsCustomerOwned; }
        }

        public bool IsError
        {
            get 
            {
                return this.ShowErrors;
            }
        }

        /// <summary>
        /// Reads true if either flag is set. Writing sets both flags to the same value.
        /// </summary>
        public bool Modified
        {
            get 
            {
                return this.IsModified || this.IsErrorsModified;
            }
            set 
            {
                this.IsErrorsModified = value;
                this.IsModified = value;
            }
        }

        public String DisplayedItemType
        {
            get { return String.Empty; }
        }

        public String DisplayedStockType
        {
            get { return this.StockType; }
        }

        public String DisplayedStorageLocation
        {
            get { return String.Empty; }
        }

        public string DisplayedContainerType
        {
            get { return product.ContainerType; }
        }

        #endregion
    }

    /// <summary>
    /// Pairs a container with the InventoryError it raised on scanning. Both values are fixed when
    /// the object is constructed.
    /// </summary>
    class IncorrectContainer
    {
        private IContainer container;
        private InventoryError error;

        public IncorrectContainer(IContainer container, InventoryError error)
        {
            this.container = container;
            this.error = error;
        }

        public IContainer Container
        {
            get { return container; }
        }
             
        public InventoryError Error
        {
            get { return error; }
        }
    }
}
