using System;
using System.Collections.Generic;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Base of the items of a deliverable: keeps the containers picked for the item.
    /// </summary>
    public abstract class AItem : IPickable
    {
        private List<IContainer> pickedContainer = new List<IContainer>();

        /// <summary>
        /// The containers picked for this item.
        /// </summary>
        public List<IContainer> PickedContainer
        {
            get { return this.pickedContainer; }
        }

        public int PickedContainerCount
        {
            get { return this.pickedContainer.Count; }
        }

        #region IPickable Members

        public virtual void AddPickedContainer(IContainer container)
        {
            this.pickedContainer.Add(container);
        }

        public virtual void RemovePickedContainer(IContainer container)
        {
            this.pickedContainer.Remove(container);
        }

        public IContainer GetPickedContainer(int index)
        {
            if (this.pickedContainer.Count > index)
            {
                return this.pickedContainer[index];
            }
            return null;
        }

        public virtual void ClearPickedItems()
        {
            this.pickedContainer.Clear();
        }

        public virtual bool ContainerIsAlreadyPicked(IContainer container)
        {
            return this.pickedContainer.Contains(container);
        }

        #endregion

        /// <summary>
        /// Gets the identifier of the item; items with a key of their own override it.
        /// </summary>
        public virtual object GetIdentifier()
        {
            return GetType().ToString();
        }
    }
}
