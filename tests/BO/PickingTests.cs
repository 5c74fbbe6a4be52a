/*
 * Checks that a delivery item and a palletisation recognise a container by its barcode, not by the
 * object instance, both when adding and when removing it. Each test builds separate Cylinder
 * objects with equal barcodes, as when SAP returns the same container twice.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.SapWas;
using Xunit;

namespace Babel.Tests.BO
{
    /// <summary>
    /// Picking and palletising decide by the picked containers whether a scanned container is already there.
    /// </summary>
    [Collection("Session")]
    public class PickingTests
    {
        [Fact]
        public void ContainerScannedAgainIsAlreadyPickedAndRemovingItFreesTheItem()
        {
            DeliveryItem item = new DeliveryItem();
            item.AddPickedContainer(NewCylinder("4711"));

            // the same container read again from SAP is another instance
            Cylinder scannedAgain = NewCylinder("4711");
            Assert.True(item.ContainerIsAlreadyPicked(scannedAgain));
            Assert.False(item.ContainerIsAlreadyPicked(NewCylinder("4712")));

            // Removing by the other instance must still free the picked container, leaving the
            // item with no quantity.
            item.RemovePickedContainer(scannedAgain);
            Assert.False(item.ContainerIsAlreadyPicked(scannedAgain));
            Assert.Equal(0, item.QuantityActual);
        }

        [Fact]
        public void CylinderOnPalletKnowsItsPalletOnlyOnceAndTakenOffItIsFree()
        {
            Pallet pallet = new Pallet();
            pallet.Barcode = "P1";
            Palletisation palletisation = new Palletisation(pallet);
            Cylinder cylinder = NewCylinder("4711");
            ZMCT_S_PRODUCT product = new ZMCT_S_PRODUCT();
            product.PRODUCTNUMBER = "100001";
            cylinder.FullProduct = new Product(product);
            cylinder.IsFull = true;

            palletisation.AddCylinder(cylinder);
            Assert.Same(pallet, cylinder.Pallet);
            Assert.Equal("P1", cylinder.PalletBarcode);
            // Another instance with the same barcode is refused, so a cylinder cannot sit on the
            // pallet twice.
            Assert.Throws<ContainerAlreadyPickedException>(() => palletisation.AddCylinder(NewCylinder("4711")));

            palletisation.RemoveCylinder(cylinder);
            Assert.Null(cylinder.Pallet);
            Assert.Equal(0, pallet.Cylinder.Count);
        }

        /// <summary>
        /// Only the barcode is set, so two calls with one barcode give distinct objects that match
        /// by barcode alone.
        /// </summary>
        private static Cylinder NewCylinder(string barcode)
        {
            Cylinder cylinder = new Cylinder();
            cylinder.Barcode = barcode;
            return cylinder;
        }
    }
}
