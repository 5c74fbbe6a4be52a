using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.SapWas;
namespace Vallalor.Babel.Workflow.Operation
{
    internal class AnalysisCheckAnalysisCompleteOperation
    {
        BabelSession session = BabelSession.Instance;
        BabelResourceManager manager = BabelResourceManager.Instance;

        /// <summary>
        /// Does nothing when no analysis is running.
        /// </summary>
        internal void Operate()
        {
            if (session.Analysing != null)
            {
                // Enters when analysis is running
                // establish connection with SAP to check if needed analysis elements are finished
                string errorString = string.Empty;
                // The error text filled in by this call is never examined; only a null result
                // counts.
                System.Collections.Generic.List<AnalysisCharacteristic> analysisValues = session.GetAnalysisValues(session.Analysing.Product.ProductNumber, session.Analysing.BatchNumber, ref errorString, false);
                if (analysisValues == null)
                {
                    // Cancel fillingprocess because another Analysisuser completed the necessary Analysis
                    throw new ActionAbortedException();
                }
            }
        }
    }
}
