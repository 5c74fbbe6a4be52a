using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;

namespace Vallalor.Babel.Workflow.Helper.SortingArea
{
    /// <summary>
    /// The containers of a sorting area that are not booked (neither delivered nor moved), as a deliverable
    /// with one item.
    /// </summary>
    public class ContainerList : IDeliverable
    {
        private List<IItem> items = new List<IItem>();
        private bool picked = false;
        private string number = String.Empty;

        public bool IsPicked
        {
            get { return picked; }
            set { picked = value; }
        }

        public bool IsLoaded
        {
            get { return false; }
            set { }
        }

        public string Number
        {
            get { return number; }
            set { number = value; }
        }

        public List<IItem> Items
        {
            get { return items; }
        }
    }

    /// <summary>
    /// The item of a container list: the listed containers.
    /// </summary>
    public class ContainerListItem : AItem, IItem
    {
        private string itemNumber = String.Empty;
        private string matNr = String.Empty;

        /// <summary>
        /// Lists the container.
        /// </summary>
        /// <exception cref="ContainerAlreadyDeliveredException">The container is already listed.</exception>
        public void Add(IContainer container)
        {
            if (ContainerIsAlreadyPicked(container))
            {
                throw new ContainerAlreadyDeliveredException();
            }
            AddPickedContainer(container);
        }

        public void Remove(IContainer container)
        {
            RemovePickedContainer(container);
        }

        #region IItem Members

        public decimal QuantityActual
        {
            get { return PickedContainerCount; }
            set { }
        }

        public String ItemNumber
        {
            get { return itemNumber; }
            set { itemNumber = value; }
        }

        public String MatNr
        {
            get { return matNr; }
            set { matNr = value; }
        }

        #endregion
    }
}
