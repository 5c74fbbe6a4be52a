using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Helper.Picking
{
    /// <summary>
    /// Picks the containers that come back from the tour into the unloading.
    /// </summary>
    public class UnloadPickingHelper : APickingHelper
    {
        private UnloadCollection unloadCollection;

        internal UnloadPickingHelper(IDeliverable deliverable, IContainer container)
            : base(deliverable, container)
        {
        }

        public override IDeliverable Deliverable
        {
            get
            {
                return unloadCollection;
            }
            set
            {
                unloadCollection = value as UnloadCollection;
            }
        }

        public override bool ContainerNeeded()
        {
            return GetItem() != null;
        }

        public override void AddContainer()
        {
            GetItem().AddPickedContainer(container);
        }

        public override void AddContainerAsExtraload()
        {
            // only the containers of the unloading can be unloaded
        }

        public override bool AllowsContainerAsExtraLoad()
        {
            return false;
        }

        /// <summary>
        /// Returns the item of the unloading that requires the container.
        /// </summary>
        private UnloadItem GetItem()
        {
            foreach (IItem item in unloadCollection.Items)
            {
                UnloadItem unloadItem = item as UnloadItem;
                if (unloadItem != null && unloadItem.Requires(container))
                {
                    return unloadItem;
                }
            }
            return null;
        }
    }
}
