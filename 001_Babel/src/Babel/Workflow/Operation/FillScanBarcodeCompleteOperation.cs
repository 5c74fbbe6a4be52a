using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Process;
using Vallalor.Babel.Session;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Workflow.Operation
{
    public class FillScanBarcodeCompleteOperation
    {
        private static readonly ILogger log = LogManager.GetLogger();

        private BabelSession session = BabelSession.Instance;

        /// <summary>
        /// Completes the scanning of the batch: the scanned containers get the product of their filling.
        /// </summary>
        /// <param name="container">the scanned containers of the batch</param>
        public void Operate(List<IBatchable> container)
        {
            log.DebugFormat("FillScanBarcodeCompleteOperation - {0} container scanned", container.Count);

            foreach (Filling filling in session.FillBatch.GetFillings())
            {
                // a filling gets its process order before its first container
                if (filling.Container.Count > 0)
                {
                    filling.PerformProductCorrection();
                }
            }
        }
    }
}
