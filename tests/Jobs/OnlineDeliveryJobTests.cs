using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using Vallalor.Babel.BO;
using Vallalor.Babel.Config;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.Printing.ESign;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;
using Xunit;

namespace Babel.Tests.Jobs
{
    /// <summary>
    /// The online delivery through the program's own classes as Program.Main joins them,
    /// against the SAP stand-in: KOCH delivers two oxygen cylinders of delivery 80022001 to the
    /// Schlosserei Weber, takes two empties back, prints the delivery note and completes it with the
    /// signature the handheld left in eSign/Actual.
    /// </summary>
    [Collection("Logger")]
    public class OnlineDeliveryJobTests : IDisposable
    {
        /// <summary>
        /// The private field is written through reflection; if it is renamed, GetField returns null
        /// and the constructor's SetValue throws a NullReferenceException.
        /// </summary>
        private static readonly FieldInfo soapAddressBase = typeof(BabelConfig).GetField("soapAddressBase", BindingFlags.Instance | BindingFlags.NonPublic);

        private readonly BabelResourceManager manager = BabelResourceManager.Instance;
        private readonly string configuredSoapAddress = BabelConfig.Configuration.SoapAdressBase;
        private readonly StandInProgram program = new StandInProgram();

        public OnlineDeliveryJobTests()
        {
            // the e-signature goes through the SOAP proxy to the same stand-in
            soapAddressBase.SetValue(BabelConfig.Configuration, BabelConfig.Configuration.AddressBase.Replace("/mct/", "/sap/bc/soap/rfc/"));
        }

        public void Dispose()
        {
            program.Dispose();
            // Restored after program.Dispose, which restores AddressBase in its own turn.
            soapAddressBase.SetValue(BabelConfig.Configuration, configuredSoapAddress);
        }

        [Fact]
        public void TwoFullCylindersDeliveredAndTwoEmptiesTakenBackAreProcessed()
        {
            Assert.Empty(program.LogIn("KOCH", "liefern", "1000"));
            program.Choose(Transactions.OnlineDelivery);
            Assert.Empty(program.Scan("80022001"));
            Assert.IsType<DeliveryMainView>(program.ShownView);

            Assert.Empty(program.Press(manager.GetString("CUSTOMERDETAILS_BUTTON_DELIVER")));
            ProductList list = ((DeliveryHandlerView)program.ShownView).ProductList;
            Assert.Equal(new[] { manager.GetString("PRODUCT"), manager.GetString("DELIVERYDETAILS_LABEL_ORDERED"), manager.GetString("DELIVERYDETAILS_LABEL_DELIVERED") },
                new[] { list.Columns[0].Text, list.Columns[1].Text, list.Columns[2].Text });
            Assert.Empty(program.Scan("220001"));
            Assert.Empty(program.Scan("220002"));
            Assert.Empty(program.Press(manager.GetString("LABEL_BUTTON_COMPLETE")));
            Assert.Empty(program.Press(manager.GetString("CUSTOMERDETAILS_BUTTON_RETURN")));
            Assert.Empty(program.Scan("220011"));
            Assert.Empty(program.Scan("220012"));
            // liquid nitrogen is a full product: it is not taken back as an empty
            Assert.Contains(program.Scan("500001"), text => text.Contains("500001") && text.Contains("cannot be returned as empty"));
            Assert.Empty(program.Press(manager.GetString("LABEL_BUTTON_COMPLETE")));

            Assert.Empty(program.Press(manager.GetString("CUSTOMERDETAILS_BUTTON_PRINT")));
            Assert.Empty(program.Press(manager.GetString("CUSTOMERDETAILS_BUTTON_PRINT")));
            // The printed note is the text file named after the delivery number in the eSign
            // Actual folder.
            string note = File.ReadAllText(AESign.GetESignPath() + AESign.ActualFolder + Path.DirectorySeparatorChar + "80022001.TXT");
            Assert.Contains("Schlosserei Weber", note);
            Assert.Contains("2 ST Delivered", note);
            Assert.Contains("000010  100001", note);
            Assert.Contains("2 ST Empties returned", note);

            // the signature as the handheld leaves it; the stand-in keeps what it is sent beside itself
            using (Bitmap signature = new Bitmap(120, 40))
                signature.Save(AESign.GetFileName("80022001"), ImageFormat.Png);
            string signed = Path.Combine(Vallalor.Utils.Path.GetDirectoryName(typeof(OnlineDeliveryJobTests).Assembly.CodeBase), "..", "..", "bin", "ESign", "80022001.jpg");
            File.Delete(signed);
            // Every dialog is answered Yes; none of their texts may name the delivery, which would
            // be an error about it.
            Assert.DoesNotContain(program.Answer("Yes", manager.GetString("CUSTOMERDETAILS_BUTTON_COMPLETE")), text => text.Contains("80022001"));
            Assert.IsType<DeliveryEnterDeliveryNumberView>(program.ShownView);

            Assert.Contains(program.Scan("80022001"), text => text.Contains("80022001 has already been processed"));
            // The containers were scanned as 220001 and 220002 but are looked up here by their
            // zero-padded barcodes.
            foreach (string barcode in new string[] { "00220001", "00220002" })
            {
                IContainer delivered = Assert.Single(BabelSession.Instance.GetContainer(barcode, string.Empty, string.Empty, false));
                Assert.Equal("0000220001", delivered.LockNumber);
                Assert.Equal("01", delivered.LockType);
            }
            foreach (string barcode in new string[] { "00220011", "00220012" })
            {
                // Returned empties lose their lock and are booked into plant 1000, storage
                // location 0002.
                IContainer empty = Assert.Single(BabelSession.Instance.GetContainer(barcode, string.Empty, string.Empty, false));
                Assert.True(empty.IsEmpty);
                Assert.Equal("1000", empty.Plant);
                Assert.Equal("0002", empty.StorageLoc);
                Assert.Equal(string.Empty, empty.LockNumber);
            }
            Assert.True(new FileInfo(signed).Length > 0);
        }

        [Fact]
        public void ContainerServicesDeclinedAreNotCharged()
        {
            Assert.Empty(program.LogIn("KOCH", "liefern", "1000"));
            program.Choose(Transactions.OnlineDelivery);
            Assert.Empty(program.Scan("80022002"));
            Assert.Empty(program.Press(manager.GetString("CUSTOMERDETAILS_BUTTON_DELIVER")));
            Assert.Empty(program.Scan("220003"));
            Assert.Empty(program.Press(manager.GetString("LABEL_BUTTON_COMPLETE")));

            // the customer's own cylinder has a test fee; the user does not add it to the delivery
            Assert.Contains(manager.GetString("DIALOG_ADD_CONTAINER_SERVICES2DELIVERY"),
                program.Answer(new string[] { "Yes", "No" }, manager.GetString("CUSTOMERDETAILS_BUTTON_COMPLETE")));
            Assert.IsType<DeliveryEnterDeliveryNumberView>(program.ShownView);

            List<CServiceItemContainer> services = new List<CServiceItemContainer>();
            // GetContainerServiceQty fills the list passed to it; the test fee is still listed for
            // the cylinder because it was not charged with the delivery.
            BabelSession.Instance.GetContainerServiceQty(new List<IContainer>(BabelSession.Instance.GetContainer("00220003", string.Empty, string.Empty, false)), false, services);
            Assert.Equal("220901", Assert.Single(services).CServiceItemContainerData.SERVICE_MATNR);
        }
    }
}
