using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Session;
using System.Windows.Forms;
using Vallalor.Babel.BO;
using Vallalor.Babel.Util;
using Vallalor.Babel.Resources;

namespace Vallalor.Babel.Workflow.Operation
{
    public class SearchCustomerOperation
    {
        /// <summary>
        /// Stores the chosen number in FoundCustomerNumber. Every failure path throws
        /// ActionAbortedException to stop the workflow. An empty partner function searches "WE"
        /// first, then "AG".
        /// </summary>
        internal void Operate(string searchTerm, string partnerFunction)
        {
            string customerNr = string.Empty;

            //  Uppercase the searchTerm, to make search case insensitive
            searchTerm = searchTerm.ToUpper();
            // Trim the searchTerm
            searchTerm = searchTerm.Trim();

            // check if searchterm is long enough
            if (searchTerm.Length < 3)
            {
                // The length is checked after trimming. For example, " ab " becomes "AB" of length
                // 2 and is rejected.
                BabelDialog.Show(string.Format(BabelResourceManager.Instance.GetString("ERROR_SEARCH_TERM_TOO_SHORT"), 3.ToString()));
                throw new Exceptions.ActionAbortedException(); 
            }

            // special treatment of default partner function
            if (partnerFunction.Equals(string.Empty))
            {                
                customerNr = performSearch(searchTerm, "WE");
                // if we don't find a WE, we search for a AG
                if (null != customerNr && customerNr.Equals(string.Empty))
                {                    
                    customerNr = performSearch(searchTerm, "AG");                    
                }
            }
            else
            {
                customerNr = performSearch(searchTerm, partnerFunction);
            }

            // Null aborts without a message, because the session was offline or the user cancelled
            // the dialog.
            if (customerNr == null)
            {                
                throw new Exceptions.ActionAbortedException();
            }
            else if (customerNr.Equals(string.Empty))
            {
                //  show message
                BabelDialog.Show(string.Format(BabelResourceManager.Instance.GetString("ERROR_NO_CUSTOMER_FOUND"), searchTerm));
                // throw exception to interrupt WFC
                throw new Exceptions.ActionAbortedException();
            }

            //  save the found customer number in the appSession
            BabelSession.Instance.FoundCustomerNumber = customerNr;            
        }

        /// <summary>
        /// Returns null when offline or nothing was selected, empty when nothing matched, otherwise
        /// the KunNr2 of the chosen contact.
        /// </summary>
        private string performSearch(string searchTerm, string partnerFunction)
        {
            Hashtable hashtable = new Hashtable();
            object o = null;
            List<string> strings = new List<string>();

            //  call session    
            List<CustomerContact> customers = BabelSession.Instance.SearchCustomer(searchTerm, partnerFunction);

            //  ->if babel is offline not null
            if (customers == null)
            {
                return null;
            }

            //  ->if 0  found -> return empty string
            if (customers.Count == 0)
            {
                return string.Empty;
            }

            //  ->show found contacts
            foreach (CustomerContact customer in customers)
            {
                // Fields are joined with "\r". Identical lines are listed once, and the first
                // contact with that text is kept.
                o = StringUtil.CutLeadingZeros(customer.KunNr2) + "\r" + customer.Name1 + "\r" + customer.Stras + "\r" + customer.Pstlz + " " + customer.Ort01;
                if (!hashtable.ContainsKey(o))
                {
                    hashtable.Add(o, customer);
                    strings.Add(o as string);
                }
            }

            // strings is non-empty here because the count was checked, so the first entry can be
            // preselected.
            string result = MultipleChoiceDialog.Show(string.Empty, BabelResourceManager.Instance.GetString("DIALOG_SELECT_CUSTOMER"), strings, strings[0], true);
            
            // return the contact number of the object choosen
            if (result != null)
            {
                // Returns the raw KunNr2, which keeps the leading zeros that were cut from the
                // displayed text.
                return (hashtable[result] as CustomerContact).KunNr2;
            }

            return null;
         
        }        
    }
}
