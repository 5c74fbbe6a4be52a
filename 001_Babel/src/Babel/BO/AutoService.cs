/*
 * Wraps one ZMCT_AUTOSERVICE record in read-only properties and decides whether that record
 * applies to a given case. The string properties return the record's fields unchanged, while the
 * boolean properties and the two IsCorrect methods interpret them. A flag counts as set when its
 * string is non-empty, an empty delivery type matches every delivery type, and the offline flag
 * selects online mode, offline mode or both.
 */
using System;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
    public class AutoService
    {
        /// <summary>
        /// Source of every property. The flag and filter members call Equals on its string fields,
        /// so those fields must not be null.
        /// </summary>
        private ZMCT_AUTOSERVICE autoService;
        public AutoService( ZMCT_AUTOSERVICE autoService )
        {
            this.autoService = autoService;
        }

        public string CompanyCode
        {
            get
            {
                return this.autoService.COMPANYCODE;
            }
        }

        public string PresentFlag
        {
            get
            {
                return this.autoService.PRESENT_FLAG;
            }
        }

        public string ItemFlag
        {
            get
            {
                return this.autoService.ITEM_FLAG;
            }
        }

        public string OfflineFlag
        {
            get
            {
                return this.autoService.OFFLINE_FLAG;
            }
        }

        public string DeliveryType
        {
            get
            {
                return this.autoService.DELIVERY_TYPE;
            }
        }

        public string Priority
        {
            get
            {
                return this.autoService.PRIORITY;
            }
        }

        public string Unit
        {
            get
            {
                return this.autoService.UNIT;
            }
        }

        public string AddFlag
        {
            get
            {
                return this.autoService.ADD_FLAG;
            }
        }

        public string ItemQtyFlag
        {
            get
            {
                return this.autoService.ITEM_QTY_FLAG;
            }
        }

        public string ServiceMaterial
        {
            get
            {
                return this.autoService.MATNR_SERVICE;
            }
        }

        public string MoveTypeAction
        {
            get
            {
                return this.autoService.MOVETYPE_ACTION;
            }
        }

        public string ContainerType
        {
            get
            {
                return this.autoService.CONTAINERTYPE;
            }
        }

        public string ControlMaterial
        {
            get
            {
                return this.autoService.MATNR_CONTROL;
            }
        }

        public string MoveTypeControl
        {
            get
            {
                return this.autoService.MOVETYPE_CONTROL;
            }
        }

        public bool IsPresent
        {
            get
            {
                // Any non-empty value counts as present, not only one particular marker; "X" and "
                // " both give true.
                return !this.autoService.PRESENT_FLAG.Equals(string.Empty);
            }
        }

        public bool ItemPresent
        {
            get
            {
                return !this.autoService.ITEM_FLAG.Equals(string.Empty);
            }
        }

        public decimal Quantity
        {
            get
            {
                return this.autoService.QUANTITY;
            }
        }

        public bool IsAdded
        {
            get
            {
                return !this.autoService.ADD_FLAG.Equals(string.Empty);
            }
        }

        public bool IsItemSpecificQuantity
        {
            get
            {
                return !this.autoService.ITEM_QTY_FLAG.Equals(string.Empty);
            }
        }

        public bool IsCorrectLineMode(bool online)
        {
            // "0" matches both modes, "1" matches only online and "2" matches only offline; any
            // other value matches neither. For example, OFFLINE_FLAG "2" with online true fails
            // both tests and returns false, but with online false it returns true.
            bool retVal = (this.autoService.OFFLINE_FLAG.Equals("0") || (online ? this.autoService.OFFLINE_FLAG.Equals("1") : this.autoService.OFFLINE_FLAG.Equals("2")));
            return retVal;
        }

        public bool IsCorrectDeliveryType(string deliveryType)
        {
            // An empty DELIVERY_TYPE acts as a wildcard. Otherwise the match is an exact,
            // case-sensitive string comparison, so "ab" does not match "AB".
            return this.autoService.DELIVERY_TYPE.Equals(string.Empty) || this.autoService.DELIVERY_TYPE.Equals(deliveryType);
        }
    }
}
