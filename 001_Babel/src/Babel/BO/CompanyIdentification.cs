/*
 * Wraps a company identification record and exposes its company code and company name as read-only
 * strings, which are read from the record's fields each time they are accessed.
 */
using System;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO {
    /// <summary>
    /// Name of a company code.
    /// </summary>
    public class CompanyIdentification {

        private ZMCT_S_COMP_IDENTIFICATION identification;

        public CompanyIdentification(ZMCT_S_COMP_IDENTIFICATION identification) {
            this.identification = identification;
        }

        public String CompanyCode {
            get { return identification.COMPANYCODE; }
        }

        public String CompanyName {
            get { return identification.COMPANYNAME; }
        }
    }
}
