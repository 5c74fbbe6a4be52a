using System;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO {
    /// <summary>
    /// A client parameter of the company code, as SAP sends it at login.
    /// </summary>
    public class Parameter {

        /// <summary>
        /// SAP marks a switched-on flag with this value. The default constructor sets it, so a new
        /// Parameter starts active.
        /// </summary>
        private const String active = "X";

        private ZMCT_S_PARAMETER_CLIENT parameter;

        public Parameter() {
            this.parameter = new ZMCT_S_PARAMETER_CLIENT();
            this.parameter.ACTIVE = active;
        }

        public Parameter(ZMCT_S_PARAMETER_CLIENT parameter) {
            this.parameter = parameter;
        }

        public String ParameterName {
            get { return parameter.PARAMETER_NAME; }
            set { parameter.PARAMETER_NAME = value; }
        }

        public String ParameterValue {
            get { return parameter.PARAMETER_VALUE; }
            set { parameter.PARAMETER_VALUE = value; }
        }

        public String Companycode {
            get { return parameter.COMPANYCODE; }
            set { parameter.COMPANYCODE = value; }
        }

        /// <summary>
        /// True if the parameter is switched on.
        /// </summary>
        public bool Active {
            // The constant is the receiver, so a null ACTIVE field gives false instead of
            // throwing.
            get { return active.Equals(parameter.ACTIVE); }
        }
    }
}
