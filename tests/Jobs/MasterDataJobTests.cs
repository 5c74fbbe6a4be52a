using System;
using System.Collections.Generic;
using System.Linq;
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;
using Xunit;

namespace Babel.Tests.Jobs
{
    /// <summary>
    /// The jobs master data (MDM) and palletising through the program's own classes as Program.Main
    /// joins them, against the SAP stand-in (its containers from the master data section of SapWasData.txt) started
    /// by the test on a free loopback port.
    /// </summary>
    [Collection("Logger")]
    public class MasterDataJobTests : IDisposable
    {
        private readonly StandInProgram program = new StandInProgram();
        private readonly BabelResourceManager manager = BabelResourceManager.Instance;

        public void Dispose()
        {
            program.Dispose();
        }

        [Fact]
        public void ACylindersChangedDataIsSavedAndFoundAgain()
        {
            Assert.Empty(program.LogIn("WAGNER", "pallet", "1000"));
            program.Choose(Transactions.MasterdataMaintenance);
            program.Press(manager.GetString("CYLINDERS"));
            Assert.Empty(program.Scan("18000002"));
            // This 200 is the stored pressure; it is read before the change, so the later 230
            // proves the save.
            Assert.Equal("200", Assert.IsType<MdmShowCylinderDataView>(program.ShownView).WorkingPressure);

            // a working pressure above its maximum is refused, nothing is saved
            program.Press(manager.GetString("CHANGEDATA"));
            MdmInputCylinderDataView input = Assert.IsType<MdmInputCylinderDataView>(program.ShownView);
            input.WorkingPressure = "1000";
            Assert.Contains(string.Format(manager.GetString("ERROR_INVALID_VALUE"), "1000"), program.Enter());
            input.WorkingPressure = "230";
            // The manufacturer number set here is what the wildcard search below relies on.
            input.ManufCylNr = "M-1899";
            program.Enter();

            // it gets a new barcode; scanned with it, the cylinder shows what was saved
            program.Press(manager.GetString("CHANGEBARCODE"));
            Assert.Empty(program.Scan("18000092"));
            program.Step(delegate { Navigator.EscapeHandler(); });
            Assert.IsType<MdmScanContainerView>(program.ShownView);
            Assert.Empty(program.Scan("18000092"));
            MdmShowCylinderDataView shown = Assert.IsType<MdmShowCylinderDataView>(program.ShownView);
            Assert.Equal("230", shown.WorkingPressure);
            Assert.Equal("M-1899", shown.ManufCylNr);

            // the search by manufacturer number lists the matching cylinders
            program.Step(delegate { Navigator.EscapeHandler(); });
            // An empty scan opens the search instead of looking up a barcode.
            program.Scan(string.Empty);
            MdmSearchContainerView search = Assert.IsType<MdmSearchContainerView>(program.ShownView);
            // The trailing * matches by prefix. 18000092 is in the result only because of M-1899,
            // saved earlier in this test.
            search.ManufCylNumber = "M-18*";
            program.Enter();
            Assert.IsType<MdmContainerListView>(program.ShownView);
            List<string> found = BabelSession.Instance.SearchResults.ConvertAll(result => result.Barcode);
            found.Sort();
            Assert.Equal(new List<string> { "18000001", "18000050", "18000092", "T18000098" }, found);
        }

        [Fact]
        public void APalletGetsExactlyTheCylindersScanned()
        {
            Assert.Empty(program.LogIn("WAGNER", "pallet", "1000"));

            // a new empty cylinder, created in Master data with its empty product
            program.Choose(Transactions.MasterdataMaintenance);
            program.Press(manager.GetString("CYLINDERS"));
            // 18000066 is unknown, and NO_MATCH opens the input for a new cylinder.
            program.Scan("18000066");
            program.Press(manager.GetString("NO_MATCH"));
            MdmInputCylinderDataView input = Assert.IsType<MdmInputCylinderDataView>(program.ShownView);
            input.MaterialNumber = "200001";
            input.NextImpDate = "01.01.2030";
            program.Enter();
            Assert.IsType<MdmScanContainerView>(program.ShownView);
            // Two Escapes return to the main menu so that Palletisation can be chosen.
            program.Step(delegate { Navigator.EscapeHandler(); });
            program.Step(delegate { Navigator.EscapeHandler(); });

            program.Choose(Transactions.Palletisation);
            Assert.Empty(program.Scan("18000020"));
            Assert.IsType<PalletScanCylindersView>(program.ShownView);

            // 18000006 is on the pallet already: OK takes it off; 18000008 is taken from pallet 18000021
            Assert.Contains(string.Format(manager.GetString("ERROR_CYLINDER_ALREADY_ON_PALLET"), "18000006"),
                program.Answer(manager.GetString("OK"), delegate { program.ShownView.Control2Focus.Text = "18000006"; Navigator.EnterHandler(); }));
            Assert.Contains(program.Answer(manager.GetString("YES"), delegate { program.ShownView.Control2Focus.Text = "18000008"; Navigator.EnterHandler(); }),
                text => text.Contains(string.Format(manager.GetString("DIALOG_EXTRACT_FROM_OTHER_PALLET"), "18000021")));
            Assert.Empty(program.Scan("18000009"));
            // the new cylinder goes on as an empty cylinder of its empty product
            Assert.Empty(program.Scan("18000066"));
            // The new cylinder enters the palletisation under the empty product it was created
            // with.
            Assert.Contains(BabelSession.Instance.Palletisation.PalletisationItems, item => item.Productnumber.Equals("200001") && item.Status.Equals("01"));
            // FINISH must leave the pallet scan view, which PalletRead requires.
            program.Press(manager.GetString("FINISH"));

            // 18000007 was already on the pallet. 18000006 was taken off, 18000008 moved over, and
            // 18000009 and 18000066 scanned.
            Assert.Equal(new List<string> { "18000007", "18000008", "18000009", "18000066" }, PalletRead("18000020"));
            // Taking 18000008 left pallet 18000021 with no cylinders.
            Assert.Empty(PalletRead("18000021"));
        }

        #region PRIVATE METHODS
        /// <summary>
        /// The barcodes of the cylinders on the pallet, as the pallet scan screen reads it anew.
        /// </summary>
        private List<string> PalletRead(string barcode)
        {
            // PalletRead may only start on the pallet scan view, and the Escape at its end must
            // return there for the next call.
            Assert.IsType<PalletScanPalletView>(program.ShownView);
            program.Scan(barcode);
            // The pallet is read before Escape leaves its view.
            List<string> cylinders = BabelSession.Instance.ScannedPallet.Cylinder.Select(cylinder => cylinder.Barcode).ToList();
            cylinders.Sort();
            program.Step(delegate { Navigator.EscapeHandler(); });
            return cylinders;
        }
        #endregion
    }
}
