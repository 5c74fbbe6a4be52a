/*
 * Exercises ProductList through a three-column list built by NewList. The tests cover header
 * titles that apply only to configured columns, the product column taking the leftover width, the
 * selected row's material number, and single-check behaviour in which only user changes reach the
 * check handler. Each list is filled with Item, a product line whose fields are fixed except the
 * material number.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.CustomControls.BO;
using Xunit;

namespace Babel.Tests.Controls
{
    /// <summary>
    /// The product list of the delivery, picking and toll manufacturing screens.
    /// </summary>
    [Collection("WinForms")]
    public class ProductListTests
    {
        /// <summary>
        /// Only the material number varies, and the description is built from it, so "100200" shows
        /// as "Oxygen 100200" in the product column.
        /// </summary>
        private class Item : IProductItem
        {
            private readonly string materialNumber;

            public Item(string materialNumber)
            {
                this.materialNumber = materialNumber;
            }

            public DisplayType DisplayType { get { return DisplayType.Product; } }
            public string DisplayedDescription { get { return "Oxygen " + materialNumber; } }
            public string DisplayedMaterialNumber { get { return materialNumber; } }
            public decimal DisplayedQuantityActual { get { return 2; } }
            public decimal DisplayedQuantityOrdered { get { return 5; } }
            public string DisplayedSalesUnit { get { return "ST"; } }
            public string DisplayedStatus { get { return "FULL"; } }
            public string DisplayedVolume { get { return "50"; } }
            public string DisplayedVolumeUnit { get { return "L"; } }
            public string DisplayedItemType { get { return string.Empty; } }
            public string DisplayedStockType { get { return string.Empty; } }
            public string DisplayedStorageLocation { get { return "0001"; } }
            public string DisplayedContainerType { get { return "CYL"; } }
            public bool IsCustomerOwned { get { return false; } }
            public bool IsError { get { return false; } }
            /// <summary>
            /// The setter discards its value, so Modified reads true whatever the list writes to
            /// it.
            /// </summary>
            public bool Modified { get { return true; } set { } }
        }

        /// <summary>
        /// The columns are Product, Material and QuantityActual with widths 0, 66 and 30. The first
        /// test shows that the product column's 0 becomes the remaining width. The last Init
        /// argument turns checkboxes on.
        /// </summary>
        private static ProductList NewList(bool checkable, params IProductItem[] items)
        {
            ProductList list = new ProductList();
            list.Size = new System.Drawing.Size(231, 190);
            List<ProductListColumn> columns = new List<ProductListColumn>();
            columns.Add(new ProductListColumn(ProductListColumnType.Product, 0));
            columns.Add(new ProductListColumn(ProductListColumnType.Material, 66));
            columns.Add(new ProductListColumn(ProductListColumnType.QuantityActual, 30));
            list.Init(columns, false, false, true, 0, 0, false, checkable);
            list.SetItems(new List<IProductItem>(items));
            return list;
        }

        [Fact]
        public void RowsShowTheConfiguredColumnsAndTheProductColumnTakesTheRestOfTheWidth()
        {
            using (ProductList list = NewList(false, new Item("100200")))
            {
                list.SetHeaderTitle(ProductListColumnType.Material, "Material");
                // StockType is not one of the columns, so its title must not appear anywhere; the
                // header array below checks exactly that.
                list.SetHeaderTitle(ProductListColumnType.StockType, "Stock type");

                Assert.Equal(new[] { string.Empty, "Material", string.Empty }, new[] { list.Columns[0].Text, list.Columns[1].Text, list.Columns[2].Text });
                // 96 is the sum of the fixed widths 66 and 30, so the product column gets the
                // client width minus the vertical scroll bar width minus 96.
                Assert.Equal(list.ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 96, list.Columns[0].Width);
                ListViewItem row = list.Items[0];
                Assert.Equal(new[] { "Oxygen 100200", "100200", "2" }, new[] { row.SubItems[0].Text, row.SubItems[1].Text, row.SubItems[2].Text });
            }
        }

        [Fact]
        public void SelectedMaterialNumberIsThatOfTheSelectedRowOrEmpty()
        {
            using (Form form = new Form())
            {
                ProductList list = NewList(false, new Item("100200"), new Item("300400"));
                form.Controls.Add(list);
                form.Show();
                // With no row selected the result is an empty string, not null.
                Assert.Equal(string.Empty, list.getSelectedMaterialNumber());

                list.Items[1].Selected = true;

                Assert.Equal("300400", list.getSelectedMaterialNumber());
            }
        }

        [Fact]
        public void CheckingAnItemUnchecksTheOtherAndReportsOnlyTheUsersChange()
        {
            Item first = new Item("100200");
            Item second = new Item("300400");
            using (ProductList list = NewList(true, first, second))
            {
                List<string> reports = new List<string>();
                list.SetHandler(null, null, delegate(IProductItem item, bool itemChecked)
                {
                    reports.Add(item.DisplayedMaterialNumber + ":" + itemChecked);
                });

                // Checking the first item from code produces no report. Checking the second row
                // then unchecks the first, and that user change is the only report.
                list.CheckItem(first);
                list.Items[1].Checked = true;

                Assert.False(list.Items[0].Checked);
                Assert.Equal(new[] { "300400:True" }, reports.ToArray());

                // Unchecking is reported too, with itemChecked false.
                list.Items[1].Checked = false;

                Assert.Equal(new[] { "300400:True", "300400:False" }, reports.ToArray());
            }
        }
    }
}
