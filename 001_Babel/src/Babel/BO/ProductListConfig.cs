/*
 * Wraps one ZMCT_LIST_CONFIG record and reads it as a product-list layout. Transaction maps the
 * record's TCODE string to a ProductListTransaction. The numeric getters cast the record's
 * decimals to int. Columns turns those values into the list of columns to show: a Product column
 * first, then one column for each value greater than zero. Writes are private, so outside code can
 * only read the record, except for Oid.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
    public class ProductListConfig
    {
        #region local consts

        /// <summary>
        /// Exact TCODE values that Transaction compares against; they are case-sensitive.
        /// </summary>
        private const string picking = "PICKING";
        private const string deliveryDeliver = "DELIVERY_DELIVER";
        private const string deliveryReturn = "DELIVERY_RETURN";
        private const string deliveryClaim = "DELIVERY_CLAIM";
        private const string palletisation = "PALLETISATION";
        private const string sorting = "SORTING";
        private const string stockTaking = "STOCK_TAKING";
        private const string tollManufacturing = "TOLL_MANUFACTURING";
        private const string deliveryExtraservice = "DELIVERY_EXTRASERV";

        /// <summary>
        /// Passed in the same argument position where the other columns pass their own configured
        /// value.
        /// </summary>
        private const int materialNumberWidth = 66;

        #endregion

        #region local vars

        private ZMCT_LIST_CONFIG listConfig;
        /// <summary>
        /// Stays -1 until Oid is set.
        /// </summary>
        private long oid = -1;

        #endregion

        #region constructors

        public ProductListConfig(ZMCT_LIST_CONFIG listConfig)
        {
            this.listConfig = listConfig;
        }

        /// <summary>
        /// Private, so outside code cannot build an instance without a record; it starts from an
        /// empty ZMCT_LIST_CONFIG.
        /// </summary>
        private ProductListConfig()
        {
            listConfig = new ZMCT_LIST_CONFIG();
        }

        #endregion

        #region properties

        public ProductListTransaction Transaction
        {
            get
            {
                // Checked in sequence and the first match wins; any other code gives None. TCODE
                // must not be null, because Equals is called on it.
                if (listConfig.TCODE.Equals(picking))
                {
                    return ProductListTransaction.Picking;
                }
                if (listConfig.TCODE.Equals(deliveryDeliver))
                {
                    return ProductListTransaction.DeliveryDeliver;
                }
                if (listConfig.TCODE.Equals(deliveryClaim))
                {
                    return ProductListTransaction.DeliveryClaim;
                }
                if (listConfig.TCODE.Equals(deliveryReturn))
                {
                    return ProductListTransaction.DeliveryReturn;
                }
                if (listConfig.TCODE.Equals(deliveryExtraservice))
                {
                    return ProductListTransaction.DeliveryExtraservice;
                }
                if (listConfig.TCODE.Equals(palletisation))
                {
                    return ProductListTransaction.Palletisation;
                }
                if (listConfig.TCODE.Equals(sorting))
                {
                    return ProductListTransaction.Sorting;
                }
                if (listConfig.TCODE.Equals(stockTaking))
                {
                    return ProductListTransaction.StockTacking;
                }
                if (listConfig.TCODE.Equals(tollManufacturing))
                {
                    return ProductListTransaction.TollManufacturing;
                }
                return ProductListTransaction.None;
            }
        }

        public long Oid
        {
            get { return oid; }
            set { oid = value; }
        }

        public string CompanyCode
        {
            get { return listConfig.COMPANYCODE; }
            private set { listConfig.COMPANYCODE = value; }
        }

        public string Mandt
        {
            get { return listConfig.MANDT; }
            private set { listConfig.MANDT = value; }
        }

        public string MaterialDescription
        {
            get { return listConfig.MATERIAL_DESC; }
            private set { listConfig.MATERIAL_DESC = value; }
        }

        public int QuantityActual
        {
            // The decimal-to-int cast drops the fraction toward zero, so 2.7 becomes 2 and -2.7
            // becomes -2. A value outside the int range throws OverflowException. The same applies
            // to every int getter below.
            get { return (int)listConfig.QUANTITY_ACTUAL; }
            private set { listConfig.QUANTITY_ACTUAL = (decimal)value; }
        }

        public int QuantityOrdered
        {
            get { return (int)listConfig.QUANTITY_ORDERED; }
            private set { listConfig.QUANTITY_ORDERED = (decimal)value; }
        }

        public int QuantityUnit
        {
            get { return (int)listConfig.QUANTITY_UNIT; }
            private set { listConfig.QUANTITY_UNIT= (decimal)value; }
        }

        public int Volume
        {
            get { return (int)listConfig.VOLUME; }
            private set { listConfig.VOLUME = (decimal)value; }
        }

        public int VolumeUnit
        {
            get { return (int)listConfig.VOLUME_UNIT; }
            private set { listConfig.VOLUME_UNIT = (decimal)value; }
        }

        public int Status
        {
            get { return (int)listConfig.STATUS; }
            private set { listConfig.STATUS = (decimal)value; }
        }

        public int StorageLocation
        {
            get { return (int)listConfig.STORAGELOC; }
            private set { listConfig.STORAGELOC = (decimal)value; }
        }

        public int StockType
        {
            get { return (int)listConfig.STOCKTYPE; }
            private set { listConfig.STOCKTYPE = (decimal)value; }
        }

        public int ItemType
        {
            get { return (int)listConfig.ITEMTYPE; }
            private set { listConfig.ITEMTYPE = (decimal)value; }
        }

        public string ItemInfo
        {
            get { return listConfig.ITEM_INFO; }
            private set { listConfig.ITEM_INFO = value; }
        }
        public string TransactionCode
        {
            get { return listConfig.TCODE; }
            private set { listConfig.TCODE = value; }
        }

        public string SortingType
        {
            get { return listConfig.SORTINGTYPE; }
        }

        public string ExtraloadType
        {
            get { return listConfig.EXTRALOAD; }
        }

        public string BoldText
        {
            get { return listConfig.BOLD_TEXT; }
        }

        public bool BoldTextBool
        {
            // True for any non-empty BOLD_TEXT; BOLD_TEXT must not be null.
            get { return !listConfig.BOLD_TEXT.Equals(String.Empty); }
        }

        public int SortingTypeInt
        {
            get
            {
                try
                {
                    // Any parse failure gives 0: null, empty, non-numeric or out-of-range text.
                    // For example "3" gives 3 and "" gives 0.
                    return Int32.Parse(listConfig.SORTINGTYPE);
                }
                catch
                {
                    return 0;
                }
            }
        }

        public int ExtraloadTypeInt
        {
            get
            {
                try
                {
                    // Same fallback as SortingTypeInt: any text that does not parse gives 0.
                    return Int32.Parse(listConfig.EXTRALOAD);
                }
                catch
                {
                    return 0;
                }
            }
        }

        public List<ProductListColumn> Columns
        {
            get 
            {
                // A new list is built on every read, so changing it does not alter the
                // configuration.
                List<ProductListColumn> columns = new List<ProductListColumn>();
                columns.Add(new ProductListColumn(ProductListColumnType.Product, 0));
                // The Material column appears only when MATERIAL_DESC is exactly "X", and it gets
                // the fixed width.
                if(MaterialDescription.Equals("X"))
                {
                    columns.Add(new ProductListColumn(ProductListColumnType.Material, materialNumberWidth));
                }
                // Each remaining column is added only when its value is above zero, and it carries
                // that value. The order is fixed. For example, with Status 2, Volume 5 and all
                // other values 0, the list is Product(0), Status(2), Volume(5).
                if(Status > 0) 
                {
                    columns.Add(new ProductListColumn(ProductListColumnType.Status,Status));
                }
                if(QuantityOrdered > 0) 
                {
                    columns.Add(new ProductListColumn(ProductListColumnType.QuantityOrdered,QuantityOrdered));
                }
                if(QuantityActual > 0) 
                {
                    columns.Add(new ProductListColumn(ProductListColumnType.QuantityActual,QuantityActual));
                }
                if(QuantityUnit > 0) 
                {
                    columns.Add(new ProductListColumn(ProductListColumnType.QuantityUnit,QuantityUnit));
                }
                if(Volume > 0) 
                {
                    columns.Add(new ProductListColumn(ProductListColumnType.Volume,Volume));
                }
                if(VolumeUnit > 0) 
                {
                    columns.Add(new ProductListColumn(ProductListColumnType.VolumeUnit,VolumeUnit));
                }
                if(ItemType > 0) 
                {
                    columns.Add(new ProductListColumn(ProductListColumnType.ItemType,ItemType));
                }
                if(StorageLocation > 0) 
                {
                    columns.Add(new ProductListColumn(ProductListColumnType.StorageLocation,StorageLocation));
                }
                if(StockType > 0) 
                {
                    columns.Add(new ProductListColumn(ProductListColumnType.StockType,StockType));
                }
                return columns; 
            }
        }

        #endregion
    }
}
