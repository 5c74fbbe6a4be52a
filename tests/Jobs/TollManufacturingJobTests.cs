using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;
using Xunit;

namespace Babel.Tests.Jobs
{
    /// <summary>
    /// Toll manufacturing through the program's own classes as Program.Main joins them, against the
    /// SAP stand-in (its purchase order 4525000001 from SapWasData.txt: 3 oxygen with their batch,
    /// 2 nitrogen whose batch is entered on receipt; the toll filler's cylinders 25000011-25000014).
    /// </summary>
    [Collection("Logger")]
    public class TollManufacturingJobTests : IDisposable
    {
        private readonly StandInProgram program = new StandInProgram();

        public void Dispose()
        {
            program.Dispose();
        }

        [Fact]
        public void ACompletedReceiptLowersTheOpenQuantitiesOfThePurchaseOrder()
        {
            Assert.Empty(program.LogIn("KRAUSE", "entladen", "1000"));
            Assert.Empty(program.Choose(Transactions.TollManufacturing));
            // An unknown purchase order number is reported, and the number entry view stays shown,
            // so the next scan is again read as a purchase order number.
            Assert.Contains(program.Scan("4599999999"), text => text.Contains("4599999999 was not found"));
            Assert.IsType<TollEnterPoNumberView>(program.ShownView);

            Assert.Empty(program.Scan("4525000001"));
            Assert.IsType<TollDisplayPoDetailsView>(program.ShownView);
            Assert.Empty(program.Enter());
            Assert.Empty(program.Scan("25000011"));
            Assert.Empty(program.Scan("25000013"));
            // The batch view comes up only after the cylinder scans, and the scan that follows is
            // read as the batch.
            Assert.IsType<TollEnterBatchView>(program.ShownView);
            Assert.Empty(program.Scan("N2501"));
            Assert.Empty(program.Press("Complete"));
            Assert.IsType<TollEnterPoNumberView>(program.ShownView);

            // Scanning the same order again loads it anew. Its ordered quantities are now 2 and 1:
            // each is one below the 3 and 2 of the order, one for each cylinder received.
            Assert.Empty(program.Scan("4525000001"));
            List<PurchaseOrderItem> items = ((PurchaseOrder)BabelSession.Instance.ScannedDeliverable).Items.ConvertAll(item => (PurchaseOrderItem)item);
            Assert.Equal(new decimal[] { 2, 1 }, items.ConvertAll(item => item.QuantityOrdered));
        }
    }
}
