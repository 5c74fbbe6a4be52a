namespace Vallalor.Babel.CustomControls.BO
{
    /// <summary>
    /// A column of a <see cref="Vallalor.Babel.CustomControls.ProductList"/>: what it shows and how wide it is.
    /// </summary>
    public class ProductListColumn
    {
        #region Data

        /// <summary>
        /// The type is stored as given, and an alias such as Description has the same value as
        /// Product, so the two cannot be told apart.
        /// </summary>
        private ProductListColumnType type;
        /// <summary>
        /// Fixed after construction, since neither field has a setter.
        /// </summary>
        private int width;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a column.
        /// </summary>
        /// <param name="type">What the column shows</param>
        /// <param name="width">Width on a small screen; 0 takes the width the other columns leave</param>
        public ProductListColumn(ProductListColumnType type, int width)
        {
            this.type = type;
            this.width = width;
        }

        #endregion

        #region Properties

        /// <summary>
        /// What the column shows.
        /// </summary>
        public ProductListColumnType Type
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

        #endregion
    }
}
