using System;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Container of type ice bin: holds an amount of a mass product (its content).
    /// </summary>
    public class IceBin : AContainer, IBatchable
    {
        #region Fields
        private ZMCT_ICEBINDATA iceBinData;
        private Product contentProduct;
        private bool containerMapped = false;
        private bool contentMapped = false;
        #endregion Fields

        #region Constructor
        /// <summary>
        /// Initializes a new ice bin from the given ice bin and container data
        /// </summary>
        /// <param name="iceBinData"></param>
        /// <param name="containerData"></param>
        public IceBin(ZMCT_ICEBINDATA iceBinData, ZMCT_CONTAINDATA containerData)
            : base(containerData)
        {
            this.iceBinData = new ZMCT_ICEBINDATA();
            this.iceBinData.ACTUALAMOUNT = iceBinData.ACTUALAMOUNT;
            this.iceBinData.AMOUNTUNIT = iceBinData.AMOUNTUNIT;
            this.iceBinData.BATCHNUMBER = iceBinData.BATCHNUMBER;
            this.iceBinData.BESTBEFOREDATE = iceBinData.BESTBEFOREDATE;
            this.iceBinData.CLAIMLABEL = iceBinData.CLAIMLABEL;
            this.iceBinData.CLEANDATE = iceBinData.CLEANDATE;
            this.iceBinData.CONTAINERID = iceBinData.CONTAINERID;
            this.iceBinData.CONTENTMATNR = iceBinData.CONTENTMATNR;
            this.iceBinData.FILLDATE = iceBinData.FILLDATE;
            this.iceBinData.MANDT = iceBinData.MANDT;
            this.iceBinData.NEXTIMPDATE = iceBinData.NEXTIMPDATE;
            this.iceBinData.TIMESTAMP = iceBinData.TIMESTAMP;
        }

        public IceBin() : base()
        {
            iceBinData = new ZMCT_ICEBINDATA();
            ContainerType = ContainerTypeIceBin;
            ActualAmount = 0;
            AmountUnit = string.Empty;
            BatchNumber = string.Empty;
            BestBeforeDate = string.Empty;
            ClaimLabel = string.Empty;
            CleanDate = string.Empty;
            ContentMatNr = string.Empty;
            FillDate = string.Empty;
            NextImpDate = string.Empty;
        }
        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets the ice bin data.
        /// </summary>
        public ZMCT_ICEBINDATA IceBinData
        {
            get { return iceBinData; }
        }

        /// <summary>
        /// Gets or sets the amount of the content.
        /// </summary>
        public decimal ActualAmount
        {
            get { return iceBinData.ACTUALAMOUNT; }
            set
            {
                if (!value.Equals(iceBinData.ACTUALAMOUNT))
                {
                    iceBinData.ACTUALAMOUNT = value;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the unit of the amount.
        /// </summary>
        public string AmountUnit
        {
            get { return iceBinData.AMOUNTUNIT; }
            set
            {
                if (value == null || !value.Equals(iceBinData.AMOUNTUNIT))
                {
                    iceBinData.AMOUNTUNIT = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the batch number of the content.
        /// </summary>
        public string BatchNumber
        {
            get { return iceBinData.BATCHNUMBER; }
            set
            {
                string valueUpper = value.ToUpper();
                if (!valueUpper.Equals(iceBinData.BATCHNUMBER))
                {
                    iceBinData.BATCHNUMBER = valueUpper;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the best before date of the content.
        /// </summary>
        public string BestBeforeDate
        {
            get { return iceBinData.BESTBEFOREDATE; }
            set
            {
                if (value == null || !value.Equals(iceBinData.BESTBEFOREDATE))
                {
                    iceBinData.BESTBEFOREDATE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets the min shelf life under run date of the content.
        /// </summary>
        public DateTime MinShelfLifeUnderRunDate
        {
            get { return Bundle.GetMinShelfLifeUnderRunDate(iceBinData.BESTBEFOREDATE, this.contentProduct); }
        }

        /// <summary>
        /// Gets or sets the claim label.
        /// </summary>
        public string ClaimLabel
        {
            get { return iceBinData.CLAIMLABEL; }
            set
            {
                if (value == null || !value.Equals(iceBinData.CLAIMLABEL))
                {
                    iceBinData.CLAIMLABEL = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the date the ice bin was cleaned.
        /// </summary>
        public string CleanDate
        {
            get { return iceBinData.CLEANDATE; }
            set
            {
                if (value == null || !value.Equals(iceBinData.CLEANDATE))
                {
                    iceBinData.CLEANDATE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the date the ice bin was filled.
        /// </summary>
        public string FillDate
        {
            get { return iceBinData.FILLDATE; }
            set
            {
                if (value == null || !value.Equals(iceBinData.FILLDATE))
                {
                    iceBinData.FILLDATE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the next imp date.
        /// </summary>
        public string NextImpDate
        {
            get { return iceBinData.NEXTIMPDATE; }
            set
            {
                if (value == null || !value.Equals(iceBinData.NEXTIMPDATE))
                {
                    CheckResult.Retest = CheckResult.RetestFilling = CheckResult.RetestMdm = 1;
                    iceBinData.NEXTIMPDATE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the material number of the content.
        /// </summary>
        public string ContentMatNr
        {
            get { return iceBinData.CONTENTMATNR; }
            set
            {
                if (value == null || !value.Equals(iceBinData.CONTENTMATNR))
                {
                    iceBinData.CONTENTMATNR = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets the object id of the content product.
        /// </summary>
        public string ContentMatNrOid
        {
            get { return CompanyCode + "#" + ContentMatNr; }
        }

        /// <summary>
        /// Gets or sets the product of the content.
        /// </summary>
        public Product ContentProduct
        {
            get { return contentProduct; }
            set
            {
                contentProduct = value;
                if (contentProduct != null)
                {
                    ContentMatNr = contentProduct.ProductNumber;
                }
            }
        }

        /// <summary>
        /// Gets or sets the content as mass product: its product, batch and amount are the ice bin's.
        /// Null when the content product is not known.
        /// </summary>
        public MassProduct Content
        {
            get
            {
                if (contentProduct == null)
                {
                    return null;
                }
                MassProduct content = new MassProduct(contentProduct, BatchNumber);
                content.BestBeforeDate = BestBeforeDate;
                content.Quantity = ActualAmount;
                return content;
            }
            set
            {
                if (value == null)
                {
                    contentProduct = null;
                    ContentMatNr = string.Empty;
                    ActualAmount = 0;
                    return;
                }
                ContentProduct = value.Product;
                BatchNumber = value.BatchNumber;
                BestBeforeDate = value.BestBeforeDate;
                ActualAmount = value.Quantity;
            }
        }

        /// <summary>
        /// Gets or sets whether the ice bin is mapped to an item of a deliverable.
        /// </summary>
        public bool ContainerMapped
        {
            get { return containerMapped; }
            set { containerMapped = value; }
        }

        /// <summary>
        /// Gets or sets whether the content is mapped to an item of a deliverable.
        /// </summary>
        public bool ContentMapped
        {
            get { return contentMapped; }
            set { contentMapped = value; }
        }

        /// <summary>
        /// Returns flag if a Bundle is selected
        /// </summary>
        public bool IsBundle
        {
            get { return false; }
        }

        /// <summary>
        /// Returns flag if a Cylinder is selected
        /// </summary>
        public bool IsCylinder
        {
            get { return false; }
        }

        /// <summary>
        /// Returns flag if a IceBin is selected
        /// </summary>
        public bool IsIceBin
        {
            get { return true; }
        }

        #endregion Properties

        /// <summary>
        /// Empties the ice bin: no content anymore.
        /// </summary>
        public void SetEmpty()
        {
            IsFull = false;
            Content = null;
            BatchNumber = string.Empty;
            BestBeforeDate = string.Empty;
        }
    }
}
