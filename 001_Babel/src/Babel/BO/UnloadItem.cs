/*
 * Tracks one unload line by comparing what is required against what has been picked. Required
 * containers are kept by container id with their barcodes. Required untracked goods carry
 * quantities. quantityRequired grows as requirements are added, while quantityActual moves with
 * each pick, removal or untracked delivery. Requires decides whether a scanned container or
 * untracked quantity belongs to this line. GetRequiredBarcodes lists the required barcodes that no
 * pick has matched yet.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using Vallalor.Babel.Session;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.CustomControls.BO;

namespace Vallalor.Babel.BO
{
    public class UnloadItem: IItem, IProductItem, IPickable
    {
        private Product product;
        private decimal quantityActual = 0;
        private decimal quantityRequired = 0;
        private BabelSession session = BabelSession.Instance;
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private List<IContainer> pickedContainer = new List<IContainer>();
        /// <summary>
        /// Maps container id keys to barcode values. A container can match either side.
        /// </summary>
        private Hashtable requiredContainer = new Hashtable();
        private List<IUntracked> requiredUntracked = new List<IUntracked>();

        private string itemNumber = String.Empty;
        private string matnr = String.Empty;
        /// <summary>
        /// "02" is shown as FULL, and any other value is shown as EMPTY.
        /// </summary>
        private string status = "01";

        public UnloadItem(ZMCT_S_UNLOAD_ITEM unloaditem) 
        {
            product = this.session.GetProduct(unloaditem.MATNR);
            this.itemNumber = unloaditem.ITEM_NUMBER;
            this.matnr = unloaditem.MATNR;
            this.status = unloaditem.CONTAINERSTATUS;
        }

        /// <summary>
        /// The status is derived from the product, giving "02" when the product is full and "01"
        /// otherwise.
        /// </summary>
        public UnloadItem(Product product, String itemNumber)
        {
            this.product = product;
            this.itemNumber = itemNumber;
            this.matnr = product.ProductNumber;
            this.status = product.IsFull ? "02" : "01";
        }

        public Product Product
        {
            get { return this.product; }
        }

        public int PickedContainerCount
        {
            get { return pickedContainer.Count; }
        }

        public decimal QuantityActual
        {
            get { return quantityActual; }
            set { quantityActual = value; }
        }

        public String ItemNumber
        {
            get { return itemNumber; }
            set { itemNumber = value; }
        }

        public String MatNr
        {
            get { return matnr; }
            set { matnr = value; }
        }

        /// <summary>
        /// An index past the end returns null instead of throwing.
        /// </summary>
        public IContainer GetPickedContainer(int index)
        {
            if (pickedContainer.Count > index)
            {
                return pickedContainer[index];
            }
            return null;
        }

        #region IProductItem Members

        public DisplayType DisplayType
        {
            get { return DisplayType.UNLOADITEM; }
        }

        /// <summary>
        /// Falls back in order to the product description, then the product number, then the raw
        /// material number when there is no product.
        /// </summary>
        public string DisplayedDescription
        {
            get
            {
                if (this.Product != null)
                {
                    ProductDescription description = this.Product.GetProductDescription();
                    if (description != null)
                    {
                        return description.Description;
                    }
                    else
                    {
                        return this.Product.ProductNumber;
                    }
                }
                else
                {
                    return this.MatNr;
                }
            }
        }

        public String DisplayedMaterialNumber
        {
            get { return this.MatNr; }
        }

        public String DisplayedItemType
        {
            get { return String.Empty; }
        }

        /// <summary>
        /// Whole values are truncated to drop trailing decimal places, so 3.00 becomes 3. Fractions
        /// are kept unchanged.
        /// </summary>
        public decimal DisplayedQuantityActual
        {
            get 
            { 
                if(this.quantityActual != decimal.Truncate(this.quantityActual))
                {
                    return this.quantityActual;
                }
                else
                {
                    return decimal.Truncate(this.quantityActual);
                }
            }
        }

        public decimal DisplayedQuantityOrdered
        {
            get 
            {
                if (this.quantityRequired != decimal.Truncate(this.quantityRequired))
                {
                    return this.quantityRequired;
                }
                else
                {
                    return decimal.Truncate(this.quantityRequired);
                }
            }
        }

        public String DisplayedSalesUnit
        {
            get { return String.Empty; }
        }
        
        public String DisplayedStatus
        {
            get
            {
                if (this.status == "02")
                {
                    return manager.GetString("FULL");
                }
                return manager.GetString("EMPTY");
            }
        }

        public String DisplayedStockType
        {
            get { return String.Empty; }
        }

        public String DisplayedStorageLocation
        {
            get { return String.Empty; }
        }

        public String DisplayedVolume
        {
            get { return String.Empty; }
        }

        public String DisplayedVolumeUnit
        {
            get { return String.Empty; }
        }

        public string DisplayedContainerType
        {
            get { return product != null ? product.ContainerType : String.Empty; }
        }

        public bool IsCustomerOwned
        {
            get
            {
                return product != null ? product.IsCustomerOwned : false;
            }
        }

        public bool IsError
        {
            get { return false; }
        }

        /// <summary>
        /// Always reads true, and writes are ignored.
        /// </summary>
        public bool Modified
        {
            get { return true; }
            set { /* Do nothing! */ }
        }

        #endregion

        /// <summary>
        /// Clears picks and delivered quantities only. The required containers and quantityRequired
        /// are kept, so the line can be picked again.
        /// </summary>
        public void ClearPickedItems()
        {
            this.quantityActual = 0;
            pickedContainer.Clear();
            foreach (IUntracked untracked in requiredUntracked)
            {
                untracked.QuantityDelivered = 0;
            }
        }

        /// <summary>
        /// Each container counts as exactly one unit of quantityActual.
        /// </summary>
        public void AddPickedContainer(IContainer container)
        {
            pickedContainer.Add(container);
            quantityActual++;
        }

        public void RemovePickedContainer(IContainer container)
        {
            pickedContainer.Remove(container);
            quantityActual--;   
        }

        public bool ContainerIsAlreadyPicked(IContainer container)
        {
            return pickedContainer.Contains(container);
        }

        /// <summary>
        /// A second entry with the same container id is ignored and is not counted again. The same
        /// barcode under different ids counts once for each id.
        /// </summary>
        public void AddRequiredContainer(String barcode, String containerid)
        {
            if (!requiredContainer.ContainsKey(containerid))
            {
                requiredContainer.Add(containerid, barcode);
                quantityRequired++;
            }
        }

        public void AddRequiredUntracked(IUntracked untracked)
        {
            requiredUntracked.Add(untracked);
            quantityRequired += untracked.Quantity;
        }

        /// <summary>
        /// Matches either by container id or by barcode, so a container with a new id but a
        /// required barcode is still accepted.
        /// </summary>
        public bool Requires(IContainer container)
        {
            return requiredContainer.ContainsKey(container.ContainerId) || requiredContainer.ContainsValue(container.Barcode);
        }

        /// <summary>
        /// The first entry with the same product and batch decides. A positive quantity must fit in
        /// what is still open: with 10 required and 7 delivered, 3 is accepted and 4 is rejected. A
        /// quantity of zero or less is always accepted.
        /// </summary>
        public bool Requires(IUntracked untracked)
        {
            foreach (IUntracked item in requiredUntracked)
            {
                if (item.ProductNumber.Equals(untracked.ProductNumber) && item.BatchNumber.Equals(untracked.BatchNumber))
                {
                    if (untracked.Quantity > 0)
                    {
                        if (item.Quantity - item.QuantityDelivered >= untracked.Quantity)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Applies to every matching entry, because there is no break. When a negative quantity
        /// would take delivered below zero, only what was delivered is subtracted: with 3
        /// delivered, -5 subtracts 3 from quantityActual and sets delivered to 0.
        /// </summary>
        public void AddPickedUntracked(IUntracked untracked)
        {
            foreach (IUntracked item in requiredUntracked)
            {
                if (item.ProductNumber.Equals(untracked.ProductNumber) && item.BatchNumber.Equals(untracked.BatchNumber))
                {
                    if(item.QuantityDelivered + untracked.Quantity < 0)
                    {
                        this.quantityActual -= item.QuantityDelivered;
                        item.QuantityDelivered = 0;
                    }
                    else
                    {
                        this.quantityActual += untracked.Quantity;
                        item.QuantityDelivered += untracked.Quantity;
                    }
                }
            }   
        }

        public List<String> GetRequiredBarcodes()
        {
            // Works on a clone so the stored requirements stay unchanged.
            Hashtable copy = requiredContainer.Clone() as Hashtable;
            List<String> barcodes = new List<string>();
            foreach (IContainer item in pickedContainer)
            {
                // First removes the entry under the container's own id. Then it removes one more
                // entry holding its barcode, if any. The break is needed because the Hashtable
                // cannot be changed while its keys are being enumerated. For {A:"111", B:"222"}
                // and a pick with id C and barcode "111", the result is ["222"].
                copy.Remove(item.ContainerId);
                if (copy.ContainsValue(item.Barcode))
                {
                    foreach (Object key in copy.Keys)
                    {
                        if (copy[key].Equals(item.Barcode))
                        {
                            copy.Remove(key);
                            break;
                        }
                    }
                }
            }

            // The order of the result follows Hashtable enumeration, not the order in which
            // requirements were added.
            foreach (Object barcode in copy.Values)
            {
                barcodes.Add(barcode as String);
            }
            return barcodes;
        }
    }

}
