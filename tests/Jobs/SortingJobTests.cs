using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Vallalor.Babel.BO;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;
using Xunit;

namespace Babel.Tests.Jobs
{
    /// <summary>
    /// Sorting, product rededication and the sorting area through the program's own classes as Program.Main joins them,
    /// against the SAP stand-in (stubs/SapWas, WEBER and the cylinders 2600… of SapWasData.txt).
    /// </summary>
    [Collection("Logger")]
    public class SortingJobTests : IDisposable
    {
        private readonly StandInProgram program = new StandInProgram();

        public void Dispose()
        {
            program.Dispose();
        }

        [Fact]
        public void TwoCylindersMovedFrom0002To0001StandIn0001()
        {
            Assert.Empty(program.LogIn("WEBER", "sortieren", "1000"));
            Assert.Empty(program.Choose(Transactions.Sorting));
            SortSelectDirectionView direction = Assert.IsType<SortSelectDirectionView>(program.ShownView);
            TabControl tabs = (TabControl)direction.Controls["tabControl"];
            // Select finds only visible controls, and the combo boxes sit on this tab page, so the
            // tab has to be chosen first.
            tabs.SelectedTab = (TabPage)tabs.Controls["changeStorageLocTabPage"];
            Select(direction, "fromStorageLocationComboBox", "0002");
            Select(direction, "toStorageLocationComboBox", "0001");
            // Enter confirms the direction and opens the scan screen.
            Assert.Empty(program.Enter());

            Assert.IsType<SortScanContainersView>(program.ShownView);
            Assert.Empty(program.Scan("26000001"));
            Assert.Empty(program.Scan("26000002"));
            Assert.Empty(program.Press("Complete"));

            // After Complete the screen returns to the choice of direction, ready for the next
            // move.
            Assert.IsType<SortSelectDirectionView>(program.ShownView);
            Assert.Equal("0001", Container("26000001").StorageLoc);
            Assert.Equal("0001", Container("26000002").StorageLoc);
        }

        [Fact]
        public void TwoCylindersRededicatedCarryTheNewProduct()
        {
            Assert.Empty(program.LogIn("WEBER", "sortieren", "1000"));
            Assert.Empty(program.Choose(Transactions.ProductRededication));
            // The product scanned here is the one the cylinders carry afterwards.
            Assert.Empty(program.Scan("260101"));

            Assert.IsType<SortScanContainersView>(program.ShownView);
            Assert.Empty(program.Scan("26000009"));
            Assert.Empty(program.Scan("26000010"));
            Assert.Empty(program.Press("Complete"));

            Assert.IsType<RededicEnterProductView>(program.ShownView);
            Assert.Equal("260101", Container("26000009").MatNrFull);
            Assert.Equal("260101", Container("26000010").MatNrFull);
        }

        [Fact]
        public void TwoEmptiesOfACustomerInTheSortingAreaPostAReturnDelivery()
        {
            Assert.Empty(program.LogIn("WEBER", "sortieren", "1000"));
            Assert.Empty(program.Choose(Transactions.SortingArea));
            Assert.Empty(program.Enter());

            SortAreaScanContainerView scan = Assert.IsType<SortAreaScanContainerView>(program.ShownView);
            // a free full of plant 1000 in 0001 needs no booking: "Yes" lists it among the fulls
            Assert.Contains("Add the container to the fulls?",
                program.Answer("Yes", delegate { scan.Control2Focus.Text = "26000009"; Navigator.EnterHandler(); }));
            // The first scan goes through Answer, not Scan: Scan closes dialogs by Escape and so
            // would not add the full. The counter then reads 1.
            Assert.Equal("1", StandInProgram.Shown(scan).Find(c => c.Name.Equals("scannedContainersValueLabel")).Text);
            Assert.Empty(program.Scan("26000011"));
            Assert.Empty(program.Scan("26000012"));
            Assert.Empty(program.Press("Complete"));

            // back in the main menu; the return delivery has taken the empties from customer 26001, the full stays
            Assert.IsType<GlSelectApplicationView>(program.ShownView);
            Assert.Equal("0001", Container("26000009").StorageLoc);
            Assert.Equal(string.Empty, Container("26000011").CustomerNumber);
            Assert.Equal(string.Empty, Container("26000012").CustomerNumber);
        }

        #region PRIVATE METHODS
        /// <summary>
        /// Chooses the entry of the value in the view's combo box, as the user does.
        /// </summary>
        private static void Select(Control view, string comboBox, string value)
        {
            // A box that is hidden or missing leaves box null, and the loop then throws.
            ComboBox box = (ComboBox)StandInProgram.Shown(view).Find(c => c.Name.Equals(comboBox));
            foreach (ComboBoxItem item in box.Items)
            {
                // A value among no items leaves the selection as it was; with duplicate values the
                // last one wins.
                if (item.Value.Equals(value))
                    box.SelectedItem = item;
            }
        }

        /// <summary>
        /// The container as the stand-in holds it now (GET_CONTAINERS).
        /// </summary>
        private static IContainer Container(string barcode)
        {
            // Fails when the barcode matches no container or more than one.
            return Assert.Single(BabelSession.Instance.GetContainer(barcode, string.Empty, string.Empty, false));
        }
        #endregion
    }
}
