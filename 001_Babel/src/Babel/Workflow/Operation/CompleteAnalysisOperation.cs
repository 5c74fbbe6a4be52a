/*
 * Builds the goods movement for a finished analysis from its result code and posts it through the
 * session. The result code selects the movement type. Either one MassProduct per untracked batch
 * or each analysed container is then added to that movement. A false return from
 * session.CompleteAnalysis becomes an AnalysisFailedException.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Process;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
    /// <summary>
    /// Operation, complete analysis
    /// </summary>
    internal class CompleteAnalysisOperation
    {
        BabelSession session = BabelSession.Instance;

        internal void Operate(Analysing analysing)
        {
            // Codes 01 and 05 produce the same movement, and 02 also passes the downgrade product.
            // Any other code leaves GoodsMovement as it was, and the adds below then use that
            // value.
            switch (analysing.AnalysisResult)
            {
                case "01" : analysing.GoodsMovement = new OutOfQualityStockMovement("321"); break;
                case "05" : analysing.GoodsMovement = new OutOfQualityStockMovement("321"); break; //Samples
                case "02" : analysing.GoodsMovement = new OutOfQualityStockMovement("309", analysing.DowngradeProduct); break;
                case "03" : analysing.GoodsMovement = new ScrapMovement("101","2"); break;
                case "04" : analysing.GoodsMovement = new ScrapMovement("553", "2"); break;
            }

            if (analysing.IsUntracked)
            {
                foreach (UntrackedFillingInfo fillingInfo in analysing.UntrackedInfo)
                {
                    MassProduct massProduct = new MassProduct(analysing.Product, fillingInfo.Batchnumber);
                    massProduct.Quantity = fillingInfo.Quantity;
                    analysing.GoodsMovement.AddUntracked(massProduct, fillingInfo.Batchnumber);
                }
            }
            else
            {
                foreach (IContainer container in analysing.Container)
                {
                    // Ice bins go through their own AddIcebin call, and every other container type
                    // uses Add.
                    if (container is IceBin)
                    {
                        analysing.GoodsMovement.AddIcebin(container as IceBin);
                    }
                    else
                    {
                        analysing.GoodsMovement.Add(container);
                    }
                }
            }

            if(!session.CompleteAnalysis(analysing))
            {
                throw new AnalysisFailedException();
            }
        }
    }
}
