using System.Collections.Generic;

namespace Vallalor.Babel.CustomControls.BO
{
    /// <summary>
    /// A column of a <see cref="Vallalor.Babel.CustomControls.ContainerList"/>: what it shows and how wide it is.
    /// </summary>
    public class ContainerListColumn
    {
        #region Data

        private ContainerListColumnType type;
        private int width;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a column.
        /// </summary>
        /// <param name="type">What the column shows</param>
        /// <param name="width">Width on a small screen; 0 takes the width the other columns leave</param>
        public ContainerListColumn(ContainerListColumnType type, int width)
        {
            this.type = type;
            this.width = width;
        }

        #endregion

        #region Properties

        /// <summary>
        /// What the column shows.
        /// </summary>
        public ContainerListColumnType Type
        {
            get { return type; }
        }

        /// <summary>
        /// Width on a small screen; 0 takes the width the other columns leave.
        /// </summary>
        public int Width
        {
            get { return width; }
        }

        /// <summary>
        /// The columns of the sorting area list: barcode, container type, material and scanned type.
        /// </summary>
        public static List<ContainerListColumn> DefaultColums
        {
            get
            {
                // A new list is built on each read, so a caller may change it without affecting
                // other callers.
                List<ContainerListColumn> columns = new List<ContainerListColumn>();
                // Barcode has width 0, so it takes whatever the other three columns leave after
                // their 50 + 66 + 40 = 156 pixels.
                columns.Add(new ContainerListColumn(ContainerListColumnType.Barcode, 0));
                columns.Add(new ContainerListColumn(ContainerListColumnType.ContainerType, 50));
                columns.Add(new ContainerListColumn(ContainerListColumnType.MaterialNumber, 66));
                columns.Add(new ContainerListColumn(ContainerListColumnType.Type, 40));
                return columns;
            }
        }

        #endregion
    }
}
