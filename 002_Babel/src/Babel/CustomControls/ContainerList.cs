using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Vallalor.Babel.CustomControls.BO;

namespace Vallalor.Babel.CustomControls
{
    /// <summary>
    /// List of scanned containers or services, one row per <see cref="IContainerItem"/>.
    /// (Not the business object ContainerList of the sorting area.)
    /// </summary>
    public class ContainerList : BabelListView
    {
        #region Data

        /// <summary>
        /// Columns shown, in the order of the list's columns.
        /// </summary>
        private List<ContainerListColumn> columns = new List<ContainerListColumn>();

        #endregion

        #region Constructors

        /// <summary>
        /// Creates an empty list in details view.
        /// </summary>
        public ContainerList()
        {
            View = System.Windows.Forms.View.Details;
            FullRowSelect = true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets up the columns. A column of width 0 takes the width the others leave.
        /// </summary>
        /// <param name="columns">Columns to show</param>
        /// <param name="largeScreen">VGA screen: the column widths are doubled</param>
        public void Init(List<ContainerListColumn> columns, bool largeScreen)
        {
            // The caller's list object is kept. Its order is the order of the columns and of the
            // texts in each row.
            this.columns = columns;

            int scale = largeScreen ? 2 : 1;
            // The room for the fill columns is the client width less the width of a vertical
            // scroll bar. That width is reserved even when no scroll bar is shown.
            int rest = ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
            int fillColumns = 0;
            foreach (ContainerListColumn column in columns)
            {
                if (column.Width > 0)
                {
                    // Fixed widths are scaled before they are subtracted. Example: client width
                    // 480, scroll bar 26, fixed columns 60 and 50 on a VGA screen gives rest = 480
                    // - 26 - 120 - 100 = 234.
                    rest -= column.Width * scale;
                }
                else
                {
                    fillColumns++;
                }
            }

            Columns.Clear();
            foreach (ContainerListColumn column in columns)
            {
                // The division runs only for a width of 0 or less, so fillColumns is at least 1
                // there. Fill columns share the rest equally, 117 each in the example above, and
                // get 0 if the fixed columns already take more than the width. Headers start empty
                // until SetHeaderTitle fills them.
                Columns.Add(string.Empty, column.Width > 0 ? column.Width * scale : Math.Max(0, rest / fillColumns));
            }
        }

        /// <summary>
        /// Sets the header title of the column of the given type, if the list shows it.
        /// </summary>
        /// <param name="type">Column type</param>
        /// <param name="title">Title</param>
        public void SetHeaderTitle(ContainerListColumnType type, string title)
        {
            // Both counts bound the loop, since the configured and the actual columns can differ
            // before Init. Every column of the type gets the title, not only the first one.
            for (int i = 0; i < columns.Count && i < Columns.Count; i++)
            {
                if (columns[i].Type == type)
                {
                    Columns[i].Text = title;
                }
            }
        }

        /// <summary>
        /// Adds a row for the item.
        /// </summary>
        /// <param name="item">Container or service</param>
        public void AddContainer(IContainerItem item)
        {
            string[] texts = new string[columns.Count];
            for (int i = 0; i < columns.Count; i++)
            {
                // A null text becomes an empty string, so every row has one subitem per column.
                texts[i] = GetText(item, columns[i].Type) ?? string.Empty;
            }
            ListViewItem row = new ListViewItem(texts);
            // The item is kept in Tag; RemoveContainer finds rows through it.
            row.Tag = item;
            Items.Add(row);
        }

        /// <summary>
        /// Removes the row of the container with the barcode of the item
        /// (the item may be another object for the same container).
        /// </summary>
        /// <param name="item">Container</param>
        public void RemoveContainer(IContainerItem item)
        {
            foreach (ListViewItem row in Items)
            {
                IContainerItem shown = row.Tag as IContainerItem;
                // Rows are matched by displayed barcode, not by reference, so another object for
                // the same container removes the row. Only the first match goes, and returning at
                // once keeps the changed collection from being enumerated further.
                if (shown != null && shown.DisplayedBarcode == item.DisplayedBarcode)
                {
                    Items.Remove(row);
                    return;
                }
            }
        }

        /// <summary>
        /// Text of an item in a column.
        /// </summary>
        /// <param name="item">Item</param>
        /// <param name="type">Column type</param>
        /// <returns>the text</returns>
        private static string GetText(IContainerItem item, ContainerListColumnType type)
        {
            switch (type)
            {
                case ContainerListColumnType.Barcode:
                case ContainerListColumnType.barcode:
                case ContainerListColumnType.Container:
                    return item.DisplayedBarcode;
                case ContainerListColumnType.ContainerType:
                    return item.DisplayedContainerType;
                case ContainerListColumnType.Material:
                case ContainerListColumnType.MaterialNumber:
                case ContainerListColumnType.HARDWARE_SHORT_NUMBER:
                    return item.DisplayedMaterialNumber;
                case ContainerListColumnType.Description:
                case ContainerListColumnType.HARDWARE_SERVICE_DESCRIPTION:
                    return item.DisplayedMaterialDescr;
                case ContainerListColumnType.Type:
                case ContainerListColumnType.ScannedType:
                case ContainerListColumnType.DestinationType:
                    return item.DisplayedScannedType;
                // A column type without a text mapping shows an empty cell.
                default:
                    return string.Empty;
            }
        }

        #endregion
    }
}
