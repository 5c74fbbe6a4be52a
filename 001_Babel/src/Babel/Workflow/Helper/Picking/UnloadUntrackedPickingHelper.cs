using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Helper.Picking
{
    /// <summary>
    /// Picks the untracked products that come back from the tour into the unloading.
    /// </summary>
    public class UnloadUntrackedPickingHelper : UntrackedPickingHelper
    {
        public UnloadUntrackedPickingHelper(IDeliverable deliverable, IUntracked untracked, string status)
            : base(deliverable, untracked, status)
        {
        }

        public override bool UntrackedNeeded()
        {
            return GetItem() != null;
        }

        public override bool AllowsUntrackedAsExtraLoad()
        {
            // only the products of the unloading can be unloaded
            return false;
        }

        public override void AddUntracked()
        {
            UnloadItem item = GetItem();
            if (item != null)
            {
                item.AddPickedUntracked(Untracked);
            }
        }

        /// <summary>
        /// Returns the item of the unloading that requires the untracked product.
        /// </summary>
        private UnloadItem GetItem()
        {
            foreach (IItem item in Deliverable.Items)
            {
                UnloadItem unloadItem = item as UnloadItem;
                if (unloadItem != null && unloadItem.Requires(Untracked))
                {
                    return unloadItem;
                }
            }
            return null;
        }
    }
}
