/*
 * Checks that ContainerList.RemoveContainer matches rows by the item's barcode rather than by
 * object identity. A fresh Position carrying "A-1" removes the row that a different Position
 * instance added.
 */
using System.Linq;
using System.Windows.Forms;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.CustomControls.BO;
using Xunit;

namespace Babel.Tests.Controls
{
    /// <summary>
    /// The list of scanned containers of the sorting area and container services screens.
    /// </summary>
    [Collection("WinForms")]
    public class ContainerListTests
    {
        /// <summary>
        /// A minimal IContainerItem in which only the barcode varies, so two instances differ in
        /// nothing else.
        /// </summary>
        private class Position : IContainerItem
        {
            private readonly string barcode;

            public Position(string barcode)
            {
                this.barcode = barcode;
            }

            public string DisplayedBarcode { get { return barcode; } }
            public string DisplayedContainerType { get { return "CYL"; } }
            public string DisplayedMaterialNumber { get { return "100200"; } }
            public string DisplayedScannedType { get { return "FULL"; } }
            public string DisplayedMaterialDescr { get { return "Oxygen"; } }
        }

        [Fact]
        public void RemoveContainerRemovesTheRowOfTheSameBarcodeEvenFromAnotherPosition()
        {
            using (ContainerList list = new ContainerList())
            {
                list.Init(ContainerListColumn.DefaultColums, false);
                list.AddContainer(new Position("A-1"));
                list.AddContainer(new Position("A-2"));

                list.RemoveContainer(new Position("A-1"));

                // Every other field is the same for both items, so a single remaining row whose
                // first sub-item reads A-2 shows that only the matching row was removed.
                Assert.Equal("A-2", Assert.Single(list.Items.Cast<ListViewItem>()).SubItems[0].Text);
            }
        }
    }
}
