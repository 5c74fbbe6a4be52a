/*
 * Holds the set of transactions one user may run. Authorisation rows are turned into Transactions
 * values by matching their USER_TRANSACTION string against the constants below. The results are
 * stored in a table keyed by that value, so each transaction appears at most once. Callers then
 * test membership with IsValidTransaction or read a snapshot through TransactionCodes. The user id
 * is only stored and returned and takes no part in these checks.
 */
using Vallalor.Babel.SapWas;
using System.Collections.Generic;
using System.Collections;

namespace Vallalor.Babel.Transaction
{
    public class UserTransactions
    {
        // SAP-Transactions
        private const string authMdm = "MDM";
        private const string authFilling = "FILLING";
        private const string authPalletising = "PALLETISING";
        private const string authPicking = "PICKING";
        private const string authLoading = "LOADING";
        private const string authOnlineDelivery = "ONLINEDELIVERY";
        private const string authOfflineDelivery = "OFFLINEDELIVERY";
        private const string authTollmanuf = "TOLLMANUF";
        private const string authInventory = "INVENTORY";
        private const string authSorting = "SORTING";
        private const string authTesting = "TESTING";
        private const string authAnalysis = "ANALYSIS";
        private const string authContainerService = "CONTAINERSERVICE";
        private const string authproductRededic = "PRODUCTREDEDIC";
        private const string authExitFlag = "EXITFLAG";
        private const string authExtraLoad = "EXTRALOAD";
        private const string authCrossborder = "CROSSBORDER";
        private const string authSortingArea = "SORTING_AREA";
        private const string authCostcenter = "COSTCENTER";
        private const string authRemoveOffline = "REMOVE_OFFLINE";
        private const string authCreateDelivery = "CREATE_DELIVERY";
        private const string authCalibration = "CALIBRATION";
        private const string authProductionOrder = "PRODUCTION_ORDER";
        private const string authReprintBatchLabel = "REPRINTLABELS";
        private const string authScrapGas = "SCRAPGAS";
        private const string authContainerList = "CONTAINERLIST";
        private const string authCreateDeliveryStock = "CREATE_STOCK_DEL";
        private const string authShipmentDeliveryOnline = "SHIPMENT_ONLINE";
        private const string authLoginToOtherPlant = "OTHER_PLANT";
        private const string authUnloading = "UNLOADING";
        private const string authFreeDelivery = "FREE_DELIVERY";
        private const string authAlertExpiredTestDate = "ALERT_TEST_DATE";
        private const string authGroupFilling = "GROUP_FILLING";
        private const string authClaimLabel = "CLAIMLABEL";
        private const string authReduceContent = "REDUCE_CONTENT";
        private const string authCompletePicking = "COMPLETE_PICKING";

        private string userId;

        /// <summary>
        /// Keys are Transactions values, and each value is the TransactionCode added for that key;
        /// only Add(TransactionCode) inserts entries, which is why TransactionCodes can cast every
        /// value back.
        /// </summary>
        private Hashtable codes = new Hashtable();

        /// <summary>
        /// Constructur 
        /// </summary>
        public UserTransactions()
        { }

        /// <summary>
        /// Constructur 
        /// </summary>
        public UserTransactions(string userId)
        {
            this.userId = userId;
        }

        /// <summary>
        /// Empties the granted transactions but keeps the user id, so the same object can be filled
        /// again through Add.
        /// </summary>
        public void RemoveAll()
        {
            codes.Clear();
        }


