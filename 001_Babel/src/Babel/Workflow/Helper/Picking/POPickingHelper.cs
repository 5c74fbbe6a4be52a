/*
 * Maps containers scanned against a purchase order to its items and books them as picked.
 * ContainerNeeded gathers the scanned container, or a pallet with its cylinders, decides whether
 * batch data is taken over from the containers, and builds a container-to-item mapping whose
 * leftovers count as extra load. AddContainer, AddContainerAsExtraload and the not-needed dialogs
 * all read that stored mapping, so ContainerNeeded must run first. Other members check container
 * type, earlier bookings and container state, build the pallet dialog buttons, derive a
 * manufacturing date from a best-before date, and undo picks, including untracked ice bin content.
 */
namespace Vallalor.Babel.Workflow.Helper.Picking
{
    using Vallalor.Babel.BO;
    using Vallalor.Babel.BO.Util;
    using Vallalor.Babel.Dialog;
    using Vallalor.Babel.Exceptions;
    using Vallalor.Babel.Util;
    using Vallalor.Babel.Workflow.Helper.PO;
    using Vallalor.Babel.Workflow.Operation.Exceptions;
    using System;
    using System.Collections;
    using System.Collections.Generic;

    public class POPickingHelper : APickingHelper, IPickingHelper, IHelper
    {
        /// <summary>
        /// Containers of the current scan: the pallet followed by its cylinders, or just the
        /// scanned container; rebuilt by each ContainerNeeded call.
        /// </summary>
        private List<IContainer> containers = new List<IContainer>();
        private PurchaseOrder purchaseOrder;
        /// <summary>
        /// Result of the last ContainerNeeded call; null until then, and read by the add and dialog
        /// methods.
        /// </summary>
        private ContainerItemMapping containerItemMapping;
        /// <summary>
        /// Set by CheckUseContainersAsIs when every scanned container is locked to this
        /// cross-company order; mapping then skips the selected-item path, and batch numbers and
        /// best-before dates are copied from the containers. Only ever set to true.
        /// </summary>
        private bool useContainerAsIs;

        internal POPickingHelper(IDeliverable deliverable, IContainer container) : base(deliverable, container)
        {
        }

        /// <summary>
        /// Exposes the order as the deliverable; the setter casts with as, so a deliverable that is
        /// not a PurchaseOrder leaves purchaseOrder null.
        /// </summary>
        public override IDeliverable Deliverable
        {
            get
            {
                return this.purchaseOrder;
            }
            set
            {
                this.purchaseOrder = value as PurchaseOrder;
            }
        }

        /// <summary>
        /// Maps containers to the order's selected item only. Containers of the item's container
        /// type fill the open quantity in scan order; for example, with 5 ordered and 3 already
        /// picked, the first two are mapped and any further ones become extra load.
        /// </summary>
        private ContainerItemMapping MapContainerList2SelectedItem()
        {
            ContainerItemMapping containerItemMapping = new ContainerItemMapping();
            ContainerType typeOfContainer = this.purchaseOrder.SelectedItem.Product.TypeOfContainer;
            PurchaseOrderItem selectedItem = this.purchaseOrder.SelectedItem;
            int mappedCount = 0;
            // Containers matching neither the item's container type nor the pallet case below are
            // left out of the mapping, counting neither as mapped nor as extra load.
            foreach (IContainer container in this.containers)
            {
                if (container.TypeOfContainer.Equals(typeOfContainer))
                {
                    if ((selectedItem.QuantityActual + mappedCount) < selectedItem.QuantityOrdered)
                    {
                        containerItemMapping.Add(container, selectedItem);
                        mappedCount++;
                    }
                    else
                    {
                        containerItemMapping.AddExtraLoad(container);
                    }
                    // Runs for extra-load containers as well, so they also get their products set
                    // or abort the action.
                    this.SetContainerProduct(container, selectedItem);
                    if ((this.container is IceBin) && ((this.container as IceBin).IsFull && ((this.container as IceBin).Content != null)))
                    {
                        this.MapIcebinContent(container as IceBin);
                    }
                    continue;
                }
                // A pallet scanned while the selected item expects cylinders is matched by its
                // empty material number against any item still below its ordered quantity, taking
                // the first hit.
                if (typeOfContainer.Equals(ContainerType.Cylinder) && (container is Pallet))
                {
                    bool mapped = false;
                    foreach (PurchaseOrderItem poItem in this.purchaseOrder.Items)
                    {
                        if (poItem.MatNr.Equals(container.MatNrEmpty) && (poItem.QuantityActual < poItem.QuantityOrdered))
                        {
                            containerItemMapping.Add(container, poItem);
                            this.SetContainerProduct(container, poItem);
                            mapped = true;
                            break;
                        }
                    }
                    // No open item for the pallet: it becomes extra load and only the product
                    // check runs.
                    if (!mapped)
                    {
                        containerItemMapping.AddExtraLoad(container);
                        this.SetContainerProduct(container, null);
                    }
                }
            }
            return containerItemMapping;
        }

