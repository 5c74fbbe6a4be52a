using System;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Container of type bundle: a frame of cylinders that is handled as one container.
    /// </summary>
    public class Bundle : AContainer, IBatchable
    {
        #region Fields
        private ZMCT_BUNDLEDATA bundleData;
        private CylinderList cylinder;
        #endregion Fields

        #region Constructor
        /// <summary>
        /// Initializes a new bundle from the given bundle and container data
        /// </summary>
        /// <param name="bundleData"></param>
        /// <param name="containerData"></param>
        public Bundle(ZMCT_BUNDLEDATA bundleData, ZMCT_CONTAINDATA containerData)
            : base(containerData)
        {
            this.bundleData = new ZMCT_BUNDLEDATA();
            this.bundleData.BATCHNUMBER = bundleData.BATCHNUMBER;
            this.bundleData.BESTBEFOREDATE = bundleData.BESTBEFOREDATE;
            this.bundleData.CLAIMLABEL = bundleData.CLAIMLABEL;
            this.bundleData.CONTAINERID = bundleData.CONTAINERID;
            this.bundleData.MANDT = bundleData.MANDT;
            this.bundleData.NEXTIMPDATE = bundleData.NEXTIMPDATE;
            this.bundleData.STAMPEDFOR = bundleData.STAMPEDFOR;
            this.bundleData.TEXTONCYL = bundleData.TEXTONCYL;
            this.bundleData.TIMESTAMP = bundleData.TIMESTAMP;
            this.bundleData.TOXIC = bundleData.TOXIC;
            this.cylinder = new CylinderList(null, this);
        }

        public Bundle() : base()
        {
            bundleData = new ZMCT_BUNDLEDATA();
            ContainerType = ContainerTypeBundle;
            BatchNumber = string.Empty;
            BestBeforeDate = string.Empty;
            ClaimLabel = string.Empty;
            NextImpDate = string.Empty;
            StampedFor = string.Empty;
            TextOnCyl = string.Empty;
            bundleData.TOXIC = string.Empty;
            this.cylinder = new CylinderList(null, this);
        }
        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets the bundle data.
        /// </summary>
        public ZMCT_BUNDLEDATA BundleData
        {
            get { return bundleData; }
        }

        /// <summary>
        /// Gets or sets the cylinders of the bundle.
        /// </summary>
        public CylinderList Cylinder
        {
            get { return this.cylinder; }
            set { this.cylinder = value; }
        }

        /// <summary>
        /// Gets or sets the batch number.
        /// </summary>
        public string BatchNumber
        {
            get { return bundleData.BATCHNUMBER; }
            set
            {
                string valueUpper = value.ToUpper();
                if (!valueUpper.Equals(bundleData.BATCHNUMBER))
                {
                    bundleData.BATCHNUMBER = valueUpper;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the best before date.
        /// </summary>
        public string BestBeforeDate
        {
            get { return bundleData.BESTBEFOREDATE; }
            set
            {
                if (value == null || !value.Equals(bundleData.BESTBEFOREDATE))
                {
                    bundleData.BESTBEFOREDATE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets the min shelf life under run date.
        /// </summary>
        public DateTime MinShelfLifeUnderRunDate
        {
            get { return GetMinShelfLifeUnderRunDate(bundleData.BESTBEFOREDATE, this.FullProduct); }
        }

        /// <summary>
        /// Gets or sets the claim label.
        /// </summary>
        public string ClaimLabel
        {
            get { return bundleData.CLAIMLABEL; }
            set
            {
                if (value == null || !value.Equals(bundleData.CLAIMLABEL))
                {
                    bundleData.CLAIMLABEL = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the next imp date.
        /// </summary>
        public string NextImpDate
        {
            get { return bundleData.NEXTIMPDATE; }
            set
            {
                if (value == null || !value.Equals(bundleData.NEXTIMPDATE))
                {
                    CheckResult.Retest = CheckResult.RetestFilling = CheckResult.RetestMdm = 1;
                    bundleData.NEXTIMPDATE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the stamped for.
        /// </summary>
        public string StampedFor
        {
            get { return bundleData.STAMPEDFOR; }
            set
            {
                if (value == null || !value.Equals(bundleData.STAMPEDFOR))
                {
                    bundleData.STAMPEDFOR = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the text on the cylinders.
        /// </summary>
        public string TextOnCyl
        {
            get { return bundleData.TEXTONCYL; }
            set
            {
                if (value == null || !value.Equals(bundleData.TEXTONCYL))
                {
                    bundleData.TEXTONCYL = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Returns flag if a Bundle is selected
        /// </summary>
        public bool IsBundle
        {
            get { return true; }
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
            get { return false; }
        }

        #endregion Properties

        /// <summary>
        /// Calculates the min shelf life under run date (as the cylinder does): best before date minus
        /// the shelf life of the batched product, in the product's period unit.
        /// </summary>
        /// <param name="bestBeforeDate">Best before date in SAP format.</param>
        /// <param name="product">The batched product.</param>
        /// <returns>The date, or DateTime.MaxValue when there is none.</returns>
        internal static DateTime GetMinShelfLifeUnderRunDate(string bestBeforeDate, Product product)
        {
            if (!bestBeforeDate.Equals(string.Empty) && product != null && product.Batch.Equals("X"))
            {
                try
                {
                    DateTime date = StringUtil.ConvertString2DateTime(bestBeforeDate);
                    double mhdTime = (double)product.MhdRz;

                    switch (product.Iprkz)
                    {
                        case "":
                            return date.AddDays(-mhdTime);

                        case "1":
                            return date.AddDays(-(mhdTime * 7));

                        case "2":
                            return date.AddMonths(-(int)mhdTime);

                        case "3":
                            return date.AddYears(-(int)mhdTime);

                        default:
                            return date;
                    }
                }
                catch
                {
                }
            }

            return DateTime.MaxValue;
        }
    }
}
