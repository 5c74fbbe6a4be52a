using System;
using System.Collections.Generic;
using System.IO;
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.Printing.ESign;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;
using Xunit;

namespace Babel.Tests.Jobs
{
    /// <summary>
    /// The filling job (issue 19) through the program's own classes as Program.Main joins them,
    /// against the SAP stand-in: FISCHER fills empty oxygen cylinders at his station F19 on its
    /// process order, with a batch from SAP and its label printed by the file printer.
    /// </summary>
    [Collection("Logger")]
    public class FillingJobTests : IDisposable
    {
        private readonly StandInProgram program = new StandInProgram();

        public void Dispose()
        {
            program.Dispose();
        }

        [Fact]
        public void TwoEmptyCylindersFilledAndCompletedComeBackFullWithTheBatch()
        {
            Assert.Empty(program.LogIn("FISCHER", "fuellen", "1000"));
            program.Choose(Transactions.Filling);

            // nitrogen is not filled at F19
            List<string> dialogs = program.Scan("100002");
            Assert.Contains(dialogs, text => text.Contains("100002") && text.Contains("F19"));
            Assert.IsType<FillInputStationProductView>(program.ShownView);

            Assert.Empty(program.Scan("100001"));
            Assert.IsType<FillScanBarcodeView>(program.ShownView);
            Assert.Empty(program.Scan("19000001"));
            Assert.Empty(program.Scan("19000002"));
            // the medical gas's question (company text FILLING_MED) answered with Yes
            dialogs = program.Answer("Yes", "Batch complete");
            Assert.Contains(dialogs, text => text.Contains("Medical gas"));
            Assert.IsType<FillPalletisingView>(program.ShownView);
            // no pallet: SAP gives the batch, the labels are printed and the filling is completed
            Assert.Empty(program.Press("No"));
            Assert.IsType<FillPrintLabelsView>(program.ShownView);
            Assert.Empty(program.Press("OK"));
            Assert.IsType<FillInputStationProductView>(program.ShownView);

            string batch = null;
            foreach (string barcode in new string[] { "19000001", "19000002" })
            {
                IContainer cylinder = Assert.Single(BabelSession.Instance.GetContainer(barcode, string.Empty, string.Empty, false));
                Assert.True(cylinder.IsFull);
                Assert.Equal("100001", cylinder.MatNrFull);
                batch = ((IBatchable)cylinder).BatchNumber;
                Assert.StartsWith("F19", batch);
            }
            string label = File.ReadAllText(AESign.GetESignPath() + AESign.ActualFolder + Path.DirectorySeparatorChar + batch + ".TXT");
            Assert.Contains("Batch: " + batch, label);
            Assert.Contains("Product: 100001", label);
        }
    }
}
