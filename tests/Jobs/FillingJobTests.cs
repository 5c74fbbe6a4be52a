using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Printing.ESign;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;
using Xunit;

namespace Babel.Tests.Jobs
{
    /// <summary>
    /// The filling job through the program's own classes as Program.Main joins them,
    /// against the SAP stand-in: FISCHER fills empty oxygen cylinders at his station F19 on its
    /// process order, with a batch from SAP and its label printed by the file printer, and puts them on a pallet.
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
            // The refusal names both the product and the station, and the screen stays on product
            // input.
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
            // onto pallet 18000021, which holds 18000008: "Yes" breaks it first
            Assert.Contains(BabelResourceManager.Instance.GetString("DIALOG_BREAK_PALLET"),
                program.Answer("Yes", delegate { program.ShownView.Control2Focus.Text = "18000021"; Navigator.EnterHandler(); }));
            // SAP gives the batch, the labels are printed and the filling is completed
            Assert.IsType<FillPrintLabelsView>(program.ShownView);
            Assert.Empty(program.Press("OK"));
            Assert.IsType<FillInputStationProductView>(program.ShownView);

            string batch = null;
            // Every cylinder must carry a batch starting with the station name. The loop keeps the
            // last batch, which names the label file below.
            foreach (string barcode in new string[] { "19000001", "19000002" })
            {
                IContainer cylinder = Assert.Single(BabelSession.Instance.GetContainer(barcode, string.Empty, string.Empty, false));
                Assert.True(cylinder.IsFull);
                Assert.Equal("100001", cylinder.MatNrFull);
                batch = ((IBatchable)cylinder).BatchNumber;
                Assert.StartsWith("F19", batch);
            }
            // the pallet is saved with the filled cylinders
            Pallet pallet = Assert.IsType<Pallet>(Assert.Single(BabelSession.Instance.GetContainer("18000021", string.Empty, string.Empty, false)));
            // An exact list: after breaking, 18000008 is no longer on 18000021, which holds only
            // the two filled cylinders.
            Assert.Equal(new List<string> { "19000001", "19000002" }, pallet.Cylinder.Select(cylinder => cylinder.Barcode).OrderBy(barcode => barcode).ToList());
            // The file printer writes one label per batch, named after the batch, into eSign's
            // Actual folder.
            string label = File.ReadAllText(AESign.GetESignPath() + AESign.ActualFolder + Path.DirectorySeparatorChar + batch + ".TXT");
            Assert.Contains("Batch: " + batch, label);
            Assert.Contains("Product: 100001", label);
        }
    }
}