        /// <summary>
        /// Builds the mapping used by ContainerNeeded. Unless containers are used as is, a selected
        /// item that is not ice bin content goes to MapContainerList2SelectedItem, and a missing
        /// selection aborts when TOLLMA_MANDATORY_ITEM_SELECT is active; otherwise each container
        /// is matched by material number against all items, asking the user when several qualify.
        /// </summary>
        private ContainerItemMapping MapContainerList2Items()
        {
            ContainerItemMapping containerItemMapping = new ContainerItemMapping();
            // Running picked quantity per item, seeded from QuantityActual and raised as
            // containers are mapped, so later containers in the same scan see the items already
            // filled by earlier ones.
            Hashtable hashtable = new Hashtable();
            if (!this.useContainerAsIs)
            {
                if (this.purchaseOrder.SelectedItem == null)
                {
                    if (this.session.User.ParameterActive("TOLLMA_MANDATORY_ITEM_SELECT"))
                    {
                        BabelDialog.Show(string.Format(this.manager.GetString("TOLLMA_ITEM_NOT_UNIQUE"), this.container.Barcode));
                        throw new ActionAbortedException();
                    }
                }
                else if (!this.purchaseOrder.SelectedItem.Product.IsIceBinContent)
                {
                    return this.MapContainerList2SelectedItem();
                }
            }
            foreach (PurchaseOrderItem item in this.Deliverable.Items)
            {
                hashtable.Add(item, item.QuantityActual);
            }
            foreach (IContainer container in this.containers)
            {
                bool mapped = false;
                Hashtable hashtable2 = new Hashtable();
                PurchaseOrderItem key = null;
                List<string> items = new List<string>();
                // An item qualifies when its material number equals the container's full material
                // number for container status "02" or its empty one otherwise, and its running
                // quantity is below the ordered quantity; for example, ordered 2 with running 1
                // qualifies once, then reaches 2 and no longer does.
                foreach (DictionaryEntry entry in hashtable)
                {
                    key = entry.Key as PurchaseOrderItem;
                    if (key.MatNr.Equals(key.ContainerStatus.Equals("02") ? container.MatNrFull : container.MatNrEmpty))
                    {
                        if ((decimal) entry.Value < key.QuantityOrdered)
                        {
                            // The choice label is the item number, the sales order and item in
                            // parentheses when a sales order is set, then the matched material
                            // number; the label also keys hashtable2 back to the item.
                            string str = key.ItemNumber;
                            if (!key.SalesOrder.Equals(string.Empty))
                            {
                                str = str + " (" + key.SalesOrder + ":" + key.SalesOrderItem + ")";
                            }
                            str = str + " - " + (key.ContainerStatus.Equals("02") ? container.MatNrFull : container.MatNrEmpty);
                            items.Add(str);
                            hashtable2.Add(str, entry.Key);
                        }
                    }
                }
                if (hashtable2.Count > 1)
                {
                    // Sorted because Hashtable enumeration order is undefined; the first entry is
                    // the default, and a cancel (null) aborts the action.
                    items.Sort();
                    string selection = MultipleChoiceDialog.Show(string.Empty, string.Format(this.manager.GetString("TOLLMA_ITEM_NOT_UNIQUE"), container.Barcode), items, items[0]);
                    if (selection == null)
                    {
                        throw new ActionAbortedException();
                    }
                    key = hashtable2[selection] as PurchaseOrderItem;
                    if (key != null)
                    {
                        mapped = true;
                    }
                }
                else if (hashtable2.Count == 1)
                {
                    // With one candidate it is taken without asking.
                    foreach (object value in hashtable2.Values)
                    {
                        key = value as PurchaseOrderItem;
                        break;
                    }
                    mapped = true;
                }
                if ((this.container is IceBin) && ((this.container as IceBin).IsFull && ((this.container as IceBin).Content != null)))
                {
                    this.MapIcebinContent(container as IceBin);
                }
                if (mapped)
                {
                    // Counts the container against the item before the next container is examined.
                    hashtable[key] = (decimal) hashtable[key] + 1;
                    containerItemMapping.Add(container, key);
                    this.SetContainerProduct(container, key);
                    continue;
                }
                // No qualifying item: the container is extra load, with only the product check.
                containerItemMapping.AddExtraLoad(container);
                this.SetContainerProduct(container, null);
            }
            return containerItemMapping;
        }

