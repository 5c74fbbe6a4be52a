/*
 * Wraps a scanned container for display in a container list. It adds a position type and a
 * selection status, which callers set after construction. The IContainerItem members build every
 * displayed text from the wrapped container, choosing the full or the empty data by its IsFull
 * flag.
 */
using System;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.Process;
using Vallalor.Babel.Resources;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// A scanned container in a list of containers (sorting area, container services, container list),
    /// with the status it was scanned for and what is done with it.
    /// </summary>
    public class ContainerListPosition : IContainerItem
    {
        private IContainer container;
        /// <summary>
        /// Both the position type and the status start as None and stay so until a caller sets
        /// them; the constructor never touches them.
        /// </summary>
        private ContainerListPositionType positionType = ContainerListPositionType.None;
        private SelectionItemType status = SelectionItemType.None;

        /// <summary>
        /// The shared text singleton is taken once per position; DisplayedScannedType uses it for
        /// the localized FULL or EMPTY text.
        /// </summary>
        private BabelResourceManager manager = BabelResourceManager.Instance;

        public ContainerListPosition(IContainer container)
        {
            // Every property below reads from this container, so a position built with null throws
            // on first display.
            this.container = container;
        }

        public IContainer Container
        {
            get { return container; }
        }

        public string Barcode
        {
            get { return container.Barcode; }
        }

        public ContainerListPositionType PositionType
        {
            get { return positionType; }
            set { positionType = value; }
        }

        public SelectionItemType Status
        {
            get { return status; }
            set { status = value; }
        }

        #region IContainerItem Members

        public string DisplayedBarcode
        {
            get { return container.Barcode; }
        }

        public string DisplayedContainerType
        {
            get { return container.GetNameString(); }
        }

        public string DisplayedMaterialNumber
        {
            // A full container shows its full material number; any other shows its empty one. A
            // container with IsFull false shows MatNrEmpty.
            get { return container.IsFull ? container.MatNrFull : container.MatNrEmpty; }
        }

        public string DisplayedScannedType
        {
            get { return container.IsFull ? manager.GetString("FULL") : manager.GetString("EMPTY"); }
        }

        public string DisplayedMaterialDescr
        {
            get
            {
                Product product = container.IsFull ? container.FullProduct : container.EmptyProduct;
                // When the product for the current fill state is missing, the description column
                // shows an empty string instead of failing.
                return product != null ? product.GetProductDescription().Description : string.Empty;
            }
        }

        #endregion
    }
}
