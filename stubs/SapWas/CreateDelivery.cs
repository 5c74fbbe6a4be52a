// Stand-in for the SAP function modules of creating a delivery that the deliveries (Deliveries.cs)
// and the customers (MasterData.cs) do not cover: the cost centres a delivery is issued to.
using System;
using System.Collections.Generic;

namespace Vallalor.Babel.SapWas.StandIn
{
    /// <summary>
    /// The cost centres: table COSTCENTER (BUKRS, and ZMCT_S_COSTCENTER: KOSTL, KTEXT). A delivery on
    /// a cost centre or a production order is posted by COMPLETE_SORTING (201/202, 261/262), one for
    /// a customer or a stock transfer by SET_DELIVERY (04, a number of its own).
    /// </summary>
    public partial class Handlers
    {
        #region CONSTANTS
        // the stand-in's own number of ZMCT_MESSAGE
        private const string costcenterNotExists = "045";
        #endregion

        #region COST CENTRES
        /// <summary>
        /// The cost centre PI_KOSTL (with or without leading zeros) of the user's company; an unknown
        /// one is an error.
        /// </summary>
        public void Z_MCT_SOAP_GET_COSTCENTER(RfcCall call)
        {
            string number = call.Str("PI_KOSTL").Trim().TrimStart('0');
            List<Dictionary<string, string>> costcenters = ForCompany("COSTCENTER", SeedData.Value(call.User, "COMPANYCODE"))
                .FindAll(row => !number.Equals(string.Empty) && SeedData.Value(row, "KOSTL").TrimStart('0').Equals(number, StringComparison.OrdinalIgnoreCase));
            if (costcenters.Count == 0)
            {
                call.Error(messageClass, costcenterNotExists, "Cost centre {0} does not exist", call.Str("PI_KOSTL"));
                return;
            }
            call.SetTable("PT_COSTCENTER", Make<ZMCT_S_COSTCENTER>(costcenters));
        }
        #endregion
    }
}
