/*
 * Runs the unloading transaction end to end: a refused Complete without a document, then the
 * document scanned, then container scans, and finally the unload check naming what was not
 * scanned.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;
using Xunit;

namespace Babel.Tests.Jobs
{
    /// <summary>
    /// The unload check through the program's own classes as Program.Main joins them, against the SAP
    /// stand-in (its unloading document 0080250001 from SapWasData.txt brings back 25000001-25000003).
    /// </summary>
    [Collection("Logger")]
    public class UnloadingJobTests : IDisposable
    {
        private readonly StandInProgram program = new StandInProgram();

        public void Dispose()
        {
            program.Dispose();
        }

        [Fact]
        public void TheUnloadCheckNamesTheContainerNotScanned()
        {
            Assert.Empty(program.LogIn("KRAUSE", "entladen", "1000"));
            Assert.Empty(program.Choose(Transactions.Unloading));
            // Complete without a document brings a message and leaves the document number view
            // shown.
            Assert.Contains(program.Press("Complete"), text => text.Contains("No delivery or shipment is selected"));
            Assert.IsType<LoadEnterSapDocNumberView>(program.ShownView);

            // The document number is scanned without its leading zeros and is still found.
            Assert.Empty(program.Scan("80250001"));
            Assert.Empty(program.Press("Complete"));
            Assert.IsType<UnloadScanContainersView>(program.ShownView);
            Assert.Contains("No container found for barcode 25999999.", program.Scan("25999999"));
            Assert.Empty(program.Scan("25000001"));
            Assert.Empty(program.Scan("25000003"));

            // Find takes the first text of the check that starts this way; only 25000002 was left
            // unscanned.
            string check = program.Press("Unload check").Find(text => text.StartsWith("These containers are missing"));
            Assert.Contains("25000002", check);
            Assert.DoesNotContain("25000001", check);
            Assert.DoesNotContain("25000003", check);
        }
    }
}
