using System;
using System.Collections.Generic;
using System.Threading;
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
    /// Picking, loading the vehicle, the offline delivery on tour and its upload through
    /// the program's own classes as Program.Main joins them, against the SAP stand-in: LANGE picks
    /// shipment 0000240001 of SapWasData.txt, loads it and delivers its deliveries offline, one with
    /// two empties taken back and a claim.
    /// </summary>
    [Collection("Logger")]
    public class PickingLoadingJobTests : IDisposable
    {
        private readonly StandInProgram program = new StandInProgram();

        public void Dispose()
        {
            program.Dispose();
        }

        [Fact]
        public void AShipmentPickedLoadedDeliveredOfflineAndUploadedIsDelivered()
        {
            Assert.Empty(program.LogIn("LANGE", "tour", "1000"));
            program.Choose(Transactions.Picking);
            Assert.Empty(program.Scan("240001"));
            Assert.IsType<PickFullContainerListView>(program.ShownView);
            // A barcode with no container only brings up a dialog; the list stays shown, so the
            // three valid scans that follow still go to it.
            Assert.Contains("No container found for barcode 24999999.", program.Scan("24999999"));
            foreach (string barcode in new string[] { "24000001", "24000002", "24000003" })
                Assert.Empty(program.Scan(barcode));
            Assert.Empty(program.Press("Complete"));
            program.Press("Back");

            program.Choose(Transactions.LoadVehicle);
            // Complete with nothing scanned is refused with a message, so the shipment scan has to
            // come before the second Complete.
            Assert.Contains(program.Press("Complete"), text => text.Contains("No delivery or shipment is selected"));
            Assert.Empty(program.Scan("240001"));
            Assert.Empty(program.Press("Complete"));
            // After loading, the session works offline until the Upload below; the deliveries that
            // follow are not sent before it.
            Assert.False(BabelSession.Instance.BabelIsOnline);
            Assert.Empty(program.Scan("1200"));

            // on tour: two full cylinders and two empties back at the first customer, a full one claimed
            // on the paper claim 24009001; one full at the second customer
            Deliver("80024001", "Deliver", "24000001", "24000002");
            // The returns screen is opened from the delivery's main view, which Deliver leaves
            // shown after its Complete.
            program.Press("Returns");
            Assert.Empty(program.Scan("24000011"));
            Assert.Empty(program.Scan("24000012"));
            program.Press("Complete");
            program.Press("Claims");
            ComboBox reasons = (ComboBox)StandInProgram.Shown(program.ShownView).Find(c => c is ComboBox);
            // Takes the last reason offered, so the test depends on the order of the combo box's
            // items.
            reasons.SelectedIndex = reasons.Items.Count - 1;
            Assert.Empty(program.Scan("24009001"));
            Assert.Empty(program.Scan("24000021"));
            program.Press("Complete");
            // Answer clicks Yes on every dialog the Complete brings up and hands back their texts,
            // question included.
            Assert.Contains(program.Answer("Yes", "Complete"), text => text.Equals("Complete the delivery?"));
            Deliver("80024002", "Deliver", "24000003");
            program.Answer("Yes", "Complete");

            program.Answer("Yes", "Upload");
            Assert.IsType<DeliveryEndPerformanceDataView>(program.ShownView);
            // 1100 lies below the 1200 scanned after loading and is refused.
            Assert.Contains(program.Scan("1100"), text => text.Contains("end mileage must be greater"));
            ((DeliveryEndPerformanceDataView)program.ShownView).EndPlant = "1000";
            Assert.Empty(program.Scan("1350"));
            // the upload runs in its own thread
            for (int wait = 0; wait < 40 && !(program.ShownView is GlLoginView); wait++)
                program.Step(delegate { Thread.Sleep(250); Application.DoEvents(); });
            // The wait is bounded at 40 × 250 ms = 10 s; DoEvents lets the upload thread's results
            // reach the window, and Step bounds each pause.
            Assert.IsType<GlLoginView>(program.ShownView);
            Assert.True(BabelSession.Instance.BabelIsOnline);

            // The upload ends on the login screen, so reading the results back needs a new login.
            Assert.Empty(program.LogIn("LANGE", "tour", "1000"));
            Shipment shipment = BabelSession.Instance.GetShipment("240001", string.Empty, false);
            Assert.Equal("06", shipment.Status);
            // 150 = 1350 scanned at the end less 1200 scanned after loading.
            Assert.Equal(150, shipment.Distance);
            Assert.All(shipment.Deliveries, delivery => Assert.True(delivery.IsUpdated));
            // the empties taken back count against the delivery's return item, not a new one
            Delivery first = shipment.Deliveries.Find(delivery => delivery.Number.EndsWith("80024001"));
            // Item 000010 counts the two fulls delivered, 000020 the two empties 24000011 and
            // 24000012.
            Assert.Equal(new[] { "000010 2", "000020 2" }, first.Items.ConvertAll(item => item.ItemNumber + " " + item.QuantityActual));
            Assert.Equal("0000240001", Assert.Single(BabelSession.Instance.GetContainer("24000001", string.Empty, string.Empty, false)).CustomerNumber);
            IContainer empty = Assert.Single(BabelSession.Instance.GetContainer("24000011", string.Empty, string.Empty, false));
            Assert.Equal(string.Empty, empty.CustomerNumber);
            Assert.False(empty.IsFull);
            IContainer claimed = Assert.Single(BabelSession.Instance.GetContainer("24000021", string.Empty, string.Empty, false));
            Assert.Equal("4", claimed.StockType);
            Assert.Equal("1000", claimed.Plant);
        }

        /// <summary>
        /// Selects the delivery of the ticket, presses the main view's button of the scan screen, scans
        /// the barcodes there and saves.
        /// </summary>
        private void Deliver(string delivery, string button, params string[] barcodes)
        {
            // Scanning the delivery number opens that delivery's main view.
            Assert.Empty(program.Scan(delivery));
            Assert.IsType<DeliveryMainView>(program.ShownView);
            program.Press(button);
            foreach (string barcode in barcodes)
                Assert.Empty(program.Scan(barcode));
            Assert.Empty(program.Press("Complete"));
        }
    }
}
