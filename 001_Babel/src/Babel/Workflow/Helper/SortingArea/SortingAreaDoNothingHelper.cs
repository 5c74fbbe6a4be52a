/*
 * Sorting-area helper for container list positions of type Unchanged. It files each container into
 * one ContainerList that the sorting area keeps under the position's status. ProcessContainer
 * creates that list on first use and adds the container to its first item. RemoveContainer takes
 * the container out and drops the list from the area once no picked containers remain. Both also
 * record the position in the area's AddedContainer or RemovedContainer, but only when the
 * position's status equals the area's current status.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.Workflow.Helper.SortingArea
{
    public class SortingAreaDoNothingHelper : ASortingAreaHelper
    {
        public SortingAreaDoNothingHelper(ContainerListPosition container, Vallalor.Babel.Process.SortingArea sortingArea,
            ExternalReturn externalReturn)
            : base(container, sortingArea, externalReturn)
        {
            type = ContainerListPositionType.Unchanged;
        }

        public override void ProcessContainer()
        {
            ContainerList containerList = GetContainerList();
            if(containerList == null)
            {
                containerList = new ContainerList();
                // A new list gets exactly one item, because ProcessContainer always adds to
                // Items[0].
                containerList.Items.Add(new ContainerListItem());
                sortingArea.AddDeliverable(containerList, clp.Status);
            }

            ContainerListItem item = containerList.Items[0] as ContainerListItem;
            try
            {
                item.Add(container);
                if (sortingArea.Status == clp.Status)
                {
                    sortingArea.AddedContainer.Add(clp);
                }
            }
            catch (ContainerAlreadyDeliveredException)
            {
                // A container that the item reports as already delivered is re-raised as already
                // processed for the sorting-area caller.
                throw new ContainerAlreadyProcessedException();
            }
        }

        public override void RemoveContainer()
        {
            // Precondition: a ContainerList must already be stored for this status, as after
            // ProcessContainer, because the loop below reads its Items.
            ContainerList containerList = GetContainerList();

            int containerCountInContainerList = 0;
            foreach (ContainerListItem item in containerList.Items)
            {
                if (item.ContainerIsAlreadyPicked(container))
                {
                    item.Remove(container);
                    if (sortingArea.Status == clp.Status)
                    {
                        sortingArea.RemovedContainer.Add(clp);
                    }

                    // Only items that held the container add to the count. For example, an item
                    // with 3 containers leaves 2 after the removal and the list is kept, while one
                    // with 1 leaves 0 and the list is removed.
                    containerCountInContainerList += item.PickedContainerCount;
                }
            }

            if (containerCountInContainerList == 0)
            {
                sortingArea.RemoveDeliverable(containerList, clp.Status);
            }
        }

        private ContainerList GetContainerList()
        {
            // Returns the first ContainerList among the area's deliverables for the position's
            // status, or null when there are no deliverables for that status or none of them is a
            // ContainerList.
            List<IDeliverable> deliverables = sortingArea.GetDeliverables(clp.Status);
            if(deliverables != null)
            {
                foreach (IDeliverable deliverable in deliverables)
                {
                    if (deliverable is ContainerList)
                    {
                        return deliverable as ContainerList;
                    }
                }
            }
            return null;
        }

        public override bool IsAlreadyProcessed()
        {
            // Without a list for this status nothing has been processed yet, so the result is
            // false.
            ContainerList containerList = GetContainerList();
            if (containerList == null)
            {
                return false;
            }
            foreach (ContainerListItem item in containerList.Items)
            {
                if (item.ContainerIsAlreadyPicked(container))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
