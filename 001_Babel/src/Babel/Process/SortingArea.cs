using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.Process
{
    /// <summary>
    /// The sorting of returned containers: per selection (fulls, empties) the deliveries and goods movements
    /// the scanned containers are booked on.
    /// </summary>
    public class SortingArea
    {
        private string bookingDate;
        private SelectionItemType status = SelectionItemType.None;
        /// <summary>
        /// A selection's list is created on first access by GetDeliverables(selection). Selections
        /// never touched have no entry.
        /// </summary>
        private Dictionary<SelectionItemType, List<IDeliverable>> deliverables = new Dictionary<SelectionItemType, List<IDeliverable>>();
        private List<ContainerListPosition> addedContainer = new List<ContainerListPosition>();
        private List<ContainerListPosition> removedContainer = new List<ContainerListPosition>();
        private List<ZMCT_MISSING_MVT> missingMvt = new List<ZMCT_MISSING_MVT>();

        /// <param name="bookingDate">Posting date of the bookings.</param>
        public SortingArea(string bookingDate)
        {
            this.bookingDate = bookingDate;
        }

        public string BookingDate
        {
            get { return bookingDate; }
        }

        /// <summary>
        /// The selection that is scanned now.
        /// </summary>
        public SelectionItemType Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// Positions of the current selection added since the list was last shown.
        /// </summary>
        public List<ContainerListPosition> AddedContainer
        {
            get { return addedContainer; }
        }

        /// <summary>
        /// Positions of the current selection removed since the list was last shown.
        /// </summary>
        public List<ContainerListPosition> RemovedContainer
        {
            get { return removedContainer; }
        }

        /// <summary>
        /// Containers whose status was changed on scanning; their movement is missing in SAP.
        /// </summary>
        public List<ZMCT_MISSING_MVT> MissingMvt
        {
            get { return missingMvt; }
        }

        /// <summary>
        /// Number of containers booked in all selections.
        /// </summary>
        public int ContainerCount
        {
            // This is recomputed on every read by walking all items of all selections. A container
            // in several deliverables counts once.
            get { return GetContainers(GetDeliverables()).Count; }
        }

        public bool Ready2Process
        {
            get { return ContainerCount > 0; }
        }

        public void AddDeliverable(IDeliverable deliverable, SelectionItemType selection)
        {
            List<IDeliverable> list = GetDeliverables(selection);
            // Adding a deliverable already in this selection does nothing. The same deliverable
            // can still sit in another selection.
            if (!list.Contains(deliverable))
            {
                list.Add(deliverable);
            }
        }

        public void RemoveDeliverable(IDeliverable deliverable, SelectionItemType selection)
        {
            // Removing an absent deliverable is a no-op. It still creates an empty list for the
            // selection.
            GetDeliverables(selection).Remove(deliverable);
        }

        /// <summary>
        /// The deliverables of a selection.
        /// </summary>
        public List<IDeliverable> GetDeliverables(SelectionItemType selection)
        {
            if (!deliverables.ContainsKey(selection))
            {
                deliverables.Add(selection, new List<IDeliverable>());
            }
            return deliverables[selection];
        }

        /// <summary>
        /// The deliverables of all selections.
        /// </summary>
        public List<IDeliverable> GetDeliverables()
        {
            List<IDeliverable> all = new List<IDeliverable>();
            // A deliverable kept in two selections appears twice here. GetDeliveries then repeats
            // it too.
            foreach (List<IDeliverable> list in deliverables.Values)
            {
                all.AddRange(list);
            }
            return all;
        }

        /// <summary>
        /// The deliveries of all selections.
        /// </summary>
        public List<Delivery> GetDeliveries()
        {
            List<Delivery> deliveries = new List<Delivery>();
            foreach (IDeliverable deliverable in GetDeliverables())
            {
                if (deliverable is Delivery)
                {
                    deliveries.Add(deliverable as Delivery);
                }
            }
            return deliveries;
        }

        /// <summary>
        /// The positions of the containers booked in the current selection.
        /// </summary>
        public List<IContainerItem> GetContainer()
        {
            List<IContainerItem> positions = new List<IContainerItem>();
            // Only the current Status selection is used. The positions are new objects on every
            // call.
            foreach (IContainer container in GetContainers(GetDeliverables(status)))
            {
                ContainerListPosition position = new ContainerListPosition(container);
                position.Status = status;
                positions.Add(position);
            }
            return positions;
        }

        public void AddMissingMvtEntry(IContainer container, string postingDate)
        {
            ZMCT_MISSING_MVT entry = new ZMCT_MISSING_MVT();
            entry.BARCODE = container.Barcode;
            entry.CONTAINERID = container.ContainerId;
            entry.BUDAT = postingDate;
            // No duplicate check here. Adding the same container twice gives two entries.
            missingMvt.Add(entry);
        }

        public void RemoveMissingMvtEntry(IContainer container)
        {
            // Removes every entry carrying the container's barcode, not just one.
            missingMvt.RemoveAll(delegate(ZMCT_MISSING_MVT entry) { return entry.BARCODE.Equals(container.Barcode); });
        }

        /// <summary>
        /// The containers of the deliverables: delivered ones of deliveries, picked ones of other deliverables.
        /// </summary>
        private List<IContainer> GetContainers(List<IDeliverable> list)
        {
            List<IContainer> containers = new List<IContainer>();
            foreach (IDeliverable deliverable in list)
            {
                foreach (IItem item in deliverable.Items)
                {
                    DeliveryItem deliveryItem = item as DeliveryItem;
                    // Delivery items count delivered containers. Any other item counts picked
                    // containers.
                    int count = deliveryItem != null ? deliveryItem.DeliveredContainerCount : item.PickedContainerCount;
                    for (int i = 0; i < count; i++)
                    {
                        IContainer container = deliveryItem != null ? deliveryItem.GetDeliveredContainer(i) : item.GetPickedContainer(i);
                        // Contains uses the container's Equals, so a container shared by several
                        // items is listed once.
                        if (!containers.Contains(container))
                        {
                            containers.Add(container);
                        }
                    }
                }
            }
            return containers;
        }
    }
}