        /// <summary>
        /// Books every mapped container on its item; extra load is not booked.
        /// </summary>
        public override void AddContainer()
        {
            this.AddMappedContainer(this.containerItemMapping);
        }

        /// <summary>
        /// Books the mapped containers, then adds each extra-load container to the first item with
        /// its full material number, or to a new order item when none exists.
        /// </summary>
        public override void AddContainerAsExtraload()
        {
            this.AddMappedContainer(this.containerItemMapping);
            foreach (IContainer container in this.containers)
            {
                if (!this.containerItemMapping.Mapping.Contains(container))
                {
                    PurchaseOrderItem firstItem = this.GetFirstItem(container.MatNrFull);
                    if (firstItem != null)
                    {
                        firstItem.AddPickedContainer(container);
                    }
                    else
                    {
                        new PurchaseOrderItemCreator(this.purchaseOrder).CreatePurchaseOrderItem(container);
                    }
                }
                if ((this.container is IceBin) && (this.container as IceBin).ContentMapped)
                {
                    this.AddMappedIcebinContent(this.container as IceBin);
                }
            }
        }

        /// <summary>
        /// Books each container of the mapping on its item. When containers are used as is, a
        /// batchable container's batch number and best-before date are first written to the item,
        /// cast to PurchaseOrderItem; ice bins with mapped content also book that content as
        /// untracked.
        /// </summary>
        public override void AddMappedContainer(ContainerItemMapping mapping)
        {
            foreach (DictionaryEntry entry in mapping.Mapping)
            {
                IContainer key = entry.Key as IContainer;
                IPickable pickable = entry.Value as IPickable;
                if (this.useContainerAsIs && (key is IBatchable))
                {
                    (pickable as PurchaseOrderItem).Charge = (key as IBatchable).BatchNumber;
                    (pickable as PurchaseOrderItem).ExpireDate = (key as IBatchable).BestBeforeDate;
                }
                pickable.AddPickedContainer(key);
                if ((key is IceBin) && (key as IceBin).ContentMapped)
                {
                    this.AddMappedIcebinContent(key as IceBin);
                }
            }
        }

