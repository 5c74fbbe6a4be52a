/*
 * Wraps one ZMCT_GASCODE record for reading, exposing its GASCODE1 and GASCODE2 fields unchanged
 * as FirstCode and SecondCode.
 */
using System;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO {
    /// <summary>
    /// The gas codes of a company code.
    /// </summary>
    public class GasCode {

        private ZMCT_GASCODE gasCode;

        public GasCode(ZMCT_GASCODE gasCode) {
            this.gasCode = gasCode;
        }

        public String FirstCode {
            get { return gasCode.GASCODE1; }
        }

        public String SecondCode {
            get { return gasCode.GASCODE2; }
        }
    }
}
