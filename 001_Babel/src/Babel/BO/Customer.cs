/*
 * Wraps a ZMCT_S_CUSTOMERDATA record and exposes its block codes and customer number, with setters
 * limited to the same assembly. The three description properties turn the order, billing and
 * delivery block codes into localized text through BabelResourceManager, returning an empty string
 * for any code they do not know. BlockCheck uses those descriptions to show a dialog for each
 * order or delivery block that is set and then throws InvalidCustomerNumberException. Contacts and
 * offline containers are plain lists that start empty and are handed out by reference for callers
 * to fill.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.BO
{
    public class Customer
    {
        #region locals

        /// <summary>
        /// Backing record; every code property reads from and writes to its fields.
        /// </summary>
        private ZMCT_S_CUSTOMERDATA customer;
        /// <summary>
        /// Created empty here and never replaced, so every caller of Contacts shares this same
        /// list.
        /// </summary>
        private List<CustomerContact> contacts = new List<CustomerContact>();
        private List<OfflineContainer> offlineContainer = new List<OfflineContainer>();
        /// <summary>
        /// Shared resource lookup used to turn block codes into localized descriptions and dialog
        /// text.
        /// </summary>
        private BabelResourceManager manager = BabelResourceManager.Instance;

        //------------------------------------------------------------------------------------------------
        // SD Status information for Customer
        //------------------------------------------------------------------------------------------------
        //------------------------------------------------------------------------------------------------
        // Order block (AUFSD):
        // 
        //  "01" Overall Block
        //  "02" All Free of Charge
        //  "03" Only Cash Sale
        //  "DF" VKGRP_PA and PARVW = "KE" deviate from KNKK or LAND1
        //------------------------------------------------------------------------------------------------
        private const string AufSdOverallBlock = "01";
        /// <summary>
        /// Compared against AufSd in AufSdTypeDescription; any other value yields an empty
        /// description.
        /// </summary>
        private const string AufSdAllFreeOfCharge = "02";
        private const string AufSdOnlyCashSale = "03";
        private const string AufSdSalsaDefaultCust = "DF";

        //------------------------------------------------------------------------------------------------
        // Billing block at header level (FAKSD):
        // 
        // "01" Calculation run is missing				            Check
        // "02" Completed Confirmation is missing			        Check
        // "03" Prices are incomplete after pricing with PRO				Check
        // "04" Terms of payment have been changed			Check
        // "05" Terms of delivery have been changed		Check
        // "08" Credit memos are not billed 			Bill separately
        // "09" Debit memos are not billed				Bill separately
        //------------------------------------------------------------------------------------------------
        private const string FakSdCalculationMissing = "01";
        /// <summary>
        /// Compared against FakSd in FakSdDescription; "06" and "07" have no case there and give an
        /// empty description.
        /// </summary>
        private const string FakSdComplConfirmMissing = "02";
        private const string FakSdPricesIncomplete = "03";
        private const string FakSdCheckTermsOfPaymt = "04";
        private const string FakSdChecktermsOfDlv = "05";
        private const string FakSdCheckCreditMemo = "08";
        private const string FakSdCheckDebitMemo = "09";

        //------------------------------------------------------------------------------------------------
        // Delivery block at header level (LIFSD):
        // 
        // "01" Credit Limit             Do not deliver
        // "02" Political Reasons (Embargo)		Do not deliver
        // "03" Bottleneck Material			Do not deliver
        // "04" Export Papers Missing			Do not deliver
        // "05" Check Free of Chargs Delivery 	        Check first
        // "06" No Printing		Print immediately
        // "07" Change in Quantity	Print immediately
        // "08" Kanban Delivery	Print immediately
        // "09" JIT Delivery	Print immediately
        //------------------------------------------------------------------------------------------------
        private const string LifSdCreditLimit = "01";
        private const string LifSdPoliticalReasons = "02";
        private const string LifSdBottleneckMaterial = "03";
        private const string LifSdExportPapersMissing = "04";
        private const string LifSdCheckFreeOfChDlv = "05";
        private const string LifSdNoPrinting = "06";
        private const string LifSdChangeInQuantity = "07";
        private const string LifSdKanbanDelivery = "08";
        private const string LifSdJitDelivery = "09";
        /// <summary>
        /// These three codes lie outside the table above; "90" gets the same credit-limit text as
        /// "01", while "91" and "92" have texts of their own.
        /// </summary>
        private const string LifSdCreditLimit2 = "90";
        private const string LifSdOverallBlockPort = "91";
        private const string LifSdCustomerMasterAdj = "92";        
        #endregion

        /// <summary>
        /// Uses the given record as the backing store for all properties.
        /// </summary>
        public Customer(ZMCT_S_CUSTOMERDATA customer)
        {
            this.customer = customer;
        }

        /// <summary>
        /// Starts from a new record whose fields are whatever ZMCT_S_CUSTOMERDATA initializes them
        /// to.
        /// </summary>
        public Customer()
        {
            customer = new ZMCT_S_CUSTOMERDATA();
        }

        public string AufSd
        {
            get
            {
                return this.customer.AUFSD;
            }
            // Internal, so only code in this assembly can change a block code.
            internal set
            {
                this.customer.AUFSD = value;
            }
        }

        /// <summary>
        /// CasSd is exposed but neither described nor checked by BlockCheck.
        /// </summary>
        public string CasSd
        {
            get
            {
                return this.customer.CASSD;
            }
            internal set
            {
                this.customer.CASSD = value;
            }
        }
        public string FakSd
        {
            get
            {
                return this.customer.FAKSD;
            }
            internal set
            {
                this.customer.FAKSD = value;
            }
        }
        public string KunNr
        {
            get
            {
                return this.customer.KUNNR;
            }
            internal set
            {
                this.customer.KUNNR = value;
            }
        }
        public string LiefSd
        {
            get
            {
                return this.customer.LIFSD;
            }
            internal set
            {
                this.customer.LIFSD = value;
            }
        }
        /// <summary>
        /// Sperr is exposed but not used by any description or by BlockCheck.
        /// </summary>
        public string Sperr
        {
            get
            {
                return this.customer.SPERR;
            }
            internal set
            {
                this.customer.SPERR = value;
            }
        }

        /// <summary>
        /// Zugeordnete Kontakte.
        /// </summary>
        public List<CustomerContact> Contacts
        {
            // Returns the live list, so a contact added by one caller is visible to every holder
            // of this customer.
            get
            {
                return this.contacts;
            }
        }

        /// <summary>
        /// Assigned offline container.
        /// </summary>
        public List<OfflineContainer> OfflineContainer {
            // Same sharing as Contacts: the list is created once and returned by reference.
            get {
                return this.offlineContainer;
            }
        }

        //-------------------------------------------------------------
        // Order Block Description
        //-------------------------------------------------------------
        public string AufSdTypeDescription
        {
            get
            {
                // Starts empty so that an empty or unrecognized AufSd gives an empty description.
                string descr = string.Empty;
                // Switch on the raw code string; for example AufSd "03" looks up
                // CUST_BLOCK_AUFSD_ONLY_CASH_SALE.
                switch (this.AufSd)
                {
                    case AufSdOverallBlock:
                        descr = manager.GetString("CUST_BLOCK_AUFSD_OVERALL");
                        break;
                    case AufSdAllFreeOfCharge:
                        descr = manager.GetString("CUST_BLOCK_AUFSD_FREE_OF_CHARGE");
                        break;
                    case AufSdOnlyCashSale:
                        descr = manager.GetString("CUST_BLOCK_AUFSD_ONLY_CASH_SALE");
                        break;
                    case AufSdSalsaDefaultCust:
                        descr = manager.GetString("CUST_BLOCK_AUFSD_SALSA_DEFAULT");
                        break;
                    default:
                        break;
                }
                return descr;
            }
        }
        //-------------------------------------------------------------
        // Billing Block Description
        //-------------------------------------------------------------
        public string FakSdDescription
        {
            get
            {
                // Empty unless FakSd matches one of the seven billing block codes.
                string descr = string.Empty;
                switch (this.FakSd)
                {
                    case FakSdCalculationMissing:
                        descr = manager.GetString("CUST_BLOCK_FAKSD_CALC_MISSING");
                        break;
                    case FakSdComplConfirmMissing:
                        descr = manager.GetString("CUST_BLOCK_FAKSD_COMPL_CONFIRM_MISSING");
                        break;
                    case FakSdPricesIncomplete:
                        descr = manager.GetString("CUST_BLOCK_FAKSD_PRICES_INCOMPLETE");
                        break;
                    case FakSdCheckTermsOfPaymt:
                        descr = manager.GetString("CUST_BLOCK_FAKSD_CHECK_TERMS_PAY");
                        break;
                    case FakSdChecktermsOfDlv:
                        descr = manager.GetString("CUST_BLOCK_FAKSD_CHECK_TERMS_DLV");
                        break;
                    case FakSdCheckCreditMemo:
                        descr = manager.GetString("CUST_BLOCK_FAKSD_CREDIT_MEMO");
                        break;
                    case FakSdCheckDebitMemo:
                        descr = manager.GetString("CUST_BLOCK_FAKSD_DEBIT_MEMO");
                        break;
                    default:
                        break;
                }

                return descr;
            }
        }
        //-------------------------------------------------------------
        // Delivery Block Description
        //-------------------------------------------------------------
        public string LifSdDescription
        {
            get
            {
                // Empty unless LiefSd matches one of the known delivery block codes.
                string descr = string.Empty;
                switch (this.LiefSd)
                {
                    // Fall-through: LiefSd "01" and "90" both resolve to
                    // CUST_BLOCK_LIFSD_CREDIT_LIMIT.
                    case LifSdCreditLimit:
                    case LifSdCreditLimit2:
                        descr = manager.GetString("CUST_BLOCK_LIFSD_CREDIT_LIMIT");
                        break;
                    case LifSdPoliticalReasons:
                        descr = manager.GetString("CUST_BLOCK_LIFSD_POLITICAL");
                        break;
                    case LifSdBottleneckMaterial:
                        descr = manager.GetString("CUST_BLOCK_LIFSD_BOTTLENECK");
                        break;
                    case LifSdExportPapersMissing:
                        descr = manager.GetString("CUST_BLOCK_LIFSD_EXPORT_PAPERS");
                        break;
                    case LifSdCheckFreeOfChDlv:
                        descr = manager.GetString("CUST_BLOCK_LIFSD_FREE_OF_CH");
                        break;
                    case LifSdNoPrinting:
                        descr = manager.GetString("CUST_BLOCK_LIFSD_NO_PRINTING");
                        break;
                    case LifSdChangeInQuantity:
                        descr = manager.GetString("CUST_BLOCK_LIFSD_CHANGE_QUANTITY");
                        break;
                    case LifSdKanbanDelivery:
                        descr = manager.GetString("CUST_BLOCK_LIFSD_KANBAN");
                        break;
                    case LifSdJitDelivery:
                        descr = manager.GetString("CUST_BLOCK_LIFSD_JIT");
                        break;
                    case LifSdOverallBlockPort:
                        descr = manager.GetString("CUST_BLOCK_LIFSD_OVERALL");
                        break;
                    case LifSdCustomerMasterAdj:
                        descr = manager.GetString("CUST_BLOCK_LIFSD_CUSTOMER_MASTER");
                        break;
                    default:
                        break;
                }
                return descr;
            }
        }
        /// <summary>
        /// Check delivery block or order block for customer.
        /// Throws InvalidCustomerNumberException in case of delivery or order block.
        /// </summary>
        public void BlockCheck()
        {
            // Collects the result so that both an order block and a delivery block get their own
            // dialog before a single exception is thrown.
            bool hasBlock = false;
            // Any non-empty code counts as a block, including one that has no known description;
            // the Equals call needs AufSd to be non-null.
            if (!this.AufSd.Equals(string.Empty))
            {
                // The format resource receives the customer number as argument 0 and the block
                // description as argument 1.
                BabelDialog.Show(string.Format(manager.GetString("CUST_BLOCK_AUFSD"), this.KunNr, this.AufSdTypeDescription));
                hasBlock = true;
            }
            // Same test for the delivery block; FakSd, CasSd and Sperr are not checked here.
            if (!this.LiefSd.Equals(string.Empty))
            {
                BabelDialog.Show(string.Format(manager.GetString("CUST_BLOCK_LIFSD"), this.KunNr, this.LifSdDescription));
                hasBlock = true;
            }
            // Thrown only after all dialogs are shown, carrying an empty message, so callers see
            // one exception for one or two blocks.
            if(hasBlock) throw new InvalidCustomerNumberException(string.Empty);
        }
    }
}
