/*
 * Wraps one ZMCT_S_CUSTOMER_CONTACT record for reading. Every property passes one field of the
 * record through unchanged, and IsAg and IsWe compare the PARVW field with partner constants from
 * ABabelObjectConst. Nothing in the class writes to the record.
 */
using System;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO {
    /// <summary>
    /// A partner (sold-to, ship-to, ...) of a customer.
    /// </summary>
    public class CustomerContact {

        private ZMCT_S_CUSTOMER_CONTACT contact;

        /// <summary>
        /// A null record is accepted here, and the failure only comes when a property is first
        /// read.
        /// </summary>
        public CustomerContact(ZMCT_S_CUSTOMER_CONTACT contact) {
            this.contact = contact;
        }

        /// <summary>
        /// True if the partner is the sold-to party.
        /// </summary>
        public bool IsAg {
            get {
                // Equals is called on the constant rather than on PARVW, so a null PARVW gives
                // false instead of throwing, as long as the constant itself is set.
                return ABabelObjectConst.customerPartnerFunctionAG.Equals(contact.PARVW);
            }
        }

        /// <summary>
        /// True if the partner is the ship-to party.
        /// </summary>
        public bool IsWe {
            get {
                // Uses the same pattern as IsAg, so a PARVW matching neither constant makes both
                // IsAg and IsWe false.
                return ABabelObjectConst.customerPartnerFunctionWE.Equals(contact.PARVW);
            }
        }

        /// <summary>
        /// Reads KUNNR, while KunNr2 reads the separate KUNN2 field, so the two numbers can differ
        /// for the same record.
        /// </summary>
        public String KunNr {
            get { return contact.KUNNR; }
        }

        /// <summary>
        /// Customer number of the partner.
        /// </summary>
        public String KunNr2 {
            get { return contact.KUNN2; }
        }

        public String ParVw {
            get { return contact.PARVW; }
        }

        public String ParZa {
            get { return contact.PARZA; }
        }

        public String Name1 {
            get { return contact.NAME1; }
        }

        public String Name2 {
            get { return contact.NAME2; }
        }

        public String Stras {
            get { return contact.STRAS; }
        }

        public String Pstlz {
            get { return contact.PSTLZ; }
        }

        public String Ort01 {
            get { return contact.ORT01; }
        }

        public String Regio {
            get { return contact.REGIO; }
        }

        public String Telf1 {
            get { return contact.TELF1; }
        }

        public String Spart {
            get { return contact.SPART; }
        }

        public String VkOrg {
            get { return contact.VKORG; }
        }

        public String VtWeg {
            get { return contact.VTWEG; }
        }
    }
}
