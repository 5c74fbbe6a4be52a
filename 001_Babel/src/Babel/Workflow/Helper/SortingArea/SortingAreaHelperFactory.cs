/*
 * Picks the sorting-area helper for a scanned container list position after deciding its Status
 * and PositionType and writing them onto the position. GetContainerMode first looks for external
 * return data when the EXTERNAL_RETURN user parameter is active, and maps its delivery type to
 * status, position type and, for some types, an offline lock. Otherwise it tests the container
 * against the sorting area's status, asks the user when the container fits the other status, and
 * reports containers that fit neither. GetInstance then chooses the helper from the resulting
 * PositionType, so GetContainerMode must run first.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Process;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Helper.SortingArea
{
    public class SortingAreaHelperFactory
    {
        /// <summary>
        /// Singleton; its manager and session references are fetched once, when it is built.
        /// </summary>
        private static readonly SortingAreaHelperFactory instance = new SortingAreaHelperFactory();
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;

        private SortingAreaHelperFactory()
        {
        }

        /// <summary>
        /// Returns null when PositionType ends up as anything but Delivery, GoodsMovement or
        /// Unchanged, including None after a reset, so callers must check for null.
        /// </summary>
        public static ISortingAreaHelper GetInstance(Process.SortingArea sortingArea, ContainerListPosition clp)
        {
            ExternalReturn externalReturn = instance.GetContainerMode(clp, sortingArea);
            switch (clp.PositionType)
            {
                case ContainerListPositionType.Delivery:
                    return new SortingAreaDeliverHelper(clp, sortingArea, externalReturn);
                case ContainerListPositionType.GoodsMovement:
                    return new SortingAreaGoodsMovementHelper(clp, sortingArea, externalReturn);
                case ContainerListPositionType.Unchanged:
                    return new SortingAreaDoNothingHelper(clp, sortingArea, externalReturn);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the external return data when it was found with a non-empty delivery type. It
        /// also returns that data when it was found with an empty delivery type and the container
        /// fits neither status. Every other path returns null.
        /// </summary>
        protected ExternalReturn GetContainerMode(ContainerListPosition clp, Process.SortingArea sortArea)
        {
            ExternalReturn externalReturn = null;

            if (session.User.ParameterActive("EXTERNAL_RETURN"))
            {
                externalReturn = instance.session.GetExternalReturnData(clp.Barcode);
            }

            // Delivery types other than the four listed leave Status and PositionType unchanged.
            if (externalReturn != null && !externalReturn.DeliveryType.Equals(string.Empty))
            {
                switch (externalReturn.DeliveryType)
                {
                    case "03":
                        clp.Status = SelectionItemType.Empties;
                        // For '03', a container with lock type '01' and a lock number keeps its
                        // lock and is delivered. Otherwise its Plant is overwritten with the
                        // customer number and it goes to a goods movement.
                        if (clp.Container.LockType.Equals("01")
                            && !clp.Container.LockNumber.Equals(string.Empty))
                        {
                            clp.PositionType = ContainerListPositionType.Delivery;
                        }
                        else
                        {
                            clp.Container.Plant = externalReturn.CustomerNumber;
                            clp.PositionType = ContainerListPositionType.GoodsMovement;
                        }
                        break;
                    case "01":
                        clp.Status = SelectionItemType.Empties;
                        clp.PositionType = ContainerListPositionType.Delivery;
                        SetOfflineLock(clp.Container, externalReturn);
                        break;
                    case "02":
                        clp.Status = SelectionItemType.Fulls;
                        clp.PositionType = ContainerListPositionType.Delivery;
                        SetOfflineLock(clp.Container, externalReturn);
                        break;
                    case "11":
                        clp.Status = SelectionItemType.Empties;
                        clp.PositionType = ContainerListPositionType.Delivery;
                        SetOfflineLock(clp.Container, externalReturn);
                        break;
                }
            }
            else
            {
                // The sorting area's own status is tried first. Is4Empties and Is4Fulls set
                // PositionType themselves whenever they return true.
                clp.Status = sortArea.Status;
                switch (sortArea.Status)
                {
                    case SelectionItemType.Empties:
                        if (!Is4Empties(clp))
                        {
                            // A container that fits the other status keeps the new status only if
                            // the user answers Yes; otherwise Status and PositionType are reset to
                            // None. Either answer returns null.
                            if (Is4Fulls(clp))
                            {
                                clp.Status = SelectionItemType.Fulls;

                                DialogResult result = BabelDialog.Show(
                                                            manager.GetString("SORT_AREA_ADD_TO_FULLS"),
                                                            string.Format(manager.GetString("CONTAINER") + " " + clp.Container.Barcode, new object[0]),
                                                            MessageBoxButtons.YesNo);
                                if (result != DialogResult.Yes)
                                {
                                    clp.Status = SelectionItemType.None;
                                    clp.PositionType = ContainerListPositionType.None;
                                }
                                return null;
                            }
                        }
                        else
                        {
                            return null;
                        }
                        break;
                    case SelectionItemType.Fulls:
                        if (!Is4Fulls(clp))
                        {
                            if (Is4Empties(clp))
                            {
                                clp.Status = SelectionItemType.Empties;
                                DialogResult result = BabelDialog.Show(
                                                            manager.GetString("SORT_AREA_ADD_TO_EMPTIES"),
                                                            string.Format(manager.GetString("CONTAINER") + " " + clp.Container.Barcode, new object[0]),
                                                            MessageBoxButtons.YesNo);
                                if (result != DialogResult.Yes)
                                {
                                    clp.Status = SelectionItemType.None;
                                    clp.PositionType = ContainerListPositionType.None;
                                }
                                return null;
                            }
                        }
                        else
                        {
                            return null;
                        }
                        break;
                    default:
                        clp.PositionType = ContainerListPositionType.None;
                        clp.Status = SelectionItemType.None;
                        return null;
                }
                // Reached only when the container fits neither status. The position is cleared,
                // and the message lists barcode, plant, storage location, stock type and the
                // empty/full text, in that order.
                clp.PositionType = ContainerListPositionType.None;
                clp.Status = SelectionItemType.None;
                string notProcessableText = manager.GetString("SORT_AREA_NOT_PROCESSABLE_DETAIL");
                object[] notProcessableParameters = new object[] {clp.Container.Barcode,
                                                                  clp.Container.Plant,
                                                                  clp.Container.StorageLoc,
                                                                  clp.Container.StockType,
                                                                  manager.GetString(clp.Container.IsEmpty ? "EMPTY" : "FULL")};
                BabelDialog.Show(string.Format(notProcessableText, notProcessableParameters));
            }
            return externalReturn;
        }

        /// <summary>
        /// Checks run in order and the first match wins. A type '01' lock with a number gives
        /// Delivery, another plant with a stock type other than '4' gives GoodsMovement, and an
        /// empty container at the session plant in storage location '0001' with stock type '1'
        /// gives Unchanged. For example, a full container at another plant with stock type '1'
        /// returns true with GoodsMovement, because the plant test ignores IsEmpty. On false,
        /// PositionType is left as it was.
        /// </summary>
        protected bool Is4Empties(ContainerListPosition clp)
        {
            IContainer cont = clp.Container;

            if (cont.LockType.Equals("01")
                && !cont.LockNumber.Equals(string.Empty))
            {
                clp.PositionType = ContainerListPositionType.Delivery;
                return true;
            }
            if (!cont.Plant.Equals(session.Plant.Werks) && !cont.StockType.Equals("4"))
            {
                clp.PositionType = ContainerListPositionType.GoodsMovement;
                return true;
            }
            if (cont.IsEmpty && cont.Plant.Equals(session.Plant.Werks) && "0001".Equals(cont.StorageLoc) && "1".Equals(cont.StockType))
            {
                clp.PositionType = ContainerListPositionType.Unchanged;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Apart from the lock check, only full containers qualify, and a Pallet qualifies only
        /// with stock type '4'. So a full pallet with stock type '1' returns false even at the
        /// session plant. A qualifying container at another plant gives GoodsMovement; at the
        /// session plant it needs storage location '0001' and stock type '1' or '4' to get
        /// Unchanged.
        /// </summary>
        protected bool Is4Fulls(ContainerListPosition clp)
        {
            IContainer cont = clp.Container;
            if (cont.LockType.Equals("01")
                && !cont.LockNumber.Equals(string.Empty))
            {
                clp.PositionType = ContainerListPositionType.Delivery;
                return true;
            }
            if (cont.IsFull && (!(cont is Pallet) || cont.StockType.Equals("4")))
            {
                if (cont.Plant.Equals(session.Plant.Werks))
                {
                    if ("0001".Equals(cont.StorageLoc))
                    {
                        if ("1".Equals(cont.StockType)
                            || "4".Equals(cont.StockType))
                        {
                            clp.PositionType = ContainerListPositionType.Unchanged;
                            return true;
                        }
                    }
                }
                else
                {
                    clp.PositionType = ContainerListPositionType.GoodsMovement;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The lock number is the delivered customer number, or the customer number when that is
        /// empty. A container without lock type '01' gets both the type and the number. One already
        /// locked with '01' only has an empty number filled, so an existing number is kept.
        /// </summary>
        protected void SetOfflineLock(IContainer container, ExternalReturn externalReturn)
        {
            if (!container.LockType.Equals("01"))
            {
                container.LockType = "01";
                container.LockNumber = externalReturn.DeliveredCustomerNumber.Equals(string.Empty) ?
                                       externalReturn.CustomerNumber : externalReturn.DeliveredCustomerNumber;
            }
            else
            {
                if (container.LockNumber.Equals(string.Empty))
                {
                    container.LockNumber = externalReturn.DeliveredCustomerNumber.Equals(string.Empty) ?
                                           externalReturn.CustomerNumber : externalReturn.DeliveredCustomerNumber;
                }
            }
        }
    }
}
