/*
 * Drives three jobs through StandInProgram after a login and reads their results back. Stock
 * taking counts two of three expected containers and marks the third missed. Container services
 * assigns a service, then a hardware material, to cylinders. Completing the container list shows a
 * number that is then matched in SapWas.log, read from a bin folder two levels above the test
 * assembly's directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;
using Xunit;

namespace Babel.Tests.Jobs
{
    /// <summary>
    /// The inventory, the container services and the container list through the program's own classes
    /// as Program.Main joins them, against the SAP stand-in (user BECKER of SapWasData.txt; inventory
    /// 2700000001 expects 27000001-27000003, services 270901/270902 and hardware 260201, containers
    /// 27000011 … 27000022).
    /// </summary>
    [Collection("Logger")]
    public class InventoryJobTests : IDisposable
    {
        private readonly StandInProgram program = new StandInProgram();

        public void Dispose()
        {
            program.Dispose();
        }

        [Fact]
        public void OfThreeCylindersTwoCountedTheThirdIsRecordedMissing()
        {
            Assert.Empty(program.LogIn("BECKER", "zaehlen", "1000"));
            Assert.Empty(program.Choose(Transactions.StockTaking));
            // An empty scan on the document screen gives the prompt to enter the number instead of
            // starting a lookup.
            Assert.Contains("Please enter the inventory document number.", program.Scan(string.Empty));

            Assert.Empty(program.Scan("2700000001"));
            Assert.IsType<InventoryScanContainerView>(program.ShownView);
            // An unknown barcode only gives a message; the next scans still go on under the same
            // document.
            Assert.Contains("No container found for barcode 27999999.", program.Scan("27999999"));
            Assert.Empty(program.Scan("27000001"));
            Assert.Empty(program.Scan("27000002"));
            // Assign sends the count. 27000003 was never scanned, so afterwards it reads X in
            // InventoryMissed while the scanned 27000001 reads empty.
            Assert.Contains("The data were sent successfully.", program.Press("Assign"));
            Assert.IsType<InventoryEnterSapDocNumberView>(program.ShownView);

            // a later read of the containers sees the count
            Assert.Equal("X", Read("27000003").InventoryMissed);
            Assert.Equal(string.Empty, Read("27000001").InventoryMissed);
            // Scanning the same document again is refused as already counted.
            Assert.Contains(program.Scan("2700000001"), text => text.Contains("Inventory document 2700000001 is already counted"));
        }

        [Fact]
        public void TwoCylindersGivenAServiceCarryIt()
        {
            Assert.Empty(program.LogIn("BECKER", "zaehlen", "1000"));
            Assert.Empty(program.Choose(Transactions.ContainerServices));
            Assert.Contains("This is not a valid service.", program.Scan("999999"));
            Assert.Empty(program.Scan("270901"));
            Assert.Empty(program.Press("Continue"));
            Assert.Empty(program.Scan("27000011"));
            Assert.Empty(program.Scan("27000012"));
            Assert.Empty(program.Press("Complete"));
            Assert.IsType<GlSelectApplicationView>(program.ShownView);

            List<CServiceItemContainer> services = new List<CServiceItemContainer>();
            // GetContainerServiceQty fills the list passed in. Each entry pairs a barcode with the
            // service material, giving one line per cylinder.
            BabelSession.Instance.GetContainerServiceQty(new List<IContainer> { Read("27000011"), Read("27000012") }, false, services);
            Assert.Equal(new[] { "27000011 270901", "27000012 270901" },
                services.ConvertAll(s => s.Barcode + " " + s.CServiceItemContainerData.SERVICE_MATNR));

            // a hardware material (GET_HARDWARE) is assigned as a service too
            Assert.Empty(program.Choose(Transactions.ContainerServices));
            Assert.Empty(program.Scan("260201"));
            Assert.Empty(program.Press("Continue"));
            Assert.Empty(program.Scan("27000011"));
            Assert.Empty(program.Press("Complete"));
            Assert.IsType<GlSelectApplicationView>(program.ShownView);
        }

        [Fact]
        public void AListOfTwoIsStoredUnderTheShownNumber()
        {
            Assert.Empty(program.LogIn("BECKER", "zaehlen", "1000"));
            Assert.Empty(program.Choose(Transactions.ContainerList));
            Assert.Empty(program.Scan("27000021"));
            Assert.Empty(program.Scan("27000022"));

            // The dialog is expected to start with "Container list " followed by the number, so
            // splitting on spaces puts that number at index 2.
            string created = program.Press("Complete").Find(text => text.StartsWith("Container list "));
            Assert.IsType<GlSelectApplicationView>(program.ShownView);
            // the stand-in's log beside it tells what it stored under the number the dialog shows
            string number = created.Split(' ')[2];
            // The directory of the StandInProgram assembly, taken through Vallalor.Utils.Path from
            // its CodeBase, goes up two levels into bin, where the log is read.
            string standInBin = Path.Combine(Vallalor.Utils.Path.GetDirectoryName(typeof(StandInProgram).Assembly.CodeBase), "..", "..", "bin");
            string[] log = File.ReadAllLines(Path.Combine(standInBin, "SapWas.log"));
            // EndsWith allows any prefix on the log line, but the count and the barcodes must
            // match in this order.
            Assert.Contains(log, line => line.EndsWith("container list " + number + " stored with 2 containers (27000021 27000022)"));
        }

        private static IContainer Read(string barcode)
        {
            // Assert.Single returns the container and fails if the barcode matches none or more
            // than one.
            return Assert.Single(BabelSession.Instance.GetContainer(barcode, string.Empty, string.Empty, false));
        }
    }
}
