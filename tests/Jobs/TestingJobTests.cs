/*
 * Drives the testing and calibration transactions end to end through a StandInProgram. Each test
 * logs in, chooses a transaction and feeds it scans and button presses. After each step it checks
 * the messages handed back, the view shown next and the containers the session returns. Two
 * helpers support this: one reads the barcode column of the shown list, the other answers modal
 * questions with Yes while a button's click is still running. Texts are compared through
 * BabelResourceManager, so the assertions follow the program's own resources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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
    /// The testing job through the program's own classes as Program.Main joins them, against the
    /// SAP stand-in (its cylinders from the testing section of SapWasData.txt) started by the test on a free
    /// loopback port.
    /// </summary>
    [Collection("Logger")]
    public class TestingJobTests : IDisposable
    {
        /// <summary>
        /// Scanned as the first input of the testing transaction and later expected as each tested
        /// cylinder's NextImpDate, so both uses must share one format.
        /// </summary>
        private const string nextTestDate = "01.12.2031";

        /// <summary>
        /// xUnit builds a new instance for each fact, so every test gets its own program, released
        /// in Dispose.
        /// </summary>
        private readonly StandInProgram program = new StandInProgram();
        private readonly BabelResourceManager manager = BabelResourceManager.Instance;

        public void Dispose()
        {
            program.Dispose();
        }

        [Fact]
        public void TwoTestedCylindersCarryTheNewDateLeaveTheListAndStandInTheWarehouse()
        {
            Assert.Empty(program.LogIn("PRUEFER", "pruefen", "1000"));
            program.Choose(Transactions.Testing);
            // the test passed (the first choice), with the next test date
            Assert.Empty(program.Scan(nextTestDate));
            TestContainerListView list = Assert.IsType<TestContainerListView>(program.ShownView);
            List<string> due = Listed();
            // Assert.Subset checks the second set against the first: all four barcodes must be
            // due, while the list may hold more.
            Assert.Subset(new HashSet<string>(due), new HashSet<string> { "20000001", "20000002", "20000003", "20000005" });
            Assert.DoesNotContain("20000004", due);

            // the list searched by barcode; one that is not due finds nothing, the list stays
            MethodInfo columnClick = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.Instance | BindingFlags.NonPublic);
            columnClick.Invoke(StandInProgram.Shown(list).OfType<ListView>().Single(), new object[] { new ColumnClickEventArgs((int)TestContainerListView.Columns.FourthColumn) });
            Assert.Empty(program.Scan("20000004"));
            Assert.Same(list, program.ShownView);
            Assert.Equal(due, Listed());

            foreach (string barcode in new string[] { "20000001", "20000002" })
            {
                Assert.Empty(program.Scan(barcode));
                Assert.IsType<MdmShowCylinderDataView>(program.ShownView);
                // OK leaves the cylinder's data view; the second scan of the same barcode must
                // then land back on the very same list instance.
                program.Press(manager.GetString("OK"));
                // the barcode stays
                Assert.Empty(program.Scan(barcode));
                Assert.Same(list, program.ShownView);
            }

            // leaving the list moves the tested cylinders to the warehouse
            Assert.Contains(manager.GetString("TESTING_MOVE2WAREHOUSE"), Yes(manager.GetString("COMPLETE")));
            Assert.IsType<TestSelectActionView>(program.ShownView);
            foreach (string barcode in new string[] { "20000001", "20000002" })
            {
                // Each cylinder is read back through the session, so the date and storage location
                // come from where the program put them, not from the view.
                Cylinder cylinder = Assert.IsType<Cylinder>(BabelSession.Instance.GetContainer(barcode, string.Empty, string.Empty, false)[0]);
                Assert.Equal(nextTestDate, cylinder.NextImpDate);
                Assert.Equal("0001", cylinder.StorageLoc);
            }
            program.Scan(nextTestDate);
            // Scanning the date again reopens the list; Listed sorts and Where keeps the order of
            // due, so the remaining barcodes compare in sequence.
            Assert.Equal(due.Where(barcode => !barcode.Equals("20000001") && !barcode.Equals("20000002")), Listed());
        }

        [Fact]
        public void ACalibrationIsLoggedForTheContainersBatch()
        {
            Assert.Empty(program.LogIn("PRUEFER", "pruefen", "1000"));
            program.Choose(Transactions.Calibration);
            MdmScanContainerView scan = Assert.IsType<MdmScanContainerView>(program.ShownView);
            // Both refusals are checked against resource texts formatted with the barcode;
            // 20000006 passes only once a serial number is set on the scan view.
            Assert.Contains(string.Format(manager.GetString("ERROR_CONTAINER_NOT_FOR_CALIBRATION"), "20000007"), program.Scan("20000007"));
            Assert.Contains(string.Format(manager.GetString("ERROR_NO_SERIAL_NUMBER_FOR_CALIBRATION"), "20000006"), program.Scan("20000006"));
            scan.SerialNumber = "SN-4711";
            Assert.Empty(program.Scan("20000006"));

            Assert.IsType<GlSelectApplicationView>(program.ShownView);
            ContainerMovement calibration = BabelSession.Instance.GetContainer("20000006", string.Empty, string.Empty, true)[0].LastMovement;
            Assert.Equal("23", calibration.MovementType);
        }

        #region PRIVATE METHODS
        /// <summary>
        /// The barcodes the testing list shows, sorted.
        /// </summary>
        private List<string> Listed()
        {
            ListView listView = StandInProgram.Shown(program.ShownView).OfType<ListView>().Single();
            // Reads each row's FourthColumn sub-item; sorting makes comparisons independent of the
            // order the list shows.
            return listView.Items.Cast<ListViewItem>().Select(item => item.SubItems[(int)TestContainerListView.Columns.FourthColumn].Text).OrderBy(barcode => barcode).ToList();
        }

        /// <summary>
        /// Presses the button of the given text and answers the question it brings with Yes;
        /// hands back the dialogs' texts.
        /// </summary>
        private List<string> Yes(string button)
        {
            List<string> texts = new List<string>();
            // A Windows Forms timer ticks on the UI thread, and a modal dialog's own message loop
            // keeps it ticking while PerformClick below is blocked in that dialog. Every 200 ms,
            // each open modal form has its control texts collected and its Yes button clicked.
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList())
                {
                    texts.AddRange(StandInProgram.Shown(form).Select(control => control.Text));
                    StandInProgram.Shown(form).OfType<BabelButton>().First(answer => answer.Text.Equals(manager.GetString("YES"))).PerformClick(EventArgs.Empty);
                }
            };
            timer.Start();
            try
            {
                StandInProgram.Shown(program.ShownView).OfType<BabelButton>().First(control => control.Text.Equals(button)).PerformClick(EventArgs.Empty);
            }
            finally
            {
                // Stopped and disposed in finally so it cannot answer dialogs of later steps, even
                // when the click throws.
                timer.Stop();
                timer.Dispose();
            }
            return texts;
        }
        #endregion
    }
}
