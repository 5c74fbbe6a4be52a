/*
 * Read-only wrapper around a ZMCT_RETURN_EXT record. Each property returns one of the record's
 * fields under a readable name, and Processed turns the text flag into a bool.
 */
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
    public class ExternalReturn
    {
        private ZMCT_RETURN_EXT returnExt;
        public ExternalReturn(ZMCT_RETURN_EXT returnExt)
        {
            this.returnExt = returnExt;
        }

        public string Barcode { get { return this.returnExt.BARCODE; } }
        public string DeliveryNumber { get { return this.returnExt.VBELN; } }
        public string DeliveryDate { get { return this.returnExt.LFDAT; } }
        public string CustomerNumber { get { return this.returnExt.KUNNR; } }
        public string CompanyCode { get { return this.returnExt.BUKRS; } }
        public string DeliveryType { get { return this.returnExt.DELIVERY_TYPE; } }
        public string DeliveredCustomerNumber { get { return this.returnExt.KUNNR_DELIVERED; } }
        /// <summary>
        /// Any non-empty value, for example "X", counts as processed; only an empty string means
        /// unprocessed.
        /// </summary>
        public bool Processed { get { return !this.returnExt.PROCESSED.Equals(string.Empty); } }
    }
}
