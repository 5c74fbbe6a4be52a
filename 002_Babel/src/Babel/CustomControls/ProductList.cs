using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Vallalor.Babel.CustomControls.BO;

namespace Vallalor.Babel.CustomControls
{
    /// <summary>
    /// List of the products of a delivery, picking list, pallet, inventory …, one row per
    /// <see cref="IProductItem"/>, with the columns the SAP list configuration chooses.
    /// If the list is checkable, at most one item is checked.
    /// </summary>
    public class ProductList : BabelListView
    {
        /// <summary>
        /// Called when the user checks or unchecks an item.
        /// </summary>
        /// <param name="item">Item</param>
        /// <param name="itemChecked">Is the item checked now?</param>
        public delegate void ItemCheckedEventHandler(IProductItem item, bool itemChecked);

        #region Data

        /// <summary>
        /// Columns shown, in the order of the list's columns.
        /// </summary>
        private List<ProductListColumn> columns = new List<ProductListColumn>();

        /// <summary>
        /// The checked item, or null.
        /// </summary>
        private IProductItem checkedItem = null;

        /// <summary>
        /// True while the list itself changes check marks; such changes are not reported.
        /// </summary>
        private bool changingChecks = false;

        /// <summary>
        /// These are single handlers set through SetHandler, not multicast events. Each call of
        /// SetHandler replaces all three.
        /// </summary>
        private EventHandler itemActivateHandler = null;
        private ColumnClickEventHandler columnClickHandler = null;
        private ItemCheckedEventHandler itemCheckedHandler = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates an empty list in details view.
        /// </summary>
        public ProductList()
        {
            View = System.Windows.Forms.View.Details;
            FullRowSelect = true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets up the columns. A column of width 0 takes the width the others leave.
        /// itemInfo, the fourth flag, sortingType and extraloadType come from the SAP list configuration
        /// as well; the list shows the items in the order it gets them.
        /// </summary>
        /// <param name="columns">Columns to show</param>
        /// <param name="itemInfo">Item info flag of the list configuration</param>
        /// <param name="largeScreen">VGA screen: the column widths are doubled</param>
        /// <param name="flag">Fourth flag of the callers (false only for palletising)</param>
        /// <param name="sortingType">Sorting type of the list configuration</param>
        /// <param name="extraloadType">Extra load type of the list configuration</param>
        /// <param name="boldText">Show the rows in bold</param>
        /// <param name="checkable">Show check boxes</param>
        public void Init(List<ProductListColumn> columns, bool itemInfo, bool largeScreen, bool flag,
            int sortingType, int extraloadType, bool boldText, bool checkable)
        {
            this.columns = columns;
            // This is set before any row is added, so every row gets a check box.
            CheckBoxes = checkable;
            // A new font is built from the current one, so only the style changes while the family
            // and size stay.
            Font = new Font(Font.FontFamily, Font.Size, boldText ? FontStyle.Bold : FontStyle.Regular);

            int scale = largeScreen ? 2 : 1;
            // Same width rule as in ContainerList. Example: client width 240, scroll bar 13, fixed
            // columns 100 and 60 on a small screen gives rest = 240 - 13 - 160 = 67 for the fill
            // columns.
            int rest = ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
            int fillColumns = 0;
            foreach (ProductListColumn column in columns)
            {
                if (column.Width > 0)
                {
                    rest -= column.Width * scale;
                }
                else
                {
                    fillColumns++;
                }
            }

            Columns.Clear();
            foreach (ProductListColumn column in columns)
            {
                // Only reached for a width of 0 or less, so fillColumns is at least 1. A rest
                // below 0 gives the fill columns width 0.
                Columns.Add(string.Empty, column.Width > 0 ? column.Width * scale : Math.Max(0, rest / fillColumns));
            }
        }

        /// <summary>
        /// Sets the header title of the column of the given type, if the list shows it.
        /// </summary>
        /// <param name="type">Column type</param>
        /// <param name="title">Title</param>
        public void SetHeaderTitle(ProductListColumnType type, string title)
        {
            // Both counts bound the loop, since the configured and the actual columns can differ
            // before Init. Every column of the type gets the title.
            for (int i = 0; i < columns.Count && i < Columns.Count; i++)
            {
                if (columns[i].Type == type)
                {
                    Columns[i].Text = title;
                }
            }
        }

        /// <summary>
        /// Sets the handlers of the list's events; null removes a handler.
        /// The sender of itemActivate and columnClick is the list.
        /// </summary>
        /// <param name="itemActivate">Item activated</param>
        /// <param name="columnClick">Column header clicked</param>
        /// <param name="itemChecked">Item checked or unchecked by the user</param>
        public void SetHandler(EventHandler itemActivate, ColumnClickEventHandler columnClick, ItemCheckedEventHandler itemChecked)
        {
            // All three are replaced together. Passing null for one of them removes only that
            // handler.
            itemActivateHandler = itemActivate;
            columnClickHandler = columnClick;
            itemCheckedHandler = itemChecked;
        }

        /// <summary>
        /// Shows the given items instead of the current ones; none is checked.
        /// </summary>
        /// <param name="items">Items</param>
        public void SetItems(List<IProductItem> items)
        {
            // OnItemChecked ignores every ItemChecked raised while the rows are rebuilt, so no
            // rebuild step is reported as a user change.
            changingChecks = true;
            try
            {
                // Repainting is held back until all rows are added.
                BeginUpdate();
                Items.Clear();
                // The old checked item goes with its row, so the record is reset together with the
                // rows.
                checkedItem = null;
                foreach (IProductItem item in items)
                {
                    Items.Add(CreateRow(item));
                }
                EndUpdate();
            }
            finally
            {
                // The flag is reset in finally, so a failure while adding rows does not leave the
                // list ignoring later user checks.
                changingChecks = false;
            }
        }

        /// <summary>
        /// Adds a row for the item.
        /// </summary>
        /// <param name="item">Item</param>
        public void AddItem(IProductItem item)
        {
            // A new row is never reported as checked, even if adding it raises ItemChecked.
            changingChecks = true;
            try
            {
                Items.Add(CreateRow(item));
            }
            finally
            {
                changingChecks = false;
            }
        }

        /// <summary>
        /// Checks the item and unchecks all others, without reporting it.
        /// </summary>
        /// <param name="item">Item</param>
        public void CheckItem(IProductItem item)
        {
            // This goes through SetChecked, which sets the flag, so the handler is not called for
            // this check.
            SetChecked(item);
        }

        /// <summary>
        /// Material number of the selected item.
        /// </summary>
        /// <returns>the material number, or an empty string if no item is selected</returns>
        public string getSelectedMaterialNumber()
        {
            // Only the first selected index is read.
            if (SelectedIndices.Count > 0)
            {
                // A row whose Tag is not a product item gives an empty string, the same as no
                // selection.
                IProductItem item = Items[SelectedIndices[0]].Tag as IProductItem;
                if (item != null)
                {
                    return item.DisplayedMaterialNumber;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Creates the row of an item; items in error are shown in red.
        /// </summary>
        /// <param name="item">Item</param>
        /// <returns>the row</returns>
        private ListViewItem CreateRow(IProductItem item)
        {
            string[] texts = new string[columns.Count];
            for (int i = 0; i < columns.Count; i++)
            {
                texts[i] = GetText(item, columns[i].Type) ?? string.Empty;
            }
            ListViewItem row = new ListViewItem(texts);
            row.Tag = item;
            // Only the fore color marks an error row; its texts stay the same.
            if (item.IsError)
            {
                row.ForeColor = Color.Red;
            }
            return row;
        }

        /// <summary>
        /// Text of an item in a column.
        /// </summary>
        /// <param name="item">Item</param>
        /// <param name="type">Column type</param>
        /// <returns>the text</returns>
        private static string GetText(IProductItem item, ProductListColumnType type)
        {
            switch (type)
            {
                case ProductListColumnType.Product:
                    return item.DisplayedDescription;
                case ProductListColumnType.Material:
                    return item.DisplayedMaterialNumber;
                case ProductListColumnType.Status:
                    return item.DisplayedStatus;
                case ProductListColumnType.QuantityOrdered:
                    return item.DisplayedQuantityOrdered.ToString();
                case ProductListColumnType.QuantityActual:
                    return item.DisplayedQuantityActual.ToString();
                case ProductListColumnType.QuantityUnit:
                    return item.DisplayedSalesUnit;
                case ProductListColumnType.Volume:
                    return item.DisplayedVolume;
                case ProductListColumnType.VolumeUnit:
                    return item.DisplayedVolumeUnit;
                case ProductListColumnType.ItemType:
                    return item.DisplayedItemType;
                case ProductListColumnType.StorageLocation:
                    return item.DisplayedStorageLocation;
                case ProductListColumnType.StockType:
                    return item.DisplayedStockType;
                // A column type without a text mapping shows an empty cell.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Checks the item (null: none) and unchecks all others, without reporting it.
        /// </summary>
        /// <param name="item">Item</param>
        private void SetChecked(IProductItem item)
        {
            // The flag must be set first because setting row.Checked raises ItemChecked for every
            // row that changes.
            changingChecks = true;
            try
            {
                checkedItem = item;
                foreach (ListViewItem row in Items)
                {
                    // Rows are compared with the item by reference through Tag. Passing null
                    // unchecks every row.
                    row.Checked = item != null && row.Tag == item;
                }
            }
            finally
            {
                changingChecks = false;
            }
        }

        #endregion

        #region Event handling

        /// <summary>
        /// Passes the activation on to the handler.
        /// </summary>
        /// <param name="e">Event data</param>
        protected override void OnItemActivate(EventArgs e)
        {
            // The base call raises the public event first, then the handler set through SetHandler
            // runs.
            base.OnItemActivate(e);
            if (itemActivateHandler != null)
            {
                itemActivateHandler(this, e);
            }
        }

        /// <summary>
        /// Passes the column click on to the handler.
        /// </summary>
        /// <param name="e">Event data</param>
        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            // The base call raises the public event first, then the handler set through SetHandler
            // runs.
            base.OnColumnClick(e);
            if (columnClickHandler != null)
            {
                columnClickHandler(this, e);
            }
        }

        /// <summary>
        /// When the user checks an item, unchecks the others; reports the change to the handler.
        /// </summary>
        /// <param name="e">Event data</param>
        protected override void OnItemChecked(ItemCheckedEventArgs e)
        {
            base.OnItemChecked(e);
            // Changes made by the list itself in SetItems, AddItem and SetChecked stop here and
            // are not passed on.
            if (changingChecks)
            {
                return;
            }

            IProductItem item = e.Item.Tag as IProductItem;
            bool itemChecked = e.Item.Checked;
            // Nothing is reported when the new state matches the record. That covers checking the
            // item that is already checked and unchecking a row that was not the checked one.
            if (itemChecked == (item != null && item == checkedItem))
            {
                // no change
                return;
            }

            // Checking an item unchecks all others, so at most one stays checked. Unchecking
            // clears the record and all rows. The marks are set before the handler runs, so the
            // handler sees the final state.
            SetChecked(itemChecked ? item : null);
            if (itemCheckedHandler != null)
            {
                itemCheckedHandler(item, itemChecked);
            }
        }

        #endregion
    }
}
