/*
 * Wraps a Product and a status string as an IProductItem, and also inherits from AItem. Most
 * display properties forward to the wrapped product. The quantity comes from the inherited
 * PickedContainerCount. Members with no product counterpart return fixed values such as 0, false
 * or an empty string. The FULL and EMPTY labels are looked up through the resource manager that is
 * captured when the item is created.
 */
using System;

using Vallalor.Babel.Resources;
using Vallalor.Babel.CustomControls.BO;

namespace Vallalor.Babel.BO
{
    public class PalletisationItem : AItem, IProductItem
    {
        private Product product;
        private string status;
        /// <summary>
        /// Captured once per item from BabelResourceManager.Instance. Both status labels are read
        /// through it with the keys FULL and EMPTY.
        /// </summary>
        private BabelResourceManager manager = BabelResourceManager.Instance;

        /// <summary>
        /// product must be non-null for every forwarding property, and status must be non-null for
        /// GetStatusString, because members are called on both.
        /// </summary>
        public PalletisationItem( Product product, string status )
        {
            this.product = product;
            this.status = status;
        }

        #region IProductItem Members

        public string Productnumber
        {
            get
            {
                return product.ProductNumber;
            }
        }

        public string Status
        {
            get
            {
                return status;
            }
            // Assignments are discarded, so Status always reports the value given to the
            // constructor.
            set
            {
            }
        }

        public int QuantityActual
        {
            get
            {
                // Reads the count inherited from AItem, so QuantityActual and
                // DisplayedQuantityActual follow that value. The setter below discards
                // assignments.
                return PickedContainerCount;
            }
            set
            {
            }
        }

        public string GetStatusString()
        {
            // Only the exact, case-sensitive string "02" gives the FULL label, and every other
            // value gives EMPTY. This uses the constructor's status string, whereas
            // DisplayedStatus uses the product's IsFull flag, so the two are decided from
            // different sources.
            if (status.Equals("02"))
            {
                return manager.GetString("FULL");
            }
            else
            {
                return manager.GetString("EMPTY");
            }
        }

        public DisplayType DisplayType
        {
            get
            {
                return DisplayType.Product;
            }
        }

        public string DisplayedDescription
        {
            get
            {
                // Calls GetProductDescription on every read rather than caching the text.
                return product.GetProductDescription().Description;
            }
        }

        public string DisplayedMaterialNumber
        {
            get
            {
                return this.product.ProductNumber;
            }
        }

        public decimal DisplayedQuantityActual
        {
            get
            {
                // The int count widens implicitly to decimal, so 12 becomes 12m.
                return this.QuantityActual;
            }
        }

        public decimal DisplayedQuantityOrdered
        {
            get
            {
                // Always 0, whatever the product or the picked count.
                return 0;
            }
        }

        public string DisplayedSalesUnit
        {
            get
            {
                return this.product.SalesUnit;
            }
        }

        public string DisplayedStatus
        {
            get
            {
                // Decided by the product's IsFull flag, not by the status string passed to the
                // constructor.
                if (this.product.IsFull)
                {
                    return manager.GetString("FULL");
                }
                else
                {
                    return manager.GetString("EMPTY");
                }
            }
        }

        public string DisplayedVolume
        {
            get
            {
                return this.product.Volum.ToString();
            }
        }

        public string DisplayedVolumeUnit
        {
            get
            {
                return this.product.VolEh;
            }
        }

        public bool IsCustomerOwned
        {
            get
            {
                return this.product.IsCustomerOwned;
            }
        }

        public bool IsError
        {
            get
            {
                return false;
            }
        }

        public bool Modified
        {
            get
            {
                // Always true, and the setter ignores assignments, so the item reports itself as
                // modified from creation on.
                return true;
            }
            set
            {
            }
        }

        public String DisplayedItemType
        {
            get
            {
                return String.Empty;
            }
        }

        public String DisplayedStockType
        {
            get
            {
                return String.Empty;
            }
        }

        public String DisplayedStorageLocation
        {
            get
            {
                return String.Empty;
            }
        }

        public string DisplayedContainerType
        {
            get
            {
                return this.product.ContainerType;
            }
        }

        #endregion
    }
}
