/*
 * Keeps the containers picked for one sorting-area list item in a plain list and rejects
 * duplicates; the picked count and the quantity are both read from that list, so they always
 * agree.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;

namespace Vallalor.Babel.Workflow.Helper.SortingArea
{
    /// <summary>
    /// Holds the containers of a ContainerList.
    /// </summary>
    public class ContainerListItem : IItem
    {
        private List<IContainer> container = new List<IContainer>();
        private string itemNumber = string.Empty;
        private string matNr = string.Empty;

        public int PickedContainerCount
        {
            get { return container.Count; }
        }

        public decimal QuantityActual
        {
            get { return container.Count; }
            // The assigned value is dropped: the quantity is the container count alone, e.g. after
            // three containers were added it reads 3 whatever was set.
            set { }
        }

        public string ItemNumber
        {
            get { return itemNumber; }
            set { itemNumber = value; }
        }

        public string MatNr
        {
            get { return matNr; }
            set { matNr = value; }
        }

        public IContainer GetPickedContainer(int index)
        {
            // An index at or past the end gives null instead of throwing, so callers can walk
            // indexes until null.
            return container.Count > index ? container[index] : null;
        }

        public bool ContainerIsAlreadyPicked(IContainer container)
        {
            // List.Contains compares with the containers' Equals and scans the whole list.
            return this.container.Contains(container);
        }

        /// <summary>
        /// Adds the container; a container can be added once.
        /// </summary>
        public void Add(IContainer container)
        {
            // A duplicate throws ContainerAlreadyDeliveredException and leaves the list unchanged.
            if (ContainerIsAlreadyPicked(container))
            {
                throw new ContainerAlreadyDeliveredException();
            }
            this.container.Add(container);
        }

        public void Remove(IContainer container)
        {
            // Removing a container that is not held does nothing.
            this.container.Remove(container);
        }
    }
}
