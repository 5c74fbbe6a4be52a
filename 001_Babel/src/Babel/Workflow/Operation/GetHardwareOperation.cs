using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{
    public class GetHardwareOperation
    {
        private BabelSession session = BabelSession.Instance;

        /// <summary>
        /// Reads the hardware of the product number; the caller goes on with it as the scanned untracked.
        /// </summary>
        /// <param name="productNumber">the scanned product number</param>
        public void Operate(string productNumber)
        {
            session.ScannedUntracked = session.GetHardware(productNumber);
        }
    }
}
