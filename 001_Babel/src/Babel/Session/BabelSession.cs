/*
 * Holds the application's single session state and runs login, logoff and master-data loading
 * against the SAP web service. The static Instance is the only object; its private constructor
 * applies the current language connector once. Open either checks the user stored in the offline
 * ticket or calls the SAP login; on a fresh online login it then builds the user and fills
 * parameters, configuration lists and order reasons, all of which need the session id the login
 * stored. UpdateProducts takes the server time, reads products changed since the stored sync stamp
 * (or all of them) and saves them with the full/empty product mappings. The many scanned and
 * selected objects are plain shared slots read and overwritten through properties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

using Vallalor.Babel.BO;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Printing.ESign;
using Vallalor.Babel.Process;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Workflow.Operation.Exceptions;

using Vallalor.Utils.Logger;
using System.Collections;

namespace Vallalor.Babel.Session 
{
    public partial class BabelSession
    {
        #region MEMBER VARS

        private static readonly ILogger log = LogManager.GetLogger();

        /// <summary>
        /// The one session of the application
        /// </summary>
        public static readonly BabelSession Instance = new BabelSession();

        private static event System.EventHandler StepExecuted;

        /// <summary>
        /// Difference between timestamp (receive from SAP) and actual date
        /// </summary>
        private const int timestamp2actualDateDifference = 2;

        /// <summary>
        /// Action codes are two-character strings with leading zeros, so any comparison with them
        /// has to use the same text form rather than a number.
        /// </summary>
        private const string actionPickDelivery = "01"; //Belegnummer abholen
        private const string actionLoad = "03";         //Stellplatz/Behälter einlagern
        private const string actionCreate = "04";       //Behälterobjekt anlegen
        private const string actionUpdate = "05";       //Behälterobjekt Aktualisieren
        private const string actionDelete = "06";       //Behälterobjekt löschen
        private const string actionUnpick = "07";       //Belegnummer zurückmelden
        private const string actionPickShipment = "08"; //Shipment auswählen
        private const string actionPickOnlineP2P = "09"; //Online P2P processing
        private const string actionPickOnline = "10"; //Online all other processing

        private const string babelUser = "01";
        private Vallalor.Babel.Resources.BabelResourceManager manager = Vallalor.Babel.Resources.BabelResourceManager.Instance;
        private ApplConfig config = new ApplConfig();
        private bool online = true; //When WAS connection fails, this will be set to false

        /// <summary>
        /// Set by Open, either from the login answer on a fresh online login or from the offline
        /// ticket when offline. ProductMapper and the Init methods read it, so they fail until Open
        /// has set it.
        /// </summary>
        private User user;
        private ContainerType selectedContainerType = ContainerType.None;
        private string barcode = string.Empty;
        private TransactionCode transaction = new TransactionCode();
        private ReturnParam returnParam;
        /// <summary>
        /// An empty string means no SAP session. Open fills it from the login call, Close sends a
        /// logoff only when it is non-empty and then clears it, and every service call here passes
        /// it along.
        /// </summary>
        private string sessionId = string.Empty;
        /// <summary>
        /// Client for every SAP call in this file; InitSapWas is called on it before the login,
        /// logoff, configuration and product reads.
        /// </summary>
        private RfcService sapwas = new RfcService();
        private SapWasOriginSOAP.RfcService sapwasSoap = new SapWasOriginSOAP.RfcService();

        private List<Product> products = new List<Product>();
        private List<ManufacturingCode> manufacturerCodes = new List<ManufacturingCode>();
        private List<CompanyIdentification> companyIdentifications = new List<CompanyIdentification>();
        private List<MdmScreenConfig> mdmScreenConfigs = new List<MdmScreenConfig>();
        private List<TextOnCyl> textOnCyls = new List<TextOnCyl>();
        /// <summary>
        /// Filling and rededication gas codes come from two separate arrays of the same
        /// configuration call; InitConfig clears and refills each one.
        /// </summary>
        private List<GasCode> gasCodesFilling = new List<GasCode>();
        private List<GasCode> gasCodesRededication = new List<GasCode>();
        private List<Plant> plantList = new List<Plant>();
        /// <summary>
        /// Created once with the session and never replaced here, because its property has only a
        /// getter. Open writes the logged-in user into it and reads user and plant back from it
        /// when offline; UploadStepCount counts its contents.
        /// </summary>
        private OfflineTicket scannedOfflineTicket = new OfflineTicket();
        private IDeliverable scannedDeliverable;
        private List<OrderReason> orderReasons = new List<OrderReason>();
        private string lastEndMileAge = string.Empty;
        private Delivery deliveryToProcess;
        private Plant plant;
        private List<SearchResult> searchResults;
        private SearchCriterium searchCriterium;
        private IUntracked scannedUntracked;
        private IContainer scannedContainer;
        private Cylinder scannedCylinder;
        private Bundle scannedBundle;
        private IceBin scannedIceBin;
        private GenericContainer scannedGenericContainer;
        private Pallet scannedPallet;
        private IContainer templateContainer;
        private IContainer scannedTemporaryContainer;
        private Delivery selectedDelivery;
        private Delivery delivery4Printing;
        private Delivery selectedClaim;
        private Product selectedProduct;
        /// <summary>
        /// The current Palletisation: either an empty or the current allocated
        /// </summary>
        private Palletisation palletisation;
        private string foundCustomerNumber = string.Empty;
        private Bundle bundleArrangement;
        private string targetUrl;
        private List<ContainerListPosition> containerList = new List<ContainerListPosition>();

        private string actualBookingDate = string.Empty;
        private string actualFillingStation = string.Empty;
        private string actualFillingProduct = string.Empty;

        private Analysing analysing;

        private Testing testing;

        private ContainerServices containerServices;

        private SortingArea sortingArea;

        private FillBatch fillBatch;

        private Stock stock = new Stock(true);

        private IESign eSign;

        private string batchNumber;

        //SD-013937 Forbid automatically removing a cylinder from a Loading basket because of a failure scan.
        private Cylinder existingManufDataCylinder;

        /// <summary>
        /// Both extra-service lists are created once and exposed through getter-only properties, so
        /// callers change their contents instead of replacing them.
        /// </summary>
        private List<AvailableExtraService> offlineExtraServices = new List<AvailableExtraService>();
        private List<AvailableExtraService> onlineExtraServices = new List<AvailableExtraService>();

        private string processName;

        //SD-014050 define a field to handle process mode from 2 ,3 or 4 Pallets query dialog.
        private PalletDialogResult palletProcessingMode;

        /// <summary>
        /// InitParams sets TemporaryBarcodePrefix and AddEanPrefix through the BarcodeFormatter
        /// name after each parameter load.
        /// </summary>
        private BarcodeFormatter barcodeFormatter = new BarcodeFormatter();

        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Private, so Instance is the only session. It runs when the static Instance field is
        /// initialised and calls LanguageChanged with the connector that is active at that moment.
        /// </summary>
        private BabelSession()
        {
            LanguageChanged(Languages.Instance.ActualConnector);
        }
        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// The scanned-object slots are independent of one another: setting one does not clear the
        /// others, so a caller that switches to another kind of scanned object must reset the slots
        /// it no longer wants.
        /// </summary>
        public Cylinder ScannedCylinder
        {
            set { this.scannedCylinder = value; }
            get { return this.scannedCylinder; }
        }

        public IceBin ScannedIceBin
        {
            set { this.scannedIceBin = value; }
            get { return this.scannedIceBin; }
        }

        public Bundle ScannedBundle
        {
            set { this.scannedBundle = value; }
            get { return this.scannedBundle; }
        }

        public GenericContainer ScannedGenericContainer
        {
            set { this.scannedGenericContainer = value; }
            get { return this.scannedGenericContainer; }
        }

        public IContainer ScannedContainer
        {
            set { this.scannedContainer = value; }
            get { return this.scannedContainer; }
        }

        public Pallet ScannedPallet
        {
            set { this.scannedPallet = value; }
            get { return this.scannedPallet; }
        }

        public IContainer ScannedTemporaryContainer
        {
            get
            {
                return scannedTemporaryContainer;
            }
            set
            {
                scannedTemporaryContainer = value;
            }
        }

        /// <summary>
        /// Starts as an empty string, not null, while BatchNumber below starts as null until
        /// assigned.
        /// </summary>
        public string Barcode
        {
            get { return this.barcode; }
            set { this.barcode = value; }
        }

        public string BatchNumber
        {
            get { return this.batchNumber; }
            set { this.batchNumber = value; }
        }

        /// <summary>
        /// Setting this to false makes Open check only the offline ticket's user and makes Close
        /// skip the SAP logoff.
        /// </summary>
        public bool BabelIsOnline
        {
            get { return online; }
            set { this.online = value; }
        }
        /// <summary>
        /// Stores the extra services available in case of offline mode.
        /// </summary>
        public List<AvailableExtraService> OfflineExtraServices
        {
            get { return this.offlineExtraServices; }
        }
        /// <summary>
        /// Stores the extra services available in case of online mode.
        /// </summary>
        public List<AvailableExtraService> OnlineExtraServices
        {
            get { return this.onlineExtraServices; }
        }

        public ContainerType SelectedContainerType
        {
            set { this.selectedContainerType = value; }
            get { return this.selectedContainerType; }
        }

        /// <summary>
        /// Starts as a new TransactionCode, so it is not null unless a caller assigns null.
        /// </summary>
        public TransactionCode Transaction
        {
            set { this.transaction = value; }
            get { return this.transaction; }
        }

        /// <summary>
        /// Open also assigns the backing field directly when offline; InitParams, InitConfig,
        /// UpdateProducts and ProductMapper all read through this user.
        /// </summary>
        public User User
        {
            set { this.user = value; }
            get { return this.user; }
        }

        public string SessionId
        {
            set { this.sessionId = value; }
            get { return this.sessionId; }
        }

        public IUntracked ScannedUntracked
        {
            set { scannedUntracked = value; }
            get { return scannedUntracked; }
        }

        /// <summary>
        /// The getter-only lists here (companies, texts, order reasons, both gas-code lists) keep
        /// one list object for the whole session. InitConfig and InitOrderReasons clear and refill
        /// that object, so a reference taken earlier sees the new contents.
        /// </summary>
        public List<CompanyIdentification> Companies
        {
            get { return this.companyIdentifications; }
        }

        public List<TextOnCyl> TextOnCyls
        {
            get { return this.textOnCyls; }
        }

        public List<OrderReason> OrderReasons
        {
            get { return this.orderReasons; }
        }

        public List<GasCode> GasCodesFilling
        {
            get { return gasCodesFilling; }
        }

        public List<GasCode> GasCodesRededication
        {
            get { return gasCodesRededication; }
        }

        /// <summary>
        /// Unlike the getter-only lists above, the plant list can be replaced as a whole through
        /// the setter.
        /// </summary>
        public List<Plant> PlantList
        {
            set { this.plantList = value; }
            get { return this.plantList; }
        }

        /// <summary>
        /// Getter only: callers can change the ticket's contents but cannot swap in another ticket
        /// object.
        /// </summary>
        public OfflineTicket ScannedOfflineTicket
        {
            get { return this.scannedOfflineTicket; }
        }

        public IDeliverable ScannedDeliverable
        {
            get { return this.scannedDeliverable; }
            set { this.scannedDeliverable = value; }
        }

        public Delivery DeliveryToProcess
        {
            get { return this.deliveryToProcess; }
            set { this.deliveryToProcess = value; }
        }

        public Plant Plant
        {
            get { return this.plant; }
            set { this.plant = value; }
        }

        public List<SearchResult> SearchResults
        {
            get { return this.searchResults; }
            set { this.searchResults = value; }
        }

        public SearchCriterium SearchCriterium
        {
            get { return this.searchCriterium; }
        }

        public Delivery SelectedDelivery
        {
            get { return this.selectedDelivery; }
            set { this.selectedDelivery = value; }
        }

        public Delivery Delivery4Printing
        {
            get { return delivery4Printing; }
            set { this.delivery4Printing = value; }
        }

        public Delivery SelectedClaim
        {
            get { return this.selectedClaim; }
            set { this.selectedClaim = value; }
        }

        public Product SelectedProduct
        {
            get { return selectedProduct; }
            set { selectedProduct = value; }
        }

        public Palletisation Palletisation
        {
            get { return palletisation; }
            set { palletisation = value; }
        }

        public Bundle BundleArrangement
        {
            get { return bundleArrangement; }
            set { bundleArrangement = value; }
        }

        /// <summary>
        /// Reads through the current user, so reading it before Open has set a user throws a
        /// NullReferenceException. UpdateProducts hands the user a new or refreshed mapper after
        /// each sync.
        /// </summary>
        public ProductMapper ProductMapper
        {
            get { return user.ProductMapper; }
        }

        /// <summary>
        /// Counts one step for the ticket's shipment plus one for each delivery of that shipment,
        /// then one for each delivery of the ticket plus one for each of its claims. Example: a
        /// shipment with 2 deliveries, and 3 ticket deliveries holding 0, 1 and 2 claims, give 1+2
        /// plus (1+0)+(1+1)+(1+2) = 9. A ticket with no shipment and no deliveries gives 0.
        /// </summary>
        public int UploadStepCount
        {
            get
            {
                int steps = 0;
                if (scannedOfflineTicket.Shipment != null)
                {
                    steps = 1;
                    steps += scannedOfflineTicket.Shipment.Deliveries.Count;
                }
                // Deliveries inside the shipment count only as single steps above, while the
                // ticket's own deliveries also add their claims.
                foreach (Delivery del in scannedOfflineTicket.Deliveries)
                {
                    steps += 1;
                    steps += del.Claims.Count;
                }
                return steps;
            }
        }
        /// <summary>
        /// The processing selection chosen by the user if more than one labels on the same pallet
        /// </summary>
        public PalletDialogResult PalletProcessingMode
        {
            get { return palletProcessingMode; }
            set { palletProcessingMode = value; }
        }

        public BarcodeFormatter BarcodeFormatter
        {
            get
            {
                return barcodeFormatter;
            }
        }

        /// <summary>
        /// FillBatch, Analysing, Testing, ContainerServices and SortingArea have no default object;
        /// each stays null until a caller assigns it.
        /// </summary>
        public FillBatch FillBatch
        {
            get
            {
                return fillBatch;
            }
            set
            {
                this.fillBatch = value;
            }
        }

        public Analysing Analysing
        {
            get
            {
                return analysing;
            }
            set
            {
                analysing = value;
            }
        }

        public Testing Testing
        {
            get
            {
                return testing;
            }
            set
            {
                testing = value;
            }
        }

        public ContainerServices ContainerServices
        {
            get
            {
                return containerServices;
            }
            set
            {
                containerServices = value;
            }
        }

        public SortingArea SortingArea
        {
            get
            {
                return sortingArea;
            }
            set
            {
                sortingArea = value;
            }
        }

        //SD-013740: To know for the packaging mode where the process was started from 
        public string ProcessName
        {
            get
            {
                return processName;
            }
            set
            {
                processName = value;
            }
        }
        //SD-013937 Forbid automatically removing a cylinder from a Loading basket because of a failure scan.
        public Cylinder ExistingManufDataCylinder
        {
            get
            {
                return existingManufDataCylinder;
            }
            set
            {
                existingManufDataCylinder = value;
            }
        }
        #endregion

        #region GETTERS
        /// <summary>
        /// Getter only; the Stock object is built once together with the session.
        /// </summary>
        public Stock CurrentStock
        {
            get
            {
                return stock;
            }
        }

        public IESign ESign
        {
            set { this.eSign = value; }
            get { return this.eSign; }
        }

        /// <summary>
        /// The found customer number; it is reset after being read.
        /// </summary>
        public string FoundCustomerNumber
        {
            // Reading hands back the stored number and leaves an empty string behind, so only the
            // first read after a set sees the value. Example: after setting "1234" the first read
            // returns "1234" and the next returns "". Any read, a log statement included, consumes
            // it.
            get
            {
                string number = foundCustomerNumber;
                foundCustomerNumber = string.Empty;
                return number;
            }
            set { foundCustomerNumber = value; }
        }

        public List<ContainerListPosition> ContainerList
        {
            get { return containerList; }
            set { containerList = value; }
        }

        /// <summary>
        /// The booking date, filling station and filling product start as empty strings and are
        /// plain settable slots.
        /// </summary>
        public string ActualBookingDate
        {
            get { return actualBookingDate; }
            set { actualBookingDate = value; }
        }

        public string ActualFillingStation
        {
            get { return actualFillingStation; }
            set { actualFillingStation = value; }
        }

        public string ActualFillingProduct
        {
            get { return actualFillingProduct; }
            set { actualFillingProduct = value; }
        }

        public IContainer TemplateContainer
        {
            get { return templateContainer; }
            set { templateContainer = value; }
        }
        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Logs the user in. Online a SAP session is opened and the user, the parameters, the configuration,
        /// the order reasons, the plant and the filling station are read; offline the user of the offline ticket is checked.
        /// </summary>
        /// <param name="userId">The user</param>
        /// <param name="hashedPasswd">The password as Base64 of its MD5 hash</param>
        /// <param name="passwd">The password as entered</param>
        /// <param name="plantId">The plant; empty for the plant of the user</param>
        /// <param name="force">"X" ends the session the user still runs</param>
        /// <param name="fromOffline">True when the user of the offline ticket logs in again to upload it</param>
        /// <returns>False when user or password are refused.</returns>
        public bool Open(string userId, string hashedPasswd, string passwd, string plantId, string force, bool fromOffline)
        {
            // Offline login never contacts SAP. It accepts only the user stored in the offline
            // ticket and compares the password as typed, which the ticket holds because an online
            // login copies passwd onto the user before storing that user in the ticket.
            if (!BabelIsOnline)
            {
                User offlineUser = scannedOfflineTicket.User;
                // string.Equals compares ordinally and case-sensitively; a ticket without a user
                // refuses every offline login.
                if (offlineUser == null || !offlineUser.UserId.Equals(userId) || !offlineUser.Password.Equals(passwd))
                {
                    log.InfoFormat("Offline login of user {0} refused", userId);
                    return false;
                }
                // Offline, the plant comes from the ticket instead of a GetPlant lookup, and
                // parameters and filling station are whatever the ticket's user already carries.
                this.user = offlineUser;
                this.plant = scannedOfflineTicket.Plant;
                return true;
            }

            // The arrays start empty and are passed by ref so the login call can fill them;
            // message.Length is checked afterwards to detect a refused login.
            ZMCT_USER[] zmctUsers = new ZMCT_USER[0];
            ZMCT_S_SOAP_USER_AUTH[] authorisation = new ZMCT_S_SOAP_USER_AUTH[0];
            BAPIRET2[] message = new BAPIRET2[0];

            this.InitSapWas();

            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_LOGIN (user {0})", userId);
                // The returned string becomes the session id used by every later SAP call. If the
                // call throws, the assignment never runs and the previous id is kept.
                this.sessionId = this.sapwas.Z_MCT_SOAP_LOGIN(
                    force,
                    hashedPasswd,
                    plantId,
                    userId,
                    ref authorisation,
                    ref message,
                    ref zmctUsers);
                log.Debug("End:   Z_MCT_SOAP_LOGIN");
            }
            catch (Exception ex)
            {
                // Every failure ends as a new WasConnectionErrorException. Other exceptions are
                // logged and shown first; one that already is a connection error is replaced
                // without a second dialog.
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_LOGIN", ex);
                    BabelDialog.Show(ex.Message);
                }
                throw (new WasConnectionErrorException());
            }
            // Any returned message counts as a refused login, judged only by its first entry: a
            // running-session error is thrown as UserAlreadyRunsASession with the server text,
            // while anything else is shown to the user and gives false.
            if (message.Length > 0)
            {
                ReturnParam loginReturn = new ReturnParam(message[0]);
                if (loginReturn.HasError(ErrorType.UserAlreadyRunsASession, ReturnParam.MessageWAS))
                    throw (new UserAlreadyRunsASession(loginReturn.Message));

                BabelDialog.Show(StringUtil.FormatMessages(message));
                return false;
            }

            // The user of the offline ticket keeps the parameters and products stored with the ticket
            if (!fromOffline)
            {
                // The user is built from the first row of the login answer. The typed password is
                // kept on it for a later offline login check. InitParams and InitConfig, called
                // next, write into this new user, so they must stay after this assignment.
                this.User = new User(zmctUsers[0], authorisation);
                this.User.Password = passwd;

                InitParams();
                InitConfig();
                InitOrderReasons();
            }

            // An empty plantId falls back to the user's own plant code. With fromOffline the
            // existing user is kept and only its plant is looked up again.
            this.plant = GetPlant(plantId.Equals(string.Empty) ? this.User.Werks : plantId);
            // A plant that cannot be resolved aborts the login with InvalidUserPlantException
            // instead of returning false.
            if (this.plant == null)
                throw (new InvalidUserPlantException());
            this.User.Plant = this.plant;

            if (!fromOffline)
            {
                // The filling station is looked up only when the user has a code configured; with
                // an empty code FillingStation stays as the User object has it.
                if (!this.User.FillStation.Equals(string.Empty))
                    this.User.FillingStation = GetFillingStation(this.User.FillStation, true, true);

                // stored with the offline ticket
                scannedOfflineTicket.User = this.User;
            }
            return true;
        }

        /// <summary>
        /// Logs the user off: closes the SAP session with its locks.
        /// </summary>
        public void Close()
        {
            // The logoff is sent only while online and with a session id. Exceptions are logged
            // and shown but not rethrown, so a failed logoff never keeps the local session id from
            // being cleared below.
            if (BabelIsOnline && !sessionId.Equals(string.Empty))
            {
                BAPIRET2[] message = new BAPIRET2[0];

                this.InitSapWas();
                try
                {
                    log.Debug("Start: Z_MCT_SOAP_LOGOFF");
                    this.sapwas.Z_MCT_SOAP_LOGOFF(this.sessionId, ref message);
                    log.Debug("End:   Z_MCT_SOAP_LOGOFF");
                }
                catch (Exception ex)
                {
                    if (!(ex is WasConnectionErrorException))
                    {
                        log.Error("Exception: Z_MCT_SOAP_LOGOFF", ex);
                        BabelDialog.Show(ex.Message);
                    }
                }
                // Messages from the logoff are only logged as errors; they do not change what
                // Close does.
                foreach (BAPIRET2 bapiret in message)
                {
                    log.ErrorFormat("Z_MCT_SOAP_LOGOFF error message: {0}", bapiret.MESSAGE);
                }
            }
            // Cleared in every case, offline included, so a second Close sends no logoff.
            this.sessionId = string.Empty;
        }

        /// <summary>
        /// Initializes the parameters starting with the "01"/client.
        /// </summary>
        protected void InitParams()
        {
            ZMCT_S_PARAMETER_CLIENT[] parameterClient = new ZMCT_S_PARAMETER_CLIENT[0];
            ZMCT_S_PARAM_IDENTIFICATION[] parameterIdentification = new ZMCT_S_PARAM_IDENTIFICATION[0];
            BAPIRET2[] message = new BAPIRET2[0];

            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_PARAMETERS");
                sapwas.Z_MCT_SOAP_GET_PARAMETERS(
                        this.sessionId,
                        ref parameterClient,
                        ref parameterIdentification,
                        ref message);
                log.Debug("End:   Z_MCT_SOAP_GET_PARAMETERS");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_PARAMETERS", ex);
                    BabelDialog.Show(ex.Message);
                }
                throw (new WasConnectionErrorException());
            }
            // The server messages are shown first; HandleBrokenSession then decides from the first
            // message whether to go on. When it returns false, no parameters from this call reach
            // the user and the barcode settings below are not touched.
            if (message.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(message));
                if (!HandleBrokenSession(new ReturnParam(message[0])))
                    return;
            }

            Parameter parameter;
            // Each client row is wrapped in a Parameter and handed to the user through
            // AddParameter.
            foreach (ZMCT_S_PARAMETER_CLIENT z_parameter in parameterClient)
            {
                parameter = new Parameter(z_parameter);
                this.User.AddParameter(parameter);
            }
            
            //Check barcode parameters
            BarcodeFormatter.TemporaryBarcodePrefix = User.GetParameterValue("TEMP_BC_PREFIX");
            // Together with the line above, this reads the parameters just added, so both must
            // stay after the loop: TEMP_BC_PREFIX supplies the prefix value and EAN_ADD_PREFIX is
            // read as an on/off flag.
            BarcodeFormatter.AddEanPrefix = User.ParameterActive("EAN_ADD_PREFIX");
        }

        protected void InitConfig()
        {
            ZMCT_LIST_CONFIG[] productListConfig = new ZMCT_LIST_CONFIG[0];
            ZMCT_S_COMP_IDENTIFICATION[] zWasCompanyIdentification = new ZMCT_S_COMP_IDENTIFICATION[0];
            ZMCT_MANUFACODE[] zWasManufacturingCode = new ZMCT_MANUFACODE[0];
            ZMCT_S_MDM_SCREENCONFIG[] zWasMdmScreenConfigs = new ZMCT_S_MDM_SCREENCONFIG[0];
            ZMCT_S_TEXTONCYL[] zWasTextsOnCyl = new ZMCT_S_TEXTONCYL[0];
            ZMCT_GASCODE[] gasCodesFill = new ZMCT_GASCODE[0];
            ZMCT_GASCODE[] gasCodesRed = new ZMCT_GASCODE[0];
            ZMCT_AUTOSERVICE[] autoService = new ZMCT_AUTOSERVICE[0];

            BAPIRET2[] message = new BAPIRET2[0];

            this.InitSapWas();

            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_CONFIG");
                // Arguments follow the service's parameter order, which differs from the order in
                // which the arrays are declared above; swapping two ref arrays of the same type
                // would silently mix the filling and rededication gas codes.
                this.sapwas.Z_MCT_SOAP_GET_CONFIG(
                    this.sessionId,
                    ref autoService,
                    ref zWasCompanyIdentification, 
                    ref gasCodesFill, 
                    ref gasCodesRed, 
                    ref productListConfig, 
                    ref zWasManufacturingCode, 
                    ref zWasMdmScreenConfigs,
                    ref message,
                    ref zWasTextsOnCyl);
                log.Debug("End:   Z_MCT_SOAP_GET_CONFIG");

            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_CONFIG", ex);
                    BabelDialog.Show(ex.Message);
                }
                // Same pattern as the login: a failure is rethrown as a new
                // WasConnectionErrorException, and the cached lists keep their old contents
                // because the clearing below never runs.
                throw (new WasConnectionErrorException());
            }
            // Each cached list is cleared before it is refilled, so a reload replaces its contents
            // instead of appending to them.
            this.companyIdentifications.Clear();
            foreach (ZMCT_S_COMP_IDENTIFICATION compId in zWasCompanyIdentification)
                this.companyIdentifications.Add(new CompanyIdentification(compId));

            this.manufacturerCodes.Clear();
            foreach (ZMCT_MANUFACODE ManufCode in zWasManufacturingCode)
                this.manufacturerCodes.Add(new ManufacturingCode(ManufCode));

            this.mdmScreenConfigs.Clear();
            foreach (ZMCT_S_MDM_SCREENCONFIG z_MasterConfig in zWasMdmScreenConfigs)
                this.mdmScreenConfigs.Add(new MdmScreenConfig(z_MasterConfig));

            this.textOnCyls.Clear();
            foreach (ZMCT_S_TEXTONCYL z_textOnCyl in zWasTextsOnCyl)
                this.textOnCyls.Add(new TextOnCyl(z_textOnCyl));

            this.gasCodesFilling.Clear();
            foreach (ZMCT_GASCODE z_GasCode in gasCodesFill)
                this.gasCodesFilling.Add(new GasCode(z_GasCode));

            this.gasCodesRededication.Clear();
            foreach (ZMCT_GASCODE z_GasCode in gasCodesRed)
                this.gasCodesRededication.Add(new GasCode(z_GasCode));

            this.User.ProductListConfigs.Clear();
            foreach (ZMCT_LIST_CONFIG config in productListConfig)
            {
                // Each received row's COMPANYCODE is overwritten with the user's company code
                // before it is wrapped, so every ProductListConfig carries the logged-in company
                // whatever the server sent.
                config.COMPANYCODE = this.User.CompanyCode;
                this.User.ProductListConfigs.Add(new ProductListConfig(config));
            }

            //Load autoservices
            AutoServiceUtil.Instance.Init();
            // The shared auto-service helper is re-initialised before the received services are
            // added one by one.
            foreach (ZMCT_AUTOSERVICE service in autoService)
            {
                AutoServiceUtil.Instance.AddAutoService(new AutoService(service));
            }
        }

        protected void InitOrderReasons()
        {
            // The list is emptied before the call, so after an exception or a broken-session
            // return it stays empty.
            OrderReasons.Clear();

            ZMCT_S_ORDER_REASON[] orderReasonsT = new ZMCT_S_ORDER_REASON[0];
            BAPIRET2[] message = new BAPIRET2[0];

            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_ORDER_REASONS");
                this.sapwas.Z_MCT_SOAP_GET_ORDER_REASONS(
                    this.sessionId,
                    ref orderReasonsT,
                    ref message);
                log.Debug("End:   Z_MCT_SOAP_GET_ORDER_REASONS");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_ORDER_REASONS", ex);
                    BabelDialog.Show(ex.Message);
                }
                throw (new WasConnectionErrorException());
            }
            if (message.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(message));
                if (!HandleBrokenSession(new ReturnParam(message[0])))
                    return;
            }
            OrderReason orderReason;
            foreach (ZMCT_S_ORDER_REASON z_orderReason in orderReasonsT)
            {
                orderReason = new OrderReason(z_orderReason);
                OrderReasons.Add(orderReason);
            }
        }

        /// <summary>
        /// Reads an updated version of products from Was.
        /// </summary>
        /// <param name="reloadAll">False: just reads the updated. True: reads all products again.</param>
        /// <returns>True if sucessfully. False when wasconnection is interrupted.</returns>
        public bool UpdateProducts(bool reloadAll)
        {
            // The arrays start empty so the loops below run zero times for any table the products
            // call leaves unfilled.
            ZMCT_S_LANGUAGES[] languages = new ZMCT_S_LANGUAGES[0];
            ZMCT_S_PRODUCT[] products = new ZMCT_S_PRODUCT[0];
            ZMCT_S_PRODUCTDESCRIPTION[] productDescriptions = new ZMCT_S_PRODUCTDESCRIPTION[0];
            ZMCT_S_MATNR[] matnrs = new ZMCT_S_MATNR[0];
            ZMCT_S_MATNR_FULL_EMPTY[] matnrFullEmpties = new ZMCT_S_MATNR_FULL_EMPTY[0];
            BAPIRET2[] message = new BAPIRET2[0];
            // True only when no ProductMapper is stored for the company. In that case mappings are
            // collected in memory and the mapper is saved once, instead of each mapping row being
            // updated.
            bool initialRead = false;
            this.InitSapWas();
            
            try
            {
                string z_curDate;
                string date;
                // A failing timestamp call returns false right away; its own catch already shows
                // any error that is not a connection error, so the outer handler is skipped.
                try
                {
                    log.Info("Start: Z_MCT_SOAP_GET_TIMESTAMP");
                    date = this.sapwas.Z_MCT_SOAP_GET_TIMESTAMP(
                        this.sessionId,
                        ref message,
                        out z_curDate);
                    log.Debug("End:   Z_MCT_SOAP_GET_TIMESTAMP");
                }
                catch (Exception ex)
                {
                    if (!(ex is WasConnectionErrorException))
                    {
                        log.Error("Exception: Z_MCT_SOAP_GET_TIMESTAMP", ex);
                        BabelDialog.Show(ex.Message);
                    }
                    return false;
                }

                log.InfoFormat("SapWasDate: {0}", date);
                log.InfoFormat("SapWasTime: {0}", z_curDate);


                // The server's date and time strings are split by StringUtil and parsed. A
                // malformed value throws in Int32.Parse or in the DateTime constructor and is
                // caught by the outer handler, which shows it and returns false.
                DateTime actualDate = new DateTime(
                    Int32.Parse(StringUtil.GetYearFromSapWasDate(date)),
                    Int32.Parse(StringUtil.GetMonthFromSapWasDate(date)),
                    Int32.Parse(StringUtil.GetDayFromSapWasDate(date)),
                    Int32.Parse(StringUtil.GetHourFromSapWasTime(z_curDate)),
                    Int32.Parse(StringUtil.GetMinuteFromSapWasTime(z_curDate)),
                    Int32.Parse(StringUtil.GetSecondFromSapWasTime(z_curDate)));

                // Passes the server time to Util.Timer before anything is saved, so the sync stamp
                // set below uses server time, not device time.
                Util.Timer.SetTime(actualDate);

                // Reset so that messages from the timestamp call are not mistaken for messages of
                // the products call, whose count decides below whether the stamp is saved.
                message = new Vallalor.Babel.SapWas.BAPIRET2[0];
                string zDate = string.Empty;
                LastSyncTimeStamp timeStamp = PersistenceConnection.Instance.GetLastSyncTimeStamp(User.CompanyCode);
                if (timeStamp != null && !reloadAll)
                {
                    // The last sync is stored as DateTime ticks in a string. For an incremental
                    // read only its date is sent, as day, month and year with zero padding: day 7
                    // and month 11 give "0711" followed by the four-digit year. The time of day is
                    // dropped.
                    DateTime lastSync = new DateTime(long.Parse(timeStamp.TimeStamp));
                    int dd = lastSync.Day;
                    string day = StringUtil.FillLeadingZeros(dd.ToString(), 2);
                    int mm = lastSync.Month;
                    string month = StringUtil.FillLeadingZeros(mm.ToString(), 2);
                    int yyyy = lastSync.Year;
                    zDate = day + month + yyyy.ToString();
                }
                else if (reloadAll)
                {
                    // A forced full reload discards the stored stamp, so the block below treats it
                    // like a first sync and zDate stays empty.
                    timeStamp = null;
                }

                //If there is no sync yet; create a new instance for that
                if (timeStamp == null)
                {
                    // First or forced sync: a fresh stamp for the company is made, local products
                    // and product mappers are deleted, and product groups are read again. If
                    // GetProductGroups fails, the method returns false after the delete has
                    // already run.
                    timeStamp = new LastSyncTimeStamp();
                    timeStamp.BuKrs = User.CompanyCode;
                    log.Info("Start: Delete products and productmappers");
                    //Only delete db-tables when complete products-table comes from SAP
                    PersistenceConnection.Instance.DeleteProductInformation();
                    log.Debug("End: Delete products and productmappers");

                    if (!GetProductGroups())
                        return false;
                }
                // The stamp takes the server time read above; it is stored only at the end, and
                // only if the products call returned no messages.
                timeStamp.TimeStamp = actualDate.Ticks.ToString();

                try
                {
                    log.InfoFormat("Start: Z_MCT_SOAP_GET_PRODUCTS - Timestamp: {0}", zDate);
                    // Passes the company code, an empty second argument, the date filter and the
                    // session id. zDate is empty for a first or forced full read.
                    this.sapwas.Z_MCT_SOAP_GET_PRODUCTS(this.user.CompanyCode, string.Empty, zDate, this.sessionId,
                                                            ref matnrFullEmpties, ref languages, ref matnrs, ref products,
                                                            ref productDescriptions, ref message);
                    log.Debug("End: Z_MCT_SOAP_GET_PRODUCTS");

                    // Returned messages are only logged here; the products are still built and
                    // saved below.
                    if (message.Length > 0)
                    {
                        foreach (BAPIRET2 bapiret in message)
                        {
                            log.ErrorFormat("Z_MCT_SOAP_GET_PRODUCTS error message: {0}", bapiret.MESSAGE);
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (!(ex is WasConnectionErrorException))
                    {
                        log.Error("Exception: Z_MCT_SOAP_GET_PRODUCTS", ex);
                        BabelDialog.Show(ex.Message);
                    }
                    return false;
                }

                log.Info("Start: Init ProductMapper");
                //Init ProductMapper
                ProductMapper mapper = PersistenceConnection.Instance.GetProductMapper(User.CompanyCode);
                if (mapper == null)
                {
                    mapper = new ProductMapper(User.CompanyCode);
                    initialRead = true;
                    this.User.ProductMapper = mapper;
                }

                ProductMapping mapping;
                foreach (ZMCT_S_MATNR_FULL_EMPTY item in matnrFullEmpties)
                {
                    mapping = new ProductMapping(User.CompanyCode, item.MATNR_FULL, item.MATNR_EMPTY);
                    if (!initialRead)
                        PersistenceConnection.Instance.UpdateProductMapping(mapping);
                    mapper.ProductMappings.Add(mapping);
                }
                if (initialRead)
                    PersistenceConnection.Instance.UpdateProductMapper(mapper);

                // Called only after every received mapping has been added. The user then gets this
                // mapper, again in the initial-read case where it was already assigned above.
                mapper.RereadHashes();
                User.ProductMapper = mapper;
                log.Debug("End: Init ProductMapper");

                log.Info("Start: Init Products");
                // Products are keyed by product number. Hashtable.Add throws on a repeated number,
                // and the outer catch then shows the error and returns false before any product is
                // saved.
                Hashtable prods = new Hashtable(products.Length);
                foreach (ZMCT_S_PRODUCT prod in products)
                {
                    prods.Add(prod.PRODUCTNUMBER, new Product(prod));
                }
                // Each description is attached to the product with the same number; a description
                // whose product is not in this answer is dropped.
                foreach (ZMCT_S_PRODUCTDESCRIPTION desc in productDescriptions)
                {
                    if (prods.ContainsKey(desc.PRODUCTNUMBER))
                    {
                        ((Product)prods[desc.PRODUCTNUMBER]).ProductDescriptions.Add(new ProductDescription(desc));
                    }
                }
                log.Debug("End: Init Products");

                log.InfoFormat("Start: Save {0} Products", prods.Count.ToString());
                // Each received product is written with one UpdateProduct call; the order follows
                // the Hashtable and is not defined.
                foreach (Product prod in prods.Values)
                {
                    PersistenceConnection.Instance.UpdateProduct(prod);
                }
                // The stamp is stored only when the products call returned no messages, so after a
                // reported problem the next incremental read asks again from the previous date.
                if (message.Length == 0)
                    PersistenceConnection.Instance.UpdateLastSyncTimeStamp(timeStamp);
                log.Info("End: Save Products");
            }
            catch (Exception ex)
            {
                // Catches failures outside the two guarded service calls, such as date parsing,
                // persistence errors or a repeated product number, shows the message and returns
                // false.
                log.Error("Exception: UpdateProducts", ex);
                BabelDialog.Show(ex.Message);
                return false;
            }

            return true;
        }


        #endregion
    }
}
