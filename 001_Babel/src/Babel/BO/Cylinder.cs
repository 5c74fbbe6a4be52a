using System;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Container of type cylinder with all its cylinder specific properties
    /// </summary>
    public class Cylinder : AContainer, IBatchable
    {
        #region Constructor
        /// <summary>
        /// Initializes a new cylinder from the given cylinder and container data
        /// </summary>
        /// <param name="cylinderData"></param>
        /// <param name="containerData"></param>
        public Cylinder(ZMCT_CYLINDDATA cylinderData, ZMCT_CONTAINDATA containerData)
            : base(containerData)
        {
            // Fills a new ZMCT_CYLINDDATA field by field. A field added to that type must also be
            // listed here, or it keeps its default. The fields are assigned directly, bypassing
            // the setters, so construction sets neither PropertyChanged nor the retest flags from
            // NextImpDate. The pallet and bundle barcodes stay at their empty initial values.
            this.cylinderData = new ZMCT_CYLINDDATA();
            this.cylinderData.ACTUALTARE = cylinderData.ACTUALTARE;
            this.cylinderData.BASEPLATE = cylinderData.BASEPLATE;
            this.cylinderData.BATCHNUMBER = cylinderData.BATCHNUMBER;
            this.cylinderData.BESTBEFOREDATE = cylinderData.BESTBEFOREDATE;
            this.cylinderData.CERTIFNUMBER = cylinderData.CERTIFNUMBER;
            this.cylinderData.CERTIFTYPE = cylinderData.CERTIFTYPE;
            this.cylinderData.CLAIMLABEL = cylinderData.CLAIMLABEL;
            this.cylinderData.COLERETTE = cylinderData.COLERETTE;
            this.cylinderData.COMPLETETARE = cylinderData.COMPLETETARE;
            this.cylinderData.CONTAINERID = cylinderData.CONTAINERID;
            this.cylinderData.CYLMAT = cylinderData.CYLMAT;
            this.cylinderData.DIAMETER = cylinderData.DIAMETER;
            this.cylinderData.FRAMESUPPLIER = cylinderData.FRAMESUPPLIER;
            this.cylinderData.GEWEI = cylinderData.GEWEI;
            this.cylinderData.HEIGHT = cylinderData.HEIGHT;
            this.cylinderData.IMPSLOPE = cylinderData.IMPSLOPE;
            this.cylinderData.IMPSLOPEPOS = cylinderData.IMPSLOPEPOS;
            this.cylinderData.INITIALACETDATE = cylinderData.INITIALACETDATE;
            this.cylinderData.INITIALCERTDATE = cylinderData.INITIALCERTDATE;
            this.cylinderData.INITIALIMPDATE = cylinderData.INITIALIMPDATE;
            this.cylinderData.LASTCERTDATE = cylinderData.LASTCERTDATE;
            this.cylinderData.LASTCHECKDATE = cylinderData.LASTCHECKDATE;
            this.cylinderData.LASTIMPDATE = cylinderData.LASTIMPDATE;
            this.cylinderData.MANDT = cylinderData.MANDT;
            this.cylinderData.MANUFACTURERID = cylinderData.MANUFACTURERID;
            this.cylinderData.MANUFBATCH = cylinderData.MANUFBATCH;
            this.cylinderData.MANUFCYLNUMBER = cylinderData.MANUFCYLNUMBER;
            this.cylinderData.MANUFDATE = cylinderData.MANUFDATE;
            this.cylinderData.NEXTIMPDATE = cylinderData.NEXTIMPDATE;
            this.cylinderData.OGIVES = cylinderData.OGIVES;
            this.cylinderData.ORIGINALTARE = cylinderData.ORIGINALTARE;
            this.cylinderData.POROUSMASSA = cylinderData.POROUSMASSA;
            this.cylinderData.PRCTR = cylinderData.PRCTR;
            this.cylinderData.PREVIMPDATE = cylinderData.PREVIMPDATE;
            this.cylinderData.REGULATION = cylinderData.REGULATION;
            this.cylinderData.REMARKS = cylinderData.REMARKS;
            this.cylinderData.SALEDATE = cylinderData.SALEDATE;
            this.cylinderData.STAMPEDFOR = cylinderData.STAMPEDFOR;
            this.cylinderData.TESTINTERVAL = cylinderData.TESTINTERVAL;
            this.cylinderData.TESTLOCATIONID = cylinderData.TESTLOCATIONID;
            this.cylinderData.TESTPRESSURE = cylinderData.TESTPRESSURE;
            this.cylinderData.TEXTONCYL = cylinderData.TEXTONCYL;
            this.cylinderData.THICKNESS = cylinderData.THICKNESS;
            this.cylinderData.TOXIC = cylinderData.TOXIC;
            this.cylinderData.VALVESERNUMBER = cylinderData.VALVESERNUMBER;
            this.cylinderData.WATERCAPA = cylinderData.WATERCAPA;
            this.cylinderData.WATERCAPATH = cylinderData.WATERCAPATH;
            this.cylinderData.WATERVOLUNIT = cylinderData.WATERVOLUNIT;
            this.cylinderData.WEIGHT = cylinderData.WEIGHT;
            this.cylinderData.WORKINGPRESSURE = cylinderData.WORKINGPRESSURE;
        }

        #endregion Constructor

        /// <summary>
        /// Builds an empty cylinder through the property setters, with ContainerType fixed to "01".
        /// </summary>
        public Cylinder() : base()
        {
            // This must come first, because every setter below reads and writes this instance.
            cylinderData = new ZMCT_CYLINDDATA();
            ContainerType = "01";
            ActualTare = 0;
            BasePlate = string.Empty;
            // Empty is used here because the BatchNumber setter cannot take null.
            BatchNumber = string.Empty;
            BestBeforeDate = string.Empty;
            CertifNumber = string.Empty;
            CertifType = string.Empty;
            ClaimLabel = string.Empty;
            Colorette = string.Empty;
            CompleteTare = 0;
            Cylmat = string.Empty;
            BundleBarcode = string.Empty;
            Diameter = 0;
            FrameSupplier = string.Empty;
            Gewei = string.Empty;
            Height = string.Empty;
            ImpSlope = string.Empty;
            ImpSlopePos = string.Empty;
            InitialAcetDate = string.Empty;
            InitialImpDate = string.Empty;
            LastCheckDate = string.Empty;
            LastImpDate = string.Empty;
            ManufacturerId = string.Empty;
            ManufBatch = string.Empty;
            ManufCylNr = string.Empty;
            ManufDate = string.Empty;
            Ogives = string.Empty;
            OriginalTare = 0;
            PorousMassa = string.Empty;
            Prctr = string.Empty;
            PrevImpDate = string.Empty;
            Regulation = string.Empty;
            Remarks = string.Empty;
            SaleDate = string.Empty;
            StampedFor = string.Empty;
            TestInterval = string.Empty;
            TestLocationId = string.Empty;
            TestPressure = 0;
            TextOnCyl = string.Empty;
            Thickness = 0;
            Toxic = string.Empty;
            ValveSerNumber = string.Empty;
            WaterCapa = 0;
            WaterCapaTh = 0;
            WaterVolUnit = string.Empty;
            Weight = 0;
            WorkingPressure = 0;
            PalletBarcode = string.Empty;
            BundleBarcode = string.Empty;
        }

        #region Properties

        /// <summary>
        /// Gets the cylinder data.
        /// </summary>
        /// <value>The cylinder data.</value>
        public ZMCT_CYLINDDATA CylinderData
        {
            get { return cylinderData; }
        }

        /// <summary>
        /// Gets or sets the manufacturer id.
        /// </summary>
        /// <value>The manufacturer id.</value>
        public string ManufacturerId
        {
            get { return cylinderData.MANUFACTURERID; }
            set
            {
                // Rule shared by the string setters: null is stored as an empty string and always
                // counts as a change, even when the field is already empty. An equal non-null
                // value leaves PropertyChanged as it was. The comparison is ordinal and
                // case-sensitive, so "ab" replacing "AB" is a change.
                if (value == null || !value.Equals(cylinderData.MANUFACTURERID))
                {
                    cylinderData.MANUFACTURERID = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the manuf cyl nr.
        /// </summary>
        /// <value>The manuf cyl nr.</value>
        public string ManufCylNr
        {
            get { return cylinderData.MANUFCYLNUMBER; }
            set
            {
                if (value == null || !value.Equals(cylinderData.MANUFCYLNUMBER))
                {
                    cylinderData.MANUFCYLNUMBER = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the remarks.
        /// </summary>
        /// <value>The remarks.</value>
        public string Remarks
        {
            get { return cylinderData.REMARKS; }
            set
            {
                if (value == null || !value.Equals(cylinderData.REMARKS))
                {
                    cylinderData.REMARKS = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the batch number.
        /// </summary>
        /// <value>The batch number.</value>
        public string BatchNumber
        {
            get { return cylinderData.BATCHNUMBER; }
            set
            {
                // Unlike the other string setters, this one does not accept null, because ToUpper
                // runs before any comparison. The stored value is upper case (current culture), so
                // setting "ab12" while "AB12" is stored is not a change.
                string valueUpper = value.ToUpper();
                if (!valueUpper.Equals(cylinderData.BATCHNUMBER))
                {
                    cylinderData.BATCHNUMBER = valueUpper;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the best before date.
        /// </summary>
        /// <value>The best before date.</value>
        public string BestBeforeDate
        {
            get { return cylinderData.BESTBEFOREDATE; }
            set
            {
                if (value == null || !value.Equals(cylinderData.BESTBEFOREDATE))
                {
                    cylinderData.BESTBEFOREDATE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets the min shelf life under run date.
        /// </summary>
        /// <value>The min shelf life under run date.</value>
        public DateTime MinShelfLifeUnderRunDate
        {
            get
            {
                //Endverbrauchsdatum (BEST_BEFORE_DATE) – MHDRZ (Mindesthaltbarkeitszeitraum für den Abfüller/Endverbr. [Tage]) = Mindesthaltbarkeitsdatum für den Abfüller/Endverbrauch (MIN_SHELF_LIFE_UNDERRUN_DATE)
                //MIN_SHELF_LIFE => wertmäßiger Mindesthaltbarkeitszeitraum (MHD) bis es unter den Abfüller /Endverbraucher unterschritten werden darf
                //MHDRZ Shelf life under run (value in days)
                //Explanation: MIN_SHELF_LIFE_UNDERRUN_DATE (calculated date) = BEST_BEFORE_DATE (entered date) – shelf life

                DateTime bestBeforeDate;
                double mhdTime;

                // A date is computed only when a best before date is set, FullProduct exists and
                // its Batch flag is "X". Otherwise DateTime.MaxValue is returned.
                if (!cylinderData.BESTBEFOREDATE.Equals(string.Empty) && this.FullProduct != null && this.FullProduct.Batch.Equals("X"))
                {
                    try
                    {
                        // Any exception from parsing the stored string or from the date arithmetic
                        // below is swallowed. It also yields DateTime.MaxValue, for example when
                        // the result would fall before DateTime.MinValue.
                        bestBeforeDate = StringUtil.ConvertString2DateTime(cylinderData.BESTBEFOREDATE);
                        
                        // MhdRz is the shelf life to subtract from the best before date, and Iprkz
                        // gives its unit.
                        mhdTime = (double)FullProduct.MhdRz;

                        // "" subtracts days, "1" weeks, "2" months and "3" years. Any other code
                        // returns the best before date unchanged. Example: MhdRz 3 with "1"
                        // subtracts 21 days. Days keep fractions, so 1.5 with "" subtracts 36
                        // hours. Months and years are truncated to whole numbers, so 2.9 with "2"
                        // subtracts 2 months.
                        switch (FullProduct.Iprkz)
                        {
                            case "":
                                return bestBeforeDate.AddDays(-mhdTime);

                            case "1":
                                return bestBeforeDate.AddDays(-(mhdTime * 7));

                            case "2":
                                return bestBeforeDate.AddMonths(-(int)mhdTime);
                             
                            case "3":
                                return bestBeforeDate.AddYears(-(int)mhdTime);

                            default:
                                return bestBeforeDate;
                        }    
                    }
                    catch
                    {
                    }
                }

                // Callers get DateTime.MaxValue whenever no under-run date can be computed.
                return DateTime.MaxValue;
            }
        }

        /// <summary>
        /// Gets or sets the claim label.
        /// </summary>
        /// <value>The claim label.</value>
        public string ClaimLabel
        {
            get { return cylinderData.CLAIMLABEL; }
            set
            {
                if (value == null || !value.Equals(cylinderData.CLAIMLABEL))
                {
                    cylinderData.CLAIMLABEL = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the imp slope.
        /// </summary>
        /// <value>The imp slope.</value>
        public string ImpSlope
        {
            get { return cylinderData.IMPSLOPE; }
            set
            {
                if (value == null || !value.Equals(cylinderData.IMPSLOPE))
                {
                    cylinderData.IMPSLOPE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the imp slope pos.
        /// </summary>
        /// <value>The imp slope pos.</value>
        public string ImpSlopePos
        {
            get { return cylinderData.IMPSLOPEPOS; }
            set
            {
                if (value == null || !value.Equals(cylinderData.IMPSLOPEPOS))
                {
                    cylinderData.IMPSLOPEPOS = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the initial imp date.
        /// </summary>
        /// <value>The initial imp date.</value>
        public string InitialImpDate
        {
            get { return cylinderData.INITIALIMPDATE; }
            set
            {
                if (value == null || !value.Equals(cylinderData.INITIALIMPDATE))
                {
                    cylinderData.INITIALIMPDATE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the last imp date.
        /// </summary>
        /// <value>The last imp date.</value>
        public string LastImpDate
        {
            get { return cylinderData.LASTIMPDATE; }
            set
            {
                if (value == null || !value.Equals(cylinderData.LASTIMPDATE))
                {
                    cylinderData.LASTIMPDATE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the prev imp date.
        /// </summary>
        /// <value>The prev imp date.</value>
        public string PrevImpDate
        {
            get { return cylinderData.PREVIMPDATE; }
            set
            {
                if (value == null || !value.Equals(cylinderData.PREVIMPDATE))
                {
                    cylinderData.PREVIMPDATE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the manuf date.
        /// </summary>
        /// <value>The manuf date.</value>
        public string ManufDate
        {
            get { return cylinderData.MANUFDATE; }
            set
            {
                if (value == null || !value.Equals(cylinderData.MANUFDATE))
                {
                    cylinderData.MANUFDATE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the last check date.
        /// </summary>
        /// <value>The last check date.</value>
        public string LastCheckDate
        {
            get { return cylinderData.LASTCHECKDATE; }
            set
            {
                if (value == null || !value.Equals(cylinderData.LASTCHECKDATE))
                {
                    cylinderData.LASTCHECKDATE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the next imp date.
        /// </summary>
        /// <value>The next imp date.</value>
        public string NextImpDate
        {
            get { return cylinderData.NEXTIMPDATE; }
            set
            {
                if (value == null || !value.Equals(cylinderData.NEXTIMPDATE))
                {
                    // Any change of the next date, including setting null, sets all three retest
                    // flags to 1 before the new value is stored.
                    CheckResult.Retest = CheckResult.RetestFilling = CheckResult.RetestMdm = 1;
                    cylinderData.NEXTIMPDATE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the initial acet date.
        /// </summary>
        /// <value>The initial acet date.</value>
        public string InitialAcetDate
        {
            get { return cylinderData.INITIALACETDATE; }
            set
            {
                if (value == null || !value.Equals(cylinderData.INITIALACETDATE))
                {
                    cylinderData.INITIALACETDATE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the sale date.
        /// </summary>
        /// <value>The sale date.</value>
        public string SaleDate
        {
            get { return cylinderData.SALEDATE; }
            set
            {
                if (value == null || !value.Equals(cylinderData.SALEDATE))
                {
                    cylinderData.SALEDATE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the test interval.
        /// </summary>
        /// <value>The test interval.</value>
        public string TestInterval
        {
            get { return cylinderData.TESTINTERVAL; }
            set
            {
                if (value == null || !value.Equals(cylinderData.TESTINTERVAL))
                {
                    cylinderData.TESTINTERVAL = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the stamped for.
        /// </summary>
        /// <value>The stamped for.</value>
        public string StampedFor
        {
            get { return cylinderData.STAMPEDFOR; }
            set
            {
                if (value == null || !value.Equals(cylinderData.STAMPEDFOR))
                {
                    cylinderData.STAMPEDFOR = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the text on cyl.
        /// </summary>
        /// <value>The text on cyl.</value>
        public string TextOnCyl
        {
            get { return cylinderData.TEXTONCYL; }
            set
            {
                if (value == null || !value.Equals(cylinderData.TEXTONCYL))
                {
                    cylinderData.TEXTONCYL = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the certif.
        /// </summary>
        /// <value>The type of the certif.</value>
        public string CertifType
        {
            get { return cylinderData.CERTIFTYPE; }
            set
            {
                if (value == null || !value.Equals(cylinderData.CERTIFTYPE))
                {
                    cylinderData.CERTIFTYPE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the certif number.
        /// </summary>
        /// <value>The certif number.</value>
        public string CertifNumber
        {
            get { return cylinderData.CERTIFNUMBER; }
            set
            {
                if (value == null || !value.Equals(cylinderData.CERTIFNUMBER))
                {
                    cylinderData.CERTIFNUMBER = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the test pressure.
        /// </summary>
        /// <value>The test pressure.</value>
        public decimal TestPressure
        {
            get { return cylinderData.TESTPRESSURE; }
            set
            {
                // Rule shared by the decimal setters: Equals compares numeric value, so 1.0 and
                // 1.00 are the same and do not raise PropertyChanged.
                if (!value.Equals(cylinderData.TESTPRESSURE))
                {
                    cylinderData.TESTPRESSURE = value;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the working pressure.
        /// </summary>
        /// <value>The working pressure.</value>
        public decimal WorkingPressure
        {
            get { return cylinderData.WORKINGPRESSURE; }
            set
            {
                if (!value.Equals(cylinderData.WORKINGPRESSURE))
                {
                    cylinderData.WORKINGPRESSURE = value;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the actual tare.
        /// </summary>
        /// <value>The actual tare.</value>
        public decimal ActualTare
        {
            get { return cylinderData.ACTUALTARE; }
            set
            {
                if (!value.Equals(cylinderData.ACTUALTARE))
                {
                    cylinderData.ACTUALTARE = value;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the original tare.
        /// </summary>
        /// <value>The original tare.</value>
        public decimal OriginalTare
        {
            get { return cylinderData.ORIGINALTARE; }
            set
            {
                if (!value.Equals(cylinderData.ORIGINALTARE))
                {
                    cylinderData.ORIGINALTARE = value;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the complete tare.
        /// </summary>
        /// <value>The complete tare.</value>
        public decimal CompleteTare
        {
            get { return cylinderData.COMPLETETARE; }
            set
            {
                if (!value.Equals(cylinderData.COMPLETETARE))
                {
                    cylinderData.COMPLETETARE = value;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the water capa th.
        /// </summary>
        /// <value>The water capa th.</value>
        public decimal WaterCapaTh
        {
            get { return cylinderData.WATERCAPATH; }
            set
            {
                if (!value.Equals(cylinderData.WATERCAPATH))
                {
                    cylinderData.WATERCAPATH = value;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the water capa.
        /// </summary>
        /// <value>The water capa.</value>
        public decimal WaterCapa
        {
            get { return cylinderData.WATERCAPA; }
            set
            {
                if (!value.Equals(cylinderData.WATERCAPA))
                {
                    cylinderData.WATERCAPA = value;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the water vol unit.
        /// </summary>
        /// <value>The water vol unit.</value>
        public string WaterVolUnit
        {
            get { return cylinderData.WATERVOLUNIT; }
            set
            {
                if (value == null || !value.Equals(cylinderData.WATERVOLUNIT))
                {
                    cylinderData.WATERVOLUNIT = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the weight.
        /// </summary>
        /// <value>The weight.</value>
        public decimal Weight
        {
            get { return cylinderData.WEIGHT; }
            set
            {
                if (!value.Equals(cylinderData.WEIGHT))
                {
                    cylinderData.WEIGHT = value;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the gewei.
        /// </summary>
        /// <value>The gewei.</value>
        public string Gewei
        {
            get { return cylinderData.GEWEI; }
            set
            {
                if (value == null || !value.Equals(cylinderData.GEWEI))
                {
                    cylinderData.GEWEI = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        /// <value>The height.</value>
        public string Height
        {
            get { return cylinderData.HEIGHT; }
            set
            {
                if (value == null || !value.Equals(cylinderData.HEIGHT))
                {
                    cylinderData.HEIGHT = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the diameter.
        /// </summary>
        /// <value>The diameter.</value>
        public decimal Diameter
        {
            get { return cylinderData.DIAMETER; }
            set
            {
                if (!value.Equals(cylinderData.DIAMETER))
                {
                    cylinderData.DIAMETER = value;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the thickness.
        /// </summary>
        /// <value>The thickness.</value>
        public decimal Thickness
        {
            get { return cylinderData.THICKNESS; }
            set
            {
                if (!value.Equals(cylinderData.THICKNESS))
                {
                    cylinderData.THICKNESS = value;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the cylmat.
        /// </summary>
        /// <value>The cylmat.</value>
        public string Cylmat
        {
            get { return cylinderData.CYLMAT; }
            set
            {
                if (value == null || !value.Equals(cylinderData.CYLMAT))
                {
                    cylinderData.CYLMAT = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the base plate.
        /// </summary>
        /// <value>The base plate.</value>
        public string BasePlate
        {
            get { return cylinderData.BASEPLATE; }
            set
            {
                if (value == null || !value.Equals(cylinderData.BASEPLATE))
                {
                    cylinderData.BASEPLATE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the ogives.
        /// </summary>
        /// <value>The ogives.</value>
        public string Ogives
        {
            get { return cylinderData.OGIVES; }
            set
            {
                if (value == null || !value.Equals(cylinderData.OGIVES))
                {
                    cylinderData.OGIVES = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the colorette.
        /// </summary>
        /// <value>The colorette.</value>
        public string Colorette
        {
            get { return cylinderData.COLERETTE; }
            set
            {
                if (value == null || !value.Equals(cylinderData.COLERETTE))
                {
                    cylinderData.COLERETTE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the regulation.
        /// </summary>
        /// <value>The regulation.</value>
        public string Regulation
        {
            get { return cylinderData.REGULATION; }
            set
            {
                if (value == null || !value.Equals(cylinderData.REGULATION))
                {
                    cylinderData.REGULATION = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the frame supplier.
        /// </summary>
        /// <value>The frame supplier.</value>
        public string FrameSupplier
        {
            get { return cylinderData.FRAMESUPPLIER; }
            set
            {
                if (value == null || !value.Equals(cylinderData.FRAMESUPPLIER))
                {
                    cylinderData.FRAMESUPPLIER = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the manuf batch.
        /// </summary>
        /// <value>The manuf batch.</value>
        public string ManufBatch
        {
            get { return cylinderData.MANUFBATCH; }
            set
            {
                if (value == null || !value.Equals(cylinderData.MANUFBATCH))
                {
                    cylinderData.MANUFBATCH = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the porous mass.
        /// </summary>
        /// <value>The porous mass.</value>
        public string PorousMassa
        {
            get { return cylinderData.POROUSMASSA; }
            set
            {
                if (value == null || !value.Equals(cylinderData.POROUSMASSA))
                {
                    cylinderData.POROUSMASSA = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the test location id.
        /// </summary>
        /// <value>The test location id.</value>
        public string TestLocationId
        {
            get { return cylinderData.TESTLOCATIONID; }
            set
            {
                if (value == null || !value.Equals(cylinderData.TESTLOCATIONID))
                {
                    cylinderData.TESTLOCATIONID = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the prctr.
        /// </summary>
        /// <value>The prctr.</value>
        public string Prctr
        {
            get { return cylinderData.PRCTR; }
            set
            {
                if (value == null || !value.Equals(cylinderData.PRCTR))
                {
                    cylinderData.PRCTR = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the valve ser number.
        /// </summary>
        /// <value>The valve ser number.</value>
        public string ValveSerNumber
        {
            get { return cylinderData.VALVESERNUMBER; }
            set
            {
                if (value == null || !value.Equals(cylinderData.VALVESERNUMBER))
                {
                    cylinderData.VALVESERNUMBER = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Gets or sets the toxic.
        /// </summary>
        /// <value>The toxic.</value>
        public string Toxic
        {
            get { return cylinderData.TOXIC; }
            set
            {
                if (value == null || !value.Equals(cylinderData.TOXIC))
                {
                    cylinderData.TOXIC = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }
        #endregion Properties

        /// <summary>
        /// Gets or sets the bundle.
        /// </summary>
        /// <value>The bundle.</value>
        public Bundle Bundle
        {
            get { return bundle; }
            set
            {
                // Setting Bundle keeps BundleBarcode in step and clears it for null. Setting
                // BundleBarcode directly does not change Bundle.
                bundle = value;
                if (bundle == null)
                {
                    BundleBarcode = string.Empty;
                }
                else
                {
                    BundleBarcode = bundle.Barcode;
                }
            }
        }

        /// <summary>
        /// Gets or sets the pallet.
        /// </summary>
        /// <value>The pallet.</value>
        public Pallet Pallet
        {
            get { return pallet; }
            set
            {
                // Setting Pallet keeps PalletBarcode in step and clears it for null. Setting
                // PalletBarcode directly does not change Pallet.
                pallet = value;
                if (pallet == null)
                {
                    PalletBarcode = string.Empty;
                }
                else
                {
                    PalletBarcode = pallet.Barcode;
                }
            }
        }

        /// <summary>
        /// Gets or sets the pallet barcode.
        /// </summary>
        /// <value>The pallet barcode.</value>
        public string PalletBarcode
        {
            get { return palletBarcode; }
            set
            {
                if (value == null || !value.Equals(palletBarcode))
                {
                    palletBarcode = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the bundle barcode.
        /// </summary>
        /// <value>The bundle barcode.</value>
        public string BundleBarcode
        {
            get { return bundleBarcode; }
            set
            {
                if (value == null || !value.Equals(bundleBarcode))
                {
                    bundleBarcode = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Returns flag if a Bundle is selected
        /// </summary>
        public bool IsBundle
        {
            get
            {
                // A Cylinder answers true only for IsCylinder, whatever its pallet or bundle.
                return false;
            }
        }

        /// <summary>
        /// Returns flag if a Cylinder is selected
        /// </summary>
        public bool IsCylinder
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns flag if a IceBin is selected
        /// </summary>
        public bool IsIceBin
        {
            get
            {
                return false;
            }
        }

        #region IUndoable Members

        /// <summary>
        /// Clone all undo data
        /// </summary>
        public override void CloneUndoData()
        {
            base.CloneUndoData();

            // A null value is not snapshotted, so an earlier undo value stays in place. The bundle
            // and its barcode are not part of the undo data.
            if (palletBarcode != null)
            {
                undoPalletBarcode = palletBarcode;
            }

            if (this.Pallet != null)
            {
                undoPallet = this.Pallet;
            }
        }

        /// <summary>
        /// Delete all undo data
        /// </summary>
        public override void DeleteUndoData()
        {
            base.DeleteUndoData();

            // These are reset rather than left in place, so a PerformUndo without a new snapshot
            // clears the pallet and its barcode.
            undoPalletBarcode = string.Empty;
            undoPallet = null;
        }


        /// <summary>
        /// Perform all undo
        /// </summary>
        public override void PerformUndo()
        {
            base.PerformUndo();

            // Pallet data is restored only while offline. Online, the pallet and its barcode stay
            // as they are after the base undo.
            if (!BabelSession.Instance.BabelIsOnline)
            {
                // The Pallet assignment that follows rewrites PalletBarcode from the restored
                // pallet, or to empty if that pallet is null. The barcode therefore ends up
                // matching undoPallet rather than this saved value.
                palletBarcode = undoPalletBarcode;
                this.Pallet = undoPallet;
            }
        }

        #endregion

        #region Fields

        private ZMCT_CYLINDDATA cylinderData;
        private Pallet pallet;
        private Bundle bundle;
        private string palletBarcode = string.Empty;
        private string bundleBarcode = string.Empty;
        /// <summary>
        /// This stays null until CloneUndoData sees a non-null barcode or DeleteUndoData runs.
        /// </summary>
        private string undoPalletBarcode;
        private Pallet undoPallet;
        #endregion Fields
    }
}