        /// <summary>
        /// Checks if <c>TransactionCode</c> is in list.
        /// </summary>
        /// <param name="code">The code to check.</param>
        /// <returns>
        /// True if code is in this transaction code.
        /// </returns>
        /// <seealso cref="TransactionCode"/>
        public bool IsValidTransaction(Transactions code)
        {
            // Membership depends on the enum value alone; the TransactionCode object stored for it
            // plays no part.
            if (codes.ContainsKey(code))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Adds the specified authorisations.
        /// </summary>
        /// <param name="authorisations">The authorisations.</param>
        public void Add(ZMCT_S_SOAP_USER_AUTH[] authorisations)
        {
            // Rows may come in any order and may repeat; each one goes through the single-code
            // Add, which drops duplicates.
            foreach (ZMCT_S_SOAP_USER_AUTH userAuth in authorisations)
            {
                // A string that matches none of the cases, such as a lower-case "filling", is
                // skipped silently and grants nothing.
                switch (userAuth.USER_TRANSACTION)
                {
                    case authMdm: Add(new TransactionCode(Transactions.MasterdataMaintenance)); break;
                    case authFilling: Add(new TransactionCode(Transactions.Filling)); break;
                    case authPalletising: Add(new TransactionCode(Transactions.Palletisation)); break;
                    case authPicking: Add(new TransactionCode(Transactions.Picking)); break;
                    case authLoading: Add(new TransactionCode(Transactions.LoadVehicle)); break;
                    case authOnlineDelivery: Add(new TransactionCode(Transactions.OnlineDelivery)); break;
                    case authOfflineDelivery: Add(new TransactionCode(Transactions.OfflineDelivery)); break;
                    case authTollmanuf: Add(new TransactionCode(Transactions.TollManufacturing)); break;
                    case authInventory: Add(new TransactionCode(Transactions.StockTaking)); break;
                    case authSorting: Add(new TransactionCode(Transactions.Sorting)); break;
                    case authTesting: Add(new TransactionCode(Transactions.Testing)); break;
                    case authAnalysis: Add(new TransactionCode(Transactions.Analysis)); break;
                    case authContainerService: Add(new TransactionCode(Transactions.ContainerServices)); break;
                    case authproductRededic: Add(new TransactionCode(Transactions.ProductRededication)); break;
                    case authExitFlag: Add(new TransactionCode(Transactions.ExitBabel)); break;
                    case authExtraLoad: Add(new TransactionCode(Transactions.ExtraLoad)); break;
                    case authCrossborder: Add(new TransactionCode(Transactions.CrossBorderMovement)); break;
                    case authSortingArea: Add(new TransactionCode(Transactions.SortingArea)); break;
                    case authCostcenter: Add(new TransactionCode(Transactions.OnlineDeliveryCostCenter)); break;
                    case authRemoveOffline: Add(new TransactionCode(Transactions.RemoveOfflineLock)); break;
                    case authCreateDelivery: Add(new TransactionCode(Transactions.OnlineDeliveryCreate)); break;
                    case authCalibration: Add(new TransactionCode(Transactions.Calibration)); break;
                    case authProductionOrder: Add(new TransactionCode(Transactions.OnlineDeliveryProductionOrder)); break;
                    case authReprintBatchLabel: Add(new TransactionCode(Transactions.ReprintBatchLabel)); break;
                    case authScrapGas: Add(new TransactionCode(Transactions.ScrapGas)); break;
                    case authContainerList: Add(new TransactionCode(Transactions.ContainerList)); break;
                    case authCreateDeliveryStock: Add(new TransactionCode(Transactions.OnlineDeliveryCreateStock)); break;
                    case authShipmentDeliveryOnline: Add(new TransactionCode(Transactions.ShipmentDeliveryOnline)); break;
                    case authLoginToOtherPlant: Add(new TransactionCode(Transactions.LoginToOtherPlant)); break;
                    case authUnloading: Add(new TransactionCode(Transactions.Unloading)); break;
                    case authFreeDelivery: Add(new TransactionCode(Transactions.OnlineDeliveryCreateFreeOfCharge)); break;
                    case authAlertExpiredTestDate: Add(new TransactionCode(Transactions.AlertExpiredTestDate)); break;
                    case authGroupFilling: Add(new TransactionCode(Transactions.GroupFilling)); break;
                    case authClaimLabel: Add(new TransactionCode(Transactions.ClaimLabel)); break;
                    case authReduceContent: Add(new TransactionCode(Transactions.ReduceContent)); break;
                    case authCompletePicking: Add(new TransactionCode(Transactions.CompletePicking)); break;
                }
            }
        }

        /// <summary>
        /// Adds the specified code.
        /// </summary>
        /// <param name="code">The code.</param>
        public void Add(TransactionCode code)
        {
            // For a duplicate transaction the first TransactionCode stays and the new one is
            // discarded, so adding the same value twice leaves one entry.
            if (!codes.ContainsKey(code.Transaction))
            {
                codes.Add(code.Transaction, code);
            }
        }

        /// <summary>
        /// Removes the specified code.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <seealso cref="TransactionCode"/>
        public void Remove(TransactionCode code)
        {
            // Removal goes by the code's transaction value, so any TransactionCode carrying that
            // value removes the entry; a value that is not present changes nothing.
            if (codes.ContainsKey(code.Transaction))
            {
                codes.Remove(code.Transaction);
            }
        }

        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        /// <value>The user id.</value>
        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        /// <summary>
        /// Gets the transaction codes.
        /// </summary>
        /// <value>The transaction codes.</value>
        public List<TransactionCode> TransactionCodes
        {
            get
            {
                // Builds a new list on every read, so changes to the list do not affect the table;
                // its order follows Hashtable enumeration, not the order in which codes were
                // added.
                List<TransactionCode> transactions = new List<TransactionCode>();

                foreach (object transaction in codes.Values)
                {
                    transactions.Add(transaction as TransactionCode);
                }
                return transactions;
            }
        }

    }
}
