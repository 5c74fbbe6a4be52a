using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;
using Xunit;

namespace Babel.Tests.Jobs
{
    /// <summary>
    /// The analysis job through the program's own classes, against the SAP stand-in with
    /// the batches of SapWasData.txt's analysis section, as ANALYST without the QM grid.
    /// </summary>
    [Collection("Logger")]
    public class AnalysisJobTests : IDisposable
    {
        private readonly StandInProgram program = new StandInProgram();

        public void Dispose()
        {
            program.Dispose();
        }

        [Fact]
        public void APassedBatchLeavesQualityStockAndScrappedGasLeavesTheCylindersEmpty()
        {
            Assert.Empty(program.LogIn("ANALYST", "labor", "1000"));
            Assert.Empty(program.Choose(Transactions.Analysis));

            // batch 21B0001: three cylinders of medical oxygen, analysed as a batch
            Assert.Empty(program.Scan("21000001"));
            Assert.IsType<AnalysisBatchMainView>(program.ShownView);
            Assert.Empty(program.Press("Analysis passed"));
            Assert.IsType<MdmScanContainerView>(program.ShownView);
            // another cylinder of the batch: released with it, nothing left to analyse
            Assert.Contains(program.Scan("21000003"), text => text.Contains("holds no batch in quality inspection"));
            Assert.Equal("1", Stored("21000003").StockType);

            // batch 21B0004: the gas is scrapped
            Assert.Empty(program.Scan("21000031"));
            Assert.Empty(program.Press("Analysis failed"));
            Assert.IsType<AnalysisNotPassedView>(program.ShownView);
            Assert.Empty(program.Press("Scrap gas"));
            Assert.IsType<MdmScanContainerView>(program.ShownView);
            // Scrapping empties every cylinder of the batch, including 21000032, which was never
            // scanned.
            Assert.True(Stored("21000031").IsEmpty);
            Assert.True(Stored("21000032").IsEmpty);

            // batch 21B0005 is downgraded, not to an empty product
            Assert.Empty(program.Scan("21000041"));
            Assert.Empty(program.Press("Analysis failed"));
            Assert.Empty(program.Press("Downgrade"));
            Assert.Contains("An empty product cannot be the product to downgrade to.", program.Scan("200001"));
        }

        /// <summary>
        /// The container as the stand-in holds it now.
        /// </summary>
        private static IContainer Stored(string barcode)
        {
            List<IContainer> containers = BabelSession.Instance.GetContainer(barcode, string.Empty, string.Empty, false);
            // UnlockAll runs before Assert.Single, so a read that finds zero or two containers
            // still leaves no lock behind.
            BabelSession.Instance.UnlockAll();
            return Assert.Single(containers);
        }
    }
}
