/*
 * Runs three delivery flows end to end through StandInProgram, whose press, scan and answer steps
 * return lists of texts that the tests treat as the dialogs shown. Each flow logs in, chooses
 * OnlineDelivery, picks how the delivery is created, scans cylinders after Deliver and completes
 * with Yes. The results are then read back through BabelSession: the delivery's ship-to party and
 * picked barcodes, or the last movement type of each cylinder.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Vallalor.Babel.BO;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;
using Xunit;

namespace Babel.Tests.Jobs
{
    /// <summary>
    /// Creating a delivery through the program's own classes as Program.Main joins them,
    /// against the SAP stand-in: HOFFMANN creates a delivery for a customer and one on a cost centre
    /// from the online delivery's entry screen, delivers full cylinders and completes it.
    /// </summary>
    [Collection("Logger")]
    public class CreateDeliveryJobTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test and Dispose releases it, so every test
        /// starts from its own program.
        /// </summary>
        private readonly StandInProgram program = new StandInProgram();

        public void Dispose()
        {
            program.Dispose();
        }

        [Fact]
        public void ADeliveryCreatedForACustomerWithTwoFullCylindersExistsUnderItsNewNumber()
        {
            Assert.Empty(program.LogIn("HOFFMANN", "anlegen", "1000"));
            program.Choose(Transactions.OnlineDelivery);
            Assert.Empty(program.Press("Create delivery"));
            Assert.IsType<DeliveryCreateDeliveryView>(program.ShownView);

            // Pressing OK before any customer is entered gives the invalid-customer message;
            // scanning the customer number then moves on to the main view.
            Assert.Contains(program.Press("OK"), text => text.Contains("The customer number is not valid"));
            Assert.Empty(program.Scan("23001"));
            Assert.IsType<DeliveryMainView>(program.ShownView);
            Assert.Empty(program.Press("Deliver"));
            Assert.Empty(program.Scan("23000001"));
            Assert.Empty(program.Scan("23000002"));
            Assert.Empty(program.Press("Complete"));
            Assert.IsType<DeliveryMainView>(program.ShownView);

            // Answering Yes yields several texts. The one containing "has been created" carries
            // the new delivery number, which the Regex takes as its first run of digits.
            string created = program.Answer("Yes", "Complete").Find(text => text.Contains("has been created"));
            Assert.NotNull(created);
            Assert.IsType<DeliveryEnterDeliveryNumberView>(program.ShownView);
            Delivery delivery = BabelSession.Instance.GetDelivery(Regex.Match(created, "[0-9]+").Value, string.Empty, true);
            // The customer scanned as 23001 comes back padded with zeros to ten digits.
            Assert.Equal("0000023001", delivery.ShipToParty);
            List<string> barcodes = new List<string>();
            foreach (DeliveryItem item in delivery.Items)
                item.PickedContainer.ForEach(container => barcodes.Add(container.Barcode));
            // The barcodes are sorted so that the check does not depend on the order of items or
            // picked containers.
            barcodes.Sort();
            Assert.Equal(new string[] { "23000001", "23000002" }, barcodes);
        }

        [Fact]
        public void AStockTransferListsItsTwoCylindersInOneItemAndBringsThemToTheReceivingPlant()
        {
            Assert.Empty(program.LogIn("HOFFMANN", "anlegen", "1000"));
            program.Choose(Transactions.OnlineDelivery);
            Assert.Empty(program.Press("Stock transfer"));
            Assert.Empty(program.Scan("1100"));
            Assert.IsType<DeliveryMainView>(program.ShownView);
            Assert.Empty(program.Press("Deliver"));
            Assert.Empty(program.Scan("23000001"));
            Assert.Empty(program.Scan("23000004"));
            // Both scanned cylinders land in a single row, whose third column reads 2.
            ListViewItem row = (ListViewItem)Assert.Single(((DeliveryHandlerView)program.ShownView).ProductList.Items);
            Assert.Equal("2", row.SubItems[2].Text);
            Assert.Empty(program.Press("Complete"));

            string created = program.Answer("Yes", "Complete").Find(text => text.Contains("has been created"));
            Assert.NotNull(created);
            Delivery delivery = BabelSession.Instance.GetDelivery(Regex.Match(created, "[0-9]+").Value, string.Empty, true);
            Assert.Equal(2, ((DeliveryItem)Assert.Single(delivery.Items)).PickedContainer.Count);
            foreach (string barcode in new string[] { "23000001", "23000004" })
            {
                // Movements are looked up with the barcode prefixed by two zeros, and only the
                // last entry in the list is checked.
                List<ContainerMovement> movements = BabelSession.Instance.GetMovements("00" + barcode, string.Empty);
                Assert.Equal("641", movements[movements.Count - 1].MovementType);
            }
        }

        [Fact]
        public void ADeliveryOnACostCentreBooksTheGoodsIssueOfItsCylinders()
        {
            Assert.Empty(program.LogIn("HOFFMANN", "anlegen", "1000"));
            program.Choose(Transactions.OnlineDelivery);
            Assert.Empty(program.Press("Delivery on cost centre"));
            Assert.Empty(program.Scan("230010"));
            Assert.IsType<DeliveryMainView>(program.ShownView);
            Assert.Empty(program.Press("Deliver"));
            Assert.Empty(program.Scan("23000004"));
            Assert.Empty(program.Scan("23000005"));
            Assert.Empty(program.Press("Complete"));
            // The texts returned here are not checked; the outcome is read from the movements
            // instead.
            program.Answer("Yes", "Complete");
            Assert.IsType<DeliveryEnterDeliveryNumberView>(program.ShownView);

            foreach (string barcode in new string[] { "23000004", "23000005" })
            {
                List<ContainerMovement> movements = BabelSession.Instance.GetMovements("00" + barcode, string.Empty);
                Assert.Equal("201", movements[movements.Count - 1].MovementType);
            }
        }
    }
}
