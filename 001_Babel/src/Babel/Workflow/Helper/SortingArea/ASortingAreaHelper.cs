/*
 * Shared base for sorting-area helpers that book or remove one container-list position within a
 * sorting area, optionally tied to an external return. The constructor keeps the position and its
 * container, and the type field is left for subclasses to set. BookingDate and IsProcessable give
 * subclasses the date and the completeness check, and ProcessedByAnotherTransaction searches the
 * other empties or fulls transactions of the same area for a container already handled there,
 * returning a helper for that transaction.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Session;
using Vallalor.Babel.Process;
using Vallalor.Babel.Workflow.Helper.Picking;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Workflow.Helper.SortingArea {
    abstract public class ASortingAreaHelper : ISortingAreaHelper {

        protected static readonly ILogger log = LogManager.GetLogger();       

        protected BabelSession session = BabelSession.Instance;
        protected BabelResourceManager manager = BabelResourceManager.Instance;

        protected ContainerListPosition clp;
        protected IContainer container;
        protected Vallalor.Babel.Process.SortingArea sortingArea;
        protected ContainerListPositionType type;
        protected ExternalReturn externalReturn;

        public ASortingAreaHelper(ContainerListPosition container, Vallalor.Babel.Process.SortingArea sortingArea, ExternalReturn externalReturn) {
            this.sortingArea = sortingArea;
            this.clp = container;
            // The container is read once here, so later changes to clp.Container are not seen by
            // this helper.
            this.container = clp.Container;
            this.externalReturn = externalReturn;
        }

        public abstract void ProcessContainer();

        public abstract void RemoveContainer();

        public abstract bool IsAlreadyProcessed();

        public ContainerListPosition Clp {
            get { return clp; }
        }

        /// <summary>
        /// An external return's delivery date takes precedence over the sorting area's booking
        /// date.
        /// </summary>
        public string BookingDate {
            get {
                if (externalReturn != null) {
                    return externalReturn.DeliveryDate;
                }
                return sortingArea.BookingDate;
            }
        }

        /// <summary>
        /// Checks the area passed in, not the one held by this helper; only status None counts as
        /// not scannable.
        /// </summary>
        public bool IsScannableTransaction(Vallalor.Babel.Process.SortingArea sortingArea) {
            return sortingArea.Status != SelectionItemType.None;
        }

        /// <summary>
        /// Only searches when the area's current status matches the position's and is not None. The
        /// statuses searched are Empties and Fulls minus the current one: Fulls searches only
        /// Empties, a status other than both searches both. Delivery items are asked whether the
        /// container was delivered, other items whether it was picked.
        /// </summary>
        public ISortingAreaHelper ProcessedByAnotherTransaction() {
            if (sortingArea.Status == clp.Status) {
                if (clp.Status != SelectionItemType.None) {
                    List<SelectionItemType> itemTypeList = new List<SelectionItemType>();
                    if (sortingArea.Status != SelectionItemType.Empties) {
                        itemTypeList.Add(SelectionItemType.Empties);
                    }
                    if (sortingArea.Status != SelectionItemType.Fulls) {
                        itemTypeList.Add(SelectionItemType.Fulls);
                    }
                    SelectionItemType originalStatus = sortingArea.Status;
                    foreach (SelectionItemType itemType in itemTypeList) {
                        List<IDeliverable> deliverableList = sortingArea.GetDeliverables(itemType);
                        foreach (IDeliverable deliverable in deliverableList) {
                            foreach (IItem item in deliverable.Items) {
                                if (item is DeliveryItem) {
                                    if (((DeliveryItem)item).ContainerIsAlreadyDelivered(container)) {
                                        // The factory is called with the area switched to the
                                        // found transaction; the original status is restored
                                        // before returning.
                                        sortingArea.Status = itemType;
                                        ISortingAreaHelper sortingAreaHelper = SortingAreaHelperFactory.GetInstance(sortingArea, clp);
                                        sortingArea.Status = originalStatus;
                                        return sortingAreaHelper;
                                    }
                                } else {
                                    if (item.ContainerIsAlreadyPicked(container)) {
                                        sortingArea.Status = itemType;
                                        ISortingAreaHelper helper = SortingAreaHelperFactory.GetInstance(sortingArea, clp);
                                        sortingArea.Status = originalStatus;
                                        return helper;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Null means no other transaction holds this container, or the status precondition
            // above did not hold.
            return null;
        }

        /// <summary>
        /// False when any of Plant, StorageLoc, StockType or Status is an empty string; all four
        /// must carry a value.
        /// </summary>
        public bool IsProcessable {
            get {
                if (container.Plant.Equals(string.Empty)
                    || container.StorageLoc.Equals(string.Empty)
                    || container.StockType.Equals(string.Empty)
                    || container.Status.Equals(string.Empty)) {
                    return false;
                }
                else {
                    return true;
                }
            }
        }
    }
}