        /// <summary>
        /// True only if every extra-load container has container type "03" or "04"; an empty extra
        /// load also gives true.
        /// </summary>
        public override bool AllowsContainerAsExtraLoad()
        {
            foreach (IContainer container in this.containerItemMapping.ExtraLoad)
            {
                if (!container.ContainerType.Equals("03") && !container.ContainerType.Equals("04"))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Must run before the other mapping-based members: it rebuilds the container list, sets
        /// useContainerAsIs before mapping reads it, stores the mapping and returns true when no
        /// container is left as extra load.
        /// </summary>
        public override bool ContainerNeeded()
        {
            this.containers = new List<IContainer>();
            if (base.pallet != null)
            {
                this.containers.Add(base.pallet);
                foreach (Cylinder cylinder in base.pallet.Cylinder)
                {
                    this.containers.Add(cylinder);
                }
            }
            else
            {
                this.containers.Add(base.container);
            }
            this.CheckUseContainersAsIs();
            this.containerItemMapping = this.MapContainerList2Items();
            return !this.containerItemMapping.HasExtraLoad;
        }

        /// <summary>
        /// Besides the base check, with TOLLMA_CHECK_LAST_MVT active, a container whose last
        /// movement is a receipt for this order throws ContainerAlreadyBookedException; for a
        /// pallet, the pallet and then each cylinder are checked, stopping at the first hit.
        /// </summary>
        public override bool ContainerIsAlreadyPicked()
        {
            if (base.ContainerIsAlreadyPicked())
            {
                return true;
            }
            if (this.session.User.ParameterActive("TOLLMA_CHECK_LAST_MVT"))
            {
                if (this.pallet != null)
                {
                    if (this.ContainerIsAlreadyBooked(this.pallet))
                    {
                        throw new ContainerAlreadyBookedException(this.pallet.Barcode);
                    }
                    foreach (Cylinder cylinder in this.pallet.Cylinder)
                    {
                        if (this.ContainerIsAlreadyBooked(cylinder))
                        {
                            throw new ContainerAlreadyBookedException(cylinder.Barcode);
                        }
                    }
                }
                else if (this.ContainerIsAlreadyBooked(base.Container))
                {
                    throw new ContainerAlreadyBookedException(base.Container.Barcode);
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the pallet dialog's button flags. A scanned cylinder starts with TakeContainerOut
        /// and uses its own pallet; any other scanned container starts with TakePallet and must
        /// itself be a pallet, otherwise None is returned.
        /// </summary>
        public override byte PalletDialogButtons2Display
        {
            get
            {
                Pallet pallet = this.container as Pallet;
                byte buttons = PalletDialogButtons.None;
                if (this.container is Cylinder)
                {
                    buttons |= PalletDialogButtons.TakeContainerOut;
                    pallet = (this.container as Cylinder).Pallet;
                }
                else
                {
                    buttons = PalletDialogButtons.TakePallet;
                }
                if (pallet == null)
                {
                    return PalletDialogButtons.None;
                }
                if (pallet.Cylinder.Count > 0)
                {
                    // The full-cylinder warning is shown at most once, and only for
                    // non-cross-company orders with ALERT_CONTAINERSTATE active; it does not
                    // change the buttons.
                    if (this.session.User.ParameterActive("ALERT_CONTAINERSTATE") && !this.purchaseOrder.IsCrossCompany)
                    {
                        foreach (Cylinder cylinder in pallet.Cylinder)
                        {
                            if (cylinder.IsFull)
                            {
                                BabelDialog.Show(string.Format(this.manager.GetString("WARNING_WRONG_CONTAINER_STATE_IN_PALLET"), this.manager.GetString("FULL")), this.manager.GetString("SCANNED_PALLET"));
                                break;
                            }
                        }
                    }
                    buttons |= PalletDialogButtons.BreakPallet;
                }
                // Palletise needs the scanned container not yet picked and the user's right for
                // the palletisation transaction.
                if (!this.PalletIsAlreadyPicked() && this.session.User.Credentials.IsValidTransaction(Vallalor.Babel.Transaction.Transactions.Palletisation))
                {
                    buttons |= PalletDialogButtons.Palletise;
                }
                // A pallet offering only TakePallet, such as an empty pallet scanned without the
                // palletising right, needs no dialog, so None is returned.
                if (buttons == PalletDialogButtons.TakePallet)
                {
                    return PalletDialogButtons.None;
                }
                return buttons;
            }
        }

        /// <summary>
        /// Exposes the base picked check on the scanned container, used above for the Palletise
        /// button.
        /// </summary>
        public bool PalletIsAlreadyPicked()
        {
            return base.ContainerIsAlreadyPicked();
        }

        /// <summary>
        /// Booked means the last movement is a receipt whose order number equals this order's
        /// number.
        /// </summary>
        private bool ContainerIsAlreadyBooked(IContainer container)
        {
            if (container.LastMovement.IsReceiveMovement && container.LastMovement.OrderNumber.Equals(this.Deliverable.Number))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Asks the untracked helper for the order and the ice bin content whether that content is
        /// still needed; if so, ContentMapped is set so the add methods book it later, otherwise
        /// the user is told and the action is aborted.
        /// </summary>
        private void MapIcebinContent(IceBin icebin)
        {
            IUntrackedHelper instance = PurchaseOrderFactory.GetInstance(this.Deliverable, icebin.Content);
            if (instance.UntrackedNeeded())
            {
                icebin.ContentMapped = true;
            }
            else
            {
                instance.ShowNotNeededInformation();
                throw new ActionAbortedException();
            }
        }

        /// <summary>
        /// Books a clone of the ice bin content as untracked on the order, carrying the ice bin's
        /// batch number and best-before date when containers are used as is.
        /// </summary>
        private void AddMappedIcebinContent(IceBin icebin)
        {
            MassProduct product = (MassProduct) icebin.Content.Clone();
            if (this.useContainerAsIs)
            {
                product.BatchNumber = icebin.BatchNumber;
                product.BestBeforeDate = icebin.BestBeforeDate;
            }
            PurchaseOrderFactory.GetInstance(this.purchaseOrder, product).AddUntracked();
        }

        /// <summary>
        /// Sets useContainerAsIs only for cross-company orders where every scanned container has
        /// lock type "03" and a lock number equal to this order's number; the first container
        /// failing this returns without setting it. With TOLLMA_ENTER_PRODUCTION_DATE active, full,
        /// always-batched, batchable containers get their best-before date replaced by the derived
        /// manufacturing date.
        /// </summary>
        private void CheckUseContainersAsIs()
        {
            bool enterProductionDate = this.session.User.ParameterActive("TOLLMA_ENTER_PRODUCTION_DATE");
            if (!this.purchaseOrder.IsCrossCompany)
            {
                return;
            }
            foreach (IContainer container in this.containers)
            {
                if (container.LockType.Equals("03") && container.LockNumber.Equals(this.purchaseOrder.Number))
                {
                    if ((enterProductionDate && container.IsFull) && ((container is IBatchable) && container.FullProduct.IsAlwaysBatched))
                    {
                        (container as IBatchable).BestBeforeDate = this.GetManufDate4BestBeforeDate(container);
                        // A date that cannot be derived stops the check, and containers processed
                        // before keep their replaced dates.
                        if ((container as IBatchable).BestBeforeDate.Equals(string.Empty))
                        {
                            return;
                        }
                        // Ice bin content gets the same date, so the untracked content booked
                        // later matches the bin.
                        if (container is IceBin)
                        {
                            (container as IceBin).Content.BestBeforeDate = (container as IceBin).BestBeforeDate;
                        }
                    }
                    continue;
                }
                return;
            }
            this.useContainerAsIs = true;
        }

        /// <summary>
        /// Asks a yes/no question listing the extra-load barcodes comma separated, such as "A, B,
        /// C", together with the order number.
        /// </summary>
        public override Vallalor.Babel.Dialog.DialogResult ShowNotNeededDialog()
        {
            string str = string.Empty;
            foreach (IContainer container in this.containerItemMapping.ExtraLoad)
            {
                if (str == string.Empty)
                {
                    str = container.Barcode;
                    continue;
                }
                str = str + ", " + container.Barcode;
            }
            return BabelDialog.Show(string.Format(this.manager.GetString("QUESTION_CONTAINER_NOT_NECESSARY"), str, this.Deliverable.Number), string.Empty, MessageBoxButtons.YesNo);
        }

        /// <summary>
        /// True when no item is selected, when a non-pallet has the product's container type, or
        /// when a pallet is scanned for a cylinder product or, if it holds no cylinders, for a
        /// pallet product. Otherwise the user sees the scanned type and the expected one, which is
        /// cylinder for a loaded pallet and the product's type otherwise, and false is returned.
        /// </summary>
        public override bool IsCorrectContainerType()
        {
            PurchaseOrderItem selectedItem = this.purchaseOrder.SelectedItem;
            if ((selectedItem == null) || (!(this.container is Pallet) && selectedItem.Product.TypeOfContainer.Equals(this.container.TypeOfContainer)) || ((this.container is Pallet) && (selectedItem.Product.TypeOfContainer.Equals(ContainerType.Cylinder) || (((this.container as Pallet).Cylinder.Count == 0) && selectedItem.Product.TypeOfContainer.Equals(ContainerType.Pallet)))))
            {
                return true;
            }
            BabelDialog.Show(string.Format(this.manager.GetString("WRONG_CONTAINERTYPE_SCANNED"), this.manager.GetContainerTypeString(this.container.TypeOfContainer), this.manager.GetContainerTypeString((this.container is Pallet) && ((this.container as Pallet).Cylinder.Count > 0) ? ContainerType.Cylinder : selectedItem.Product.TypeOfContainer)), this.container.Barcode);
            return false;
        }

        /// <summary>
        /// Turns a best-before date back into a manufacturing date by subtracting the product's
        /// shelf life in the unit chosen by Iprkz: empty means days, "1" weeks, "2" months, "3"
        /// years. Any other or null Iprkz, a missing date, or an exception, which is logged, gives
        /// an empty string.
        /// </summary>
        private string GetManufDate4BestBeforeDate(IContainer container)
        {
            IBatchable batchable = container as IBatchable;
            if ((batchable == null) || batchable.BestBeforeDate.Equals(string.Empty))
            {
                return string.Empty;
            }
            // Ice bins take the shelf life from their content's product, other containers from the
            // full product.
            Product product = (container is IceBin) ? (container as IceBin).Content.Product : container.FullProduct;
            try
            {
                int bestBefore = (int) product.BestBefore;
                DateTime time = StringUtil.ConvertString2DateTime(batchable.BestBeforeDate);
                string iprkz = product.Iprkz;
                if (iprkz != null)
                {
                    if (!(iprkz == ""))
                    {
                        if (iprkz == "1")
                        {
                            // Weeks: shelf life times 7 days, so 3 goes back 21 days.
                            return StringUtil.GetSapInternalDateString(time.Subtract(new TimeSpan(bestBefore * 7, 0, 0, 0)));
                        }
                        if (iprkz == "2")
                        {
                            // Months: the shelf life is split into whole years and leftover
                            // months; if the month would drop to zero or below, one more year is
                            // taken and 12 months are added back. For example, month 1 minus 14
                            // gives yearsBack 1 and monthsBack 2, then yearsBack 2 and monthsBack
                            // -10, so month 11 two years earlier.
                            int yearsBack = bestBefore / 12;
                            int monthsBack = bestBefore % 12;
                            if (time.Month <= monthsBack)
                            {
                                yearsBack++;
                                monthsBack -= 12;
                            }
                            // The day is clamped to the target month's length, so day 31 landing
                            // in a 30-day month becomes 30.
                            return StringUtil.GetSapInternalDateString(new DateTime(time.Year - yearsBack, time.Month - monthsBack, Math.Min(time.Day, DateTime.DaysInMonth(time.Year - yearsBack, time.Month - monthsBack))));
                        }
                        if (iprkz == "3")
                        {
                            try
                            {
                                // Years: same month and day. Only 29 February landing in a
                                // non-leap year is retried with day 28; any other
                                // ArgumentException gives an empty string.
                                return StringUtil.GetSapInternalDateString(new DateTime(time.Year - bestBefore, time.Month, time.Day));
                            }
                            catch (ArgumentException)
                            {
                                if ((time.Month == 2) && (time.Day == 0x1d))
                                {
                                    return StringUtil.GetSapInternalDateString(new DateTime(time.Year - bestBefore, time.Month, 0x1c));
                                }
                                return string.Empty;
                            }
                        }
                    }
                    else
                    {
                        // Empty Iprkz: shelf life in days.
                        return StringUtil.GetSapInternalDateString(time.Subtract(new TimeSpan(bestBefore, 0, 0, 0)));
                    }
                }
            }
            catch
            {
                log.Debug("POPickingHelper: Invalid manufacturing date. Best before date: " + batchable.BestBeforeDate + " shelf life: " + product.BestBefore + " sign: " + product.Iprkz);
            }
            return string.Empty;
        }

        /// <summary>
        /// Aligns the container's products with the item: when the item's product number differs
        /// from the container's full material number for status "02", or its empty one otherwise,
        /// the product mapping is looked up again for the container. A configurable full product
        /// left without an empty material number gets its previous empty product back. With a null
        /// item only the final check runs, which aborts unless both products are set.
        /// </summary>
        public void SetContainerProduct(IContainer cont, PurchaseOrderItem item)
        {
            if (item != null)
            {
                if (!item.Product.ProductNumber.Equals(item.ContainerStatus.Equals("02") ? cont.MatNrFull : cont.MatNrEmpty))
                {
                    Product emptyProduct = cont.EmptyProduct;
                    Product fullProduct = cont.FullProduct;
                    ProductUtil.Instance.FindProductMapping(item.Product.ProductNumber, cont);
                    if (((cont.FullProduct != null) && cont.FullProduct.IsConfigurable) && string.Empty.Equals(cont.MatNrEmpty))
                    {
                        cont.EmptyProduct = emptyProduct;
                    }
                }
            }
            if ((cont.FullProduct == null) || (cont.EmptyProduct == null))
            {
                BabelDialog.Show(this.manager.GetString("ERROR_SELECT_PRODUCT"), this.container.Barcode);
                throw new ActionAbortedException();
            }
        }

        /// <summary>
        /// When product changes are allowed (ALLOW_PRODUCT_CHANGE_PO plus the master data
        /// maintenance right), or the scanned product is configurable and the order has
        /// configurable positions, and the only extra load is the scanned container itself,
        /// ContainerNotNeededException is thrown for the caller instead of showing the information
        /// dialog.
        /// </summary>
        public override Vallalor.Babel.Dialog.DialogResult ShowNotNeededInformation()
        {
            if ((this.session.User.ParameterActive("ALLOW_PRODUCT_CHANGE_PO") && this.session.User.Credentials.IsValidTransaction(Vallalor.Babel.Transaction.Transactions.MasterdataMaintenance)) || (this.Container.FullProduct.IsConfigurable && this.purchaseOrder.HasConfigurablePos()))
            {
                if ((this.containerItemMapping.ExtraLoad.Count == 1) && this.Container.Equals(this.containerItemMapping.ExtraLoad[0]))
                {
                    throw new ContainerNotNeededException();
                }
            }
            string str = string.Empty;
            foreach (IContainer container in this.containerItemMapping.ExtraLoad)
            {
                if (str == string.Empty)
                {
                    str = container.Barcode;
                    continue;
                }
                str = str + ", " + container.Barcode;
            }
            return BabelDialog.Show(string.Format(this.manager.GetString("INFO_CONTAINER_NOT_NECESSARY"), str, this.Deliverable.Number), string.Empty);
        }

        /// <summary>
        /// First item, in list order, with the given material number, or null.
        /// </summary>
        private PurchaseOrderItem GetFirstItem(string matNr)
        {
            foreach (PurchaseOrderItem item in this.Deliverable.Items)
            {
                if (item.MatNr.Equals(matNr))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Takes the scanned pallet with its cylinders, or the scanned container, off every item
        /// that had picked them. Items with nothing ordered and no picked containers left are
        /// collected and removed after the loop, so Items is not changed while being enumerated; a
        /// removed selected item is cleared.
        /// </summary>
        public override void RemovePickedContainer()
        {
            List<PurchaseOrderItem> list = new List<PurchaseOrderItem>();
            foreach (PurchaseOrderItem item in (this.Deliverable as PurchaseOrder).Items)
            {
                if (base.pallet != null)
                {
                    if (item.ContainerIsAlreadyPicked(base.pallet))
                    {
                        item.RemovePickedContainer(base.pallet);
                    }
                    foreach (Cylinder cylinder in base.pallet.Cylinder)
                    {
                        if (item.ContainerIsAlreadyPicked(cylinder))
                        {
                            item.RemovePickedContainer(cylinder);
                        }
                    }
                }
                else
                {
                    if (item.ContainerIsAlreadyPicked(base.container))
                    {
                        // A full ice bin's content is reversed by negating its quantity in place
                        // and booking it as untracked again, so 40 becomes -40.
                        if (base.container is IceBin)
                        {
                            foreach (IContainer container in item.PickedContainer)
                            {
                                if (container.Equals(base.container) && (container as IceBin).IsFull)
                                {
                                    MassProduct content = (container as IceBin).Content;
                                    content.Quantity = -content.Quantity;
                                    PurchaseOrderFactory.GetInstance(this.purchaseOrder, content).AddUntracked();
                                }
                            }
                        }
                        item.RemovePickedContainer(base.container);
                    }
                }
                if (item.QuantityOrdered == 0M && item.PickedContainerCount == 0)
                {
                    list.Add(item);
                }
            }
            foreach (PurchaseOrderItem item in list)
            {
                this.Deliverable.Items.Remove(item);
                if (item.Equals(this.purchaseOrder.SelectedItem))
                {
                    this.purchaseOrder.SelectedItem = null;
                }
            }
        }

        /// <summary>
        /// Reconciles the scanned container with the requested status; skipped for cross-company
        /// orders.
        /// </summary>
        public override void CheckContainerState(string status)
        {
            if (this.purchaseOrder.IsCrossCompany)
            {
                return;
            }
            if (this.container is IceBin)
            {
                IceBin container = this.container as IceBin;
                // An empty ice bin scanned for the order needs content: the selected item's
                // product if it is ice bin content, otherwise every ice bin content product of the
                // order, keyed as "number, description" with duplicates dropped.
                if (container.IsEmpty)
                {
                    Hashtable hashtable = new Hashtable();
                    PurchaseOrderItem selectedItem = this.purchaseOrder.SelectedItem;
                    string key = string.Empty;
                    if ((selectedItem != null) && selectedItem.Product.IsIceBinContent)
                    {
                        key = selectedItem.Product.ProductNumber + ", " + selectedItem.ProductDescription;
                        hashtable.Add(key, selectedItem.Product);
                    }
                    if (hashtable.Count == 0)
                    {
                        foreach (PurchaseOrderItem poItem in this.purchaseOrder.Items)
                        {
                            if (poItem.Product.IsIceBinContent)
                            {
                                key = poItem.Product.ProductNumber + ", " + poItem.ProductDescription;
                                if (!hashtable.Contains(key))
                                {
                                    hashtable.Add(key, poItem.Product);
                                }
                            }
                        }
                    }
                    if (hashtable.Count == 0)
                    {
                        container.SetEmpty();
                        return;
                    }
                    // A single candidate is reported at once by throwing
                    // IcebinScanned4PoException; key still holds that only entry.
                    if (hashtable.Count == 1)
                    {
                        throw new IcebinScanned4PoException(container, new MassProduct(hashtable[key] as Product));
                    }
                    List<string> items = new List<string>();
                    foreach (object content in hashtable.Keys)
                    {
                        items.Add(content as string);
                    }
                    items.Sort();
                    // With several candidates the user picks from the sorted list; a cancel or a
                    // selection matching no key leaves the bin empty.
                    string selection = MultipleChoiceDialog.Show(string.Empty, string.Format(this.manager.GetString("DIALOG_SELECT_ICEBIN_CONTENT"), container.Barcode), items, items[0]);
                    foreach (object content in hashtable.Keys)
                    {
                        if ((content as string).Equals(selection))
                        {
                            throw new IcebinScanned4PoException(container, new MassProduct(hashtable[content] as Product));
                        }
                    }
                    container.SetEmpty();
                    return;
                }
                // A non-empty ice bin with no positive amount left is set empty.
                if (container.ActualAmount <= 0M)
                {
                    container.SetEmpty();
                }
            }
            else
            {
                if (this.Pallet != null)
                {
                    this.CheckPalletisedContainerState(status);
                    return;
                }
                // Other single containers flip their full state unless their container type is
                // "03" or their status already equals the requested one.
                if (!(this.container.ContainerType.Equals("03") || this.container.Status.Equals(status)))
                {
                    this.ChangeContainerState(this.container);
                }
            }
        }

        /// <summary>
        /// Toggles full and empty and writes the container back through the session.
        /// </summary>
        private void ChangeContainerState(IContainer container)
        {
            container.IsFull = !container.IsFull;
            this.session.UpdateContainer(container, true);
        }

        /// <summary>
        /// Flips each cylinder on the pallet whose status differs from the requested one, looping
        /// over an array copy of the cylinder list.
        /// </summary>
        public override void CheckPalletisedContainerState(string status)
        {
            if (this.Pallet.Cylinder != null)
            {
                foreach (Cylinder cylinder in this.Pallet.Cylinder.ToArray())
                {
                    if (!cylinder.Status.Equals(status))
                    {
                        this.ChangeContainerState(cylinder);
                    }
                }
            }
        }
    }
}
