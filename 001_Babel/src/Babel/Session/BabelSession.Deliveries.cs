/*
 * Loads shipments, single deliveries, delivery pricing, customers and filling stations from the
 * SAP web service reached through the session's sapwas proxy, and turns the returned structure
 * tables into business objects. Each method calls InitSapWas first, passes empty arrays by ref for
 * the service to fill, and wraps the call in a try where any exception other than
 * WasConnectionErrorException is logged and shown to the user. The BAPIRET2 return tables are
 * checked next, with the first entry handed to HandleBrokenSession, before any objects are built.
 * GetShipment and GetDelivery then attach items, containers built by InitContainer, picked mass
 * products and offline containers. Most failures end in null or false, but GetCustomer throws
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Process;
using Vallalor.Babel.Transaction;
using Vallalor.Utils.Logger;
using Vallalor.Babel.Util;


namespace Vallalor.Babel.Session
{
    
    public partial class  BabelSession
    {
        #region Methods

        /// <summary>
        ///  delivery search methods
        /// </summary>
        public Shipment GetShipment(string number, string knownContainersFlag, bool supressErrors)
        {
            // Must run before sapwas is used below; every service method in this file starts with
            // it.
            InitSapWas();

            // Every table starts as an empty array because C# requires ref arguments to be
            // definitely assigned, and the Length checks and foreach loops below then see zero
            // rows for any table that stays empty.
            ZMCT_BUNDLEDATA[] bundledatas = new ZMCT_BUNDLEDATA[0];
            ZMCT_S_CHECKRESULT[] checkresults = new ZMCT_S_CHECKRESULT[0];
            ZMCT_S_CONCONTENT_BC[] containerContentBc = new ZMCT_S_CONCONTENT_BC[0];
            ZMCT_CONTAINDATA[] containerdatas = new ZMCT_CONTAINDATA[0];
            ZMCT_CYLINDDATA[] cylinders = new ZMCT_CYLINDDATA[0];
            ZMCT_ICEBINDATA[] icebins = new ZMCT_ICEBINDATA[0];
            ZMCT_PALLETDATA[] pallets = new ZMCT_PALLETDATA[0];
            ZMCT_S_DELIVERY[] deliveries = new ZMCT_S_DELIVERY[0];
            ZMCT_S_DELIVERYITEM[] deliveryItems = new ZMCT_S_DELIVERYITEM[0];
            ZMCT_S_DELIVERYITEM_CON_ID[] containerBcs = new ZMCT_S_DELIVERYITEM_CON_ID[0];
            ZMCT_S_DELIVERYITEM_MASSPROD[] massProds = new ZMCT_S_DELIVERYITEM_MASSPROD[0];
            ZMCT_S_CONTAINERID_RFC[] containerIds = new ZMCT_S_CONTAINERID_RFC[0];
            ZMCT_S_SHIPMENT[] shipments = new ZMCT_S_SHIPMENT[0];
            ZMCT_S_MATNR_MASSPROD_QUAN[] picked = new ZMCT_S_MATNR_MASSPROD_QUAN[0];
            ZMCT_S_OFFLINE_CONTAINER[] offlinecontainer = new ZMCT_S_OFFLINE_CONTAINER[0];

            BAPIRET2[] returnMsg = new BAPIRET2[0];
            BAPIRET2[] returnUser = new BAPIRET2[0];
            BAPIRET2[] returnCust = new BAPIRET2[0];

            // Collects each material number whose product lookup failed, once per material, for
            // the single alert shown at the end.
            List<string> unprocessableMaterials = new List<string>();

            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_GET_SHIPMENT (number {0})", number);

                // The first argument is "X" only in the Unloading transaction and empty otherwise;
                // knownContainersFlag is passed through unchanged.
                sapwas.Z_MCT_SOAP_GET_SHIPMENT(
                    Transactions.Unloading.Equals(this.Transaction.Transaction) ? "X" : string.Empty,
                    knownContainersFlag,
                    sessionId,
                    number,
                    ref bundledatas,
                    ref checkresults,
                    ref containerContentBc,
                    ref containerdatas,
                    ref returnMsg,
                    ref cylinders,
                    ref deliveries,
                    ref deliveryItems,
                    ref containerBcs,
                    ref massProds,
                    ref returnUser,
                    ref icebins,
                    ref offlinecontainer,
                    ref pallets,
                    ref shipments,
                    ref containerIds,
                    ref picked,
                    ref returnCust);

                log.Debug("End:   Z_MCT_SOAP_GET_SHIPMENT");
            }
            catch (Exception exc)
            {
                // A WasConnectionErrorException is neither logged nor shown here, but every
                // exception type ends the method with null.
                if (!(exc is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_SHIPMENT", exc);
                    BabelDialog.Show(exc.Message);
                }
                return null;
            }

            // returnCust is checked first: supressErrors hides only its dialog, and the first
            // entry still goes to HandleBrokenSession, whose true result lets processing go on to
            // the user and message tables.
            if (returnCust.Length > 0)
            {
                if (!supressErrors)
                {
                    BabelDialog.Show(StringUtil.FormatMessages(returnCust));
                }

                if (!HandleBrokenSession(new ReturnParam(returnCust[0])))
                {
                    return null;
                }
            }

            // returnUser and returnMsg are shown even when supressErrors is set, and either one
            // being non-empty aborts with null.
            if (returnUser.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(returnUser));
                return null;
            }

            if (returnMsg.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(returnMsg));
                return null;
            }

            // Without a shipment header there is nothing to build, and when several headers come
            // back only the first is used.
            if (shipments.Length == 0)
            {
                return null;
            }
            log.Debug("Start: Init shipment");

            Shipment shipment = new Shipment(shipments[0]);

            // Each delivery is linked to the shipment number before its customer is loaded; an
            // exception from InitCustomer for any one delivery discards the whole shipment.
            foreach (ZMCT_S_DELIVERY zShipment in deliveries)
            {
                Delivery delivery = new Delivery(zShipment);
                shipment.Deliveries.Add(delivery);
                delivery.ShipmentNumber = shipment.Number;
                try
                {
                    InitCustomer(delivery);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            if (deliveryItems.Length == 0)
            {
                log.Debug("Empty delivery item structure!");
            }

            // Each item goes to the first delivery whose number equals its DELIVERY_NUMBER; the
            // first item seen for a delivery with an empty OrderNumber supplies it from VGBEL.
            foreach (ZMCT_S_DELIVERYITEM zDeliveryItem in deliveryItems)
            {
                bool foundMatchingDelivery = false;
                foreach (Delivery delivery in shipment.Deliveries)
                {
                    if (zDeliveryItem.DELIVERY_NUMBER.Equals(delivery.Number))
                    {
                        foundMatchingDelivery = true;
                        if (delivery.OrderNumber == string.Empty)
                        {
                            delivery.OrderNumber = zDeliveryItem.VGBEL;
                        }

                        DeliveryItem deliveryItem = new DeliveryItem(zDeliveryItem);
                        deliveryItem.Product = GetProduct(deliveryItem.MatNr);

                        // Items whose material has no product are left out of the delivery and
                        // only logged.
                        if (deliveryItem.Product != null)
                        {
                            delivery.Items.Add(deliveryItem);
                        }
                        else
                        {
                            // Both branches log the item, but only the first occurrence adds the
                            // material, so two items with the same unknown material give two log
                            // lines and one list entry.
                            if (!unprocessableMaterials.Contains(deliveryItem.MatNr))
                            {
                                unprocessableMaterials.Add(deliveryItem.MatNr);
                                log.Debug("Deliveryitem not assigned to delivery because of unprocessable material");
                                LogDeliveryItem(zDeliveryItem);
                            }
                            else
                            {
                                log.Debug("Deliveryitem not assigned to delivery because of (already known) unprocessable material");
                                LogDeliveryItem(zDeliveryItem);
                            }
                        }
                        break;
                    }
                }

                // An item whose delivery number matches no delivery stops the build: OK on the
                // ERROR_SERVER_SORTING dialog calls GetShipment again with the same arguments, a
                // new service call and a new object graph, while Cancel returns null.
                if (!foundMatchingDelivery)
                {
                    log.Debug("Deliveryitem not assigned to delivery because no delivery match");
                    LogDeliveryItem(zDeliveryItem);
                    DialogResult choice =
                        BabelDialog.Show(
                            manager.GetString("ERROR_SERVER_SORTING"),
                            string.Empty,
                            MessageBoxButtons.OKCancel);
                    if (choice == DialogResult.OK)
                    {
                        return GetShipment(number, knownContainersFlag, supressErrors);
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            // ItemCollection receives only outbound items, and only from deliveries that are not
            // stock, stock CC, picked or configurable.
            foreach (Delivery delivery in shipment.Deliveries)
            {
                if (!delivery.IsStock && !delivery.IsStockCC && !delivery.IsPicked && !delivery.HasConfigurable)
                {
                    foreach (DeliveryItem deliveryItem in delivery.Items)
                    {
                        if (deliveryItem.IsOutbound)
                        {
                            shipment.ItemCollection.Add(deliveryItem);
                        }
                    }
                }
            }

            // Filled by InitContainer from the six container tables; the loops below look up
            // containers in this list by ContainerId.
            List<IContainer> existingContainer = null; 

            try
            {
                existingContainer = InitContainer(
                    ref bundledatas,
                    ref containerContentBc,
                    ref containerdatas,
                    ref cylinders,
                    ref icebins,
                    ref pallets);
            }
            catch (ProductNotFoundException e)
            {
                // The message is formatted with the material number and barcode carried by the
                // exception, and the shipment is dropped.
                BabelDialog.Show(string.Format(manager.GetString("ERROR_NO_PRODUCT_FOR_CONTAINER"), e.MatNr, e.Barcode));
                return null;
            }

            // pickens

            foreach (ZMCT_S_MATNR_MASSPROD_QUAN mpq in picked)
            {
                // Each row of picked becomes one MassProduct with its quantity and batch, attached
                // to the shipment as untracked picked goods rather than to an item.
                Product product = GetProduct(mpq.MATNR);
                MassProduct mp = new MassProduct(product, mpq.BATCHNUMBER);
                mp.Quantity = mpq.QUANTITY;                        
                mp.BatchNumber = mpq.BATCHNUMBER; 
                shipment.AddPickedUntracked(mp);
            }

            // Every container whose ContainerId matches a returned id is added both as a picked
            // container and to ItemCollection, so two containers sharing an id would both be
            // added.
            foreach (ZMCT_S_CONTAINERID_RFC pic in containerIds)
            {
                foreach (IContainer container in existingContainer)
                {
                    if (container.ContainerId.Equals(pic.CONTAINERID))
                    {
                        shipment.AddPickedContainer(container);
                        shipment.ItemCollection.Add(container);
                    }
                }
            }

            // Container barcodes are placed by delivery number and then item number; the outer
            // break means only the first delivery with that number is searched.
            foreach (ZMCT_S_DELIVERYITEM_CON_ID zContainerBc in containerBcs)
            {
                foreach (Delivery delivery in shipment.Deliveries)
                {
                    if (delivery.Number.Equals(zContainerBc.DELIVERY_NUMBER))
                    {
                        foreach (DeliveryItem deliveryItem in delivery.Items)
                        {
                            if (deliveryItem.ItemNumber.Equals(zContainerBc.ITEM_NUMBER))
                            {
                                // Outside the Picking and LoadVehicle transactions this break
                                // leaves the matched item without containers, so the barcode rows
                                // have no effect there.
                                if (!Transactions.Picking.Equals(this.Transaction.Transaction) &&
                                    !Transactions.LoadVehicle.Equals(this.Transaction.Transaction))
                                {
                                    break;
                                }
                                
                                foreach (IContainer container in existingContainer)
                                {
                                    if (container.ContainerId.Equals(zContainerBc.CONTAINERID))
                                    {
                                        deliveryItem.AddPickedContainer(container);
                                    }
                                }
                                // Stops after the first item with this item number, so one barcode
                                // row never attaches to two items.
                                break;
                            }
                        }
                        break;
                    }
                }
            }

            // Follows the same delivery and item lookup as the barcode loop above, and also
            // applies only in Picking and LoadVehicle; each row becomes a MassProduct built from
            // the item's product.
            foreach (ZMCT_S_DELIVERYITEM_MASSPROD zMassProd in massProds)
            {
                foreach (Delivery delivery in shipment.Deliveries)
                {
                    if (delivery.Number.Equals(zMassProd.DELIVERY_NUMBER))
                    {
                        foreach (DeliveryItem deliveryItem in delivery.Items)
                        {
                            if (deliveryItem.ItemNumber.Equals(zMassProd.ITEM_NUMBER))
                            {
                                if (!Transactions.Picking.Equals(this.Transaction.Transaction) &&
                                    !Transactions.LoadVehicle.Equals(this.Transaction.Transaction))
                                {
                                    break;
                                }

                                MassProduct massProd = new MassProduct(deliveryItem.Product, zMassProd);
                                deliveryItem.AddPickedUntracked(massProd);
                                break;
                            }
                        }
                        break;
                    }
                }
            }

            // Offline containers are created with the user's company code; a container whose
            // product cannot be found is skipped without a message.
            foreach (ZMCT_S_OFFLINE_CONTAINER zContainer in offlinecontainer)
            {
                OfflineContainer container = new OfflineContainer(zContainer, User.CompanyCode);
                try
                {
                    InitProduct(container);
                }
                catch (ProductNotFoundException)
                {
                    continue;
                }

                // A container goes to the first delivery that fits and gets that delivery's
                // ship-to KunNr as LockNumber; a container that fits no delivery is dropped.
                foreach (Delivery delivery in shipment.Deliveries)
                {
                    if (delivery.IsStock || delivery.IsStockCC)
                    {
                        // For stock and stock CC deliveries only the first item's receiving plant
                        // is compared with the container plant, and deliveries without items are
                        // passed over.
                        if ((delivery.Items.Count > 0)
                            && (delivery.Items[0] as DeliveryItem).ReceivingPlant.Equals(container.Plant))
                        {
                            container.LockNumber = delivery.ShipToCustomer.KunNr;
                            delivery.ShipToCustomer.OfflineContainer.Add(container);
                            break;
                        }
                    }
                    else if (delivery.ShipToParty.Equals(container.LockNumber))
                    {
                        container.LockNumber = delivery.ShipToCustomer.KunNr;
                        delivery.ShipToCustomer.OfflineContainer.Add(container);
                        break;
                    }
                }
            }

            // show alert message for all materials with errors
            if (User.ParameterActive("ALERT_ITEM_MATERIAL_ERROR") && unprocessableMaterials.Count > 0)
            {
                // One dialog lists every collected material, and only when the user parameter
                // ALERT_ITEM_MATERIAL_ERROR is active.
                BabelDialog.Show(StringUtil.FormatUnprocessableMaterialsMessage(unprocessableMaterials));
            }

            log.Debug("End:   Init shipment");
            return shipment;
        } // end GetShipment
    
        /// <summary>
        /// Loads one delivery with its items, picked containers, picked mass products, customer and
        /// offline containers; differs from GetShipment in its flags, in not aborting on returnMsg,
        /// and in matching rows only by item number.
        /// </summary>
        public Delivery GetDelivery(string number, string knownContainersFlag, bool supressErrors)
        {
            InitSapWas();

            ZMCT_BUNDLEDATA[] bundledatas = new ZMCT_BUNDLEDATA[0];
            ZMCT_S_CHECKRESULT[] checkresults = new ZMCT_S_CHECKRESULT[0];
            ZMCT_S_CONCONTENT_BC[] containerContentBc = new ZMCT_S_CONCONTENT_BC[0];
            ZMCT_CONTAINDATA[] containerdatas = new ZMCT_CONTAINDATA[0];
            ZMCT_CYLINDDATA[] cylinders = new ZMCT_CYLINDDATA[0];
            ZMCT_ICEBINDATA[] icebins = new ZMCT_ICEBINDATA[0];
            ZMCT_PALLETDATA[] pallets = new ZMCT_PALLETDATA[0];
            ZMCT_S_DELIVERY[] deliveries = new ZMCT_S_DELIVERY[0];
            ZMCT_S_DELIVERYITEM[] deliveryItems = new ZMCT_S_DELIVERYITEM[0];
            ZMCT_S_OFFLINE_CONTAINER[] offlinecontainer = new ZMCT_S_OFFLINE_CONTAINER[0];
            ZMCT_S_DELIVERYITEM_CON_ID[] containerBcs = new ZMCT_S_DELIVERYITEM_CON_ID[0];
            ZMCT_S_DELIVERYITEM_MASSPROD[] massProds = new ZMCT_S_DELIVERYITEM_MASSPROD[0];
            BAPIRET2[] returnMsg = new BAPIRET2[0];
            BAPIRET2[] returnCust = new BAPIRET2[0];
            List<string> unprocessableMaterials = new List<string>();

            string shipmentNumber;

            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_GET_DELIVERY (number {0})", number);

                // The service returns the shipment number; the second argument is "X" in
                // Unloading, SortingArea and SortingAreaEmpties, and knownContainersFlag is sent
                // only in LoadVehicle, with an empty string otherwise.
                shipmentNumber = sapwas.Z_MCT_SOAP_GET_DELIVERY(
                    number,
                    (Transactions.Unloading.Equals(this.Transaction.Transaction) ||
                     Transactions.SortingArea.Equals(this.Transaction.Transaction) ||
                     Transactions.SortingAreaEmpties.Equals(this.Transaction.Transaction))
                    ? "X"
                    : string.Empty,
                    Transactions.LoadVehicle.Equals(this.Transaction.Transaction) ? knownContainersFlag : string.Empty,
                    sessionId,
                    ref bundledatas,
                    ref checkresults,
                    ref containerContentBc,
                    ref containerdatas,
                    ref returnMsg,
                    ref cylinders,
                    ref deliveries,
                    ref deliveryItems,
                    ref containerBcs,
                    ref massProds,
                    ref returnCust,
                    ref icebins,
                    ref offlinecontainer,
                    ref pallets);

                log.Debug("End:   Z_MCT_SOAP_GET_DELIVERY");
            }
            catch (Exception exc)
            {
                if (!(exc is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_DELIVERY", exc);
                    BabelDialog.Show(exc.Message);
                }
                return null;
            }

            // returnMsg is looked at only when returnCust is empty, and unlike in GetShipment it
            // never aborts; it is merely shown unless supressErrors is set.
            if (returnCust.Length > 0)
            {
                if (!supressErrors)
                {
                    BabelDialog.Show(StringUtil.FormatMessages(returnCust));
                }

                if (!HandleBrokenSession(new ReturnParam(returnCust[0])))
                {
                    return null;
                }
            }
            else if (returnMsg.Length > 0)
            {
                if (!supressErrors)
                {
                    BabelDialog.Show(StringUtil.FormatMessages(returnMsg));
                }
            }

            // Only the first returned delivery is used; with none the method returns null.
            if (deliveries.Length == 0)
            {
                return null;
            }

            log.Debug("Start: Init delivery");

            Delivery delivery = new Delivery(deliveries[0]);
            delivery.ShipmentNumber = shipmentNumber;

            if (deliveryItems.Length == 0)
            {
                log.Debug("Empty delivery item structure!");
            }

            // All items are taken as belonging to this delivery, with no number check; the first
            // item seen while OrderNumber is empty supplies it from VGBEL.
            foreach (ZMCT_S_DELIVERYITEM zDeliveryItem in deliveryItems)
            {
                if (delivery.OrderNumber == string.Empty)
                {
                    delivery.OrderNumber = zDeliveryItem.VGBEL;
                }

                DeliveryItem deliveryItem = new DeliveryItem(zDeliveryItem);
                deliveryItem.Product = GetProduct(deliveryItem.MatNr);

                if (deliveryItem.Product != null)
                {
                    // Kept items start with an actual quantity of zero.
                    deliveryItem.QuantityActual = 0;
                    delivery.Items.Add(deliveryItem);
                }
                else
                {
                    // An empty material number is never added to the alert list; such an item is
                    // logged under the already-known message instead.
                    if (!deliveryItem.MatNr.Equals(string.Empty) && !unprocessableMaterials.Contains(deliveryItem.MatNr))
                    {
                        unprocessableMaterials.Add(deliveryItem.MatNr);
                        log.Debug("Deliveryitem not assigned to delivery because of unprocessable material");
                        LogDeliveryItem(zDeliveryItem);
                    }
                    else
                    {
                        log.Debug("Deliveryitem not assigned to delivery because of (already known) unprocessable material");
                        LogDeliveryItem(zDeliveryItem);
                    }
                }
            }

            List<IContainer> existingContainer = null;

            try
            {
                existingContainer = InitContainer(
                    ref bundledatas,
                    ref containerContentBc,
                    ref containerdatas,
                    ref cylinders,
                    ref icebins,
                    ref pallets);
            }
            catch (ProductNotFoundException e)
            {
                BabelDialog.Show(string.Format(manager.GetString("ERROR_NO_PRODUCT_FOR_CONTAINER"), e.MatNr, e.Barcode));
                return null;
            }

            // Container and mass product rows are matched to items by ITEM_NUMBER only, and unlike
            // in GetShipment in every transaction.
            foreach (DeliveryItem item in delivery.Items)
            {
                foreach (ZMCT_S_DELIVERYITEM_CON_ID zContainerBc in containerBcs)
                {
                    if (zContainerBc.ITEM_NUMBER.Equals(item.ItemNumber))
                    {
                        foreach (IContainer container in existingContainer)
                        {
                            if (container.ContainerId.Equals(zContainerBc.CONTAINERID))
                            {
                                try
                                {
                                    // ContainerAlreadyPickedException is ignored, so a container
                                    // already attached to the item does not stop the load.
                                    item.AddPickedContainer(container);
                                }
                                catch (ContainerAlreadyPickedException)
                                {
                                }
                            }
                        }
                    }
                }

                foreach (ZMCT_S_DELIVERYITEM_MASSPROD zMassProd in massProds)
                {
                    if (zMassProd.ITEM_NUMBER.Equals(item.ItemNumber))
                    {
                        item.AddPickedUntracked(new MassProduct(item.Product, zMassProd));
                    }
                }
            }

            // The customer is loaded after the items; any exception from InitCustomer returns
            // null.
            try
            {
                InitCustomer(delivery);
            }
            catch (Exception)
            {
                return null;
            }

            log.Debug("Start: Init product for offlinecontainer");

            // Every offline container whose product is found goes to this delivery's ship-to
            // customer, with LockNumber replaced by that customer's KunNr; there is no plant or
            // party matching here.
            foreach (ZMCT_S_OFFLINE_CONTAINER zContainer in offlinecontainer)
            {
                OfflineContainer container = new OfflineContainer(zContainer, User.CompanyCode);
                try
                {
                    InitProduct(container);
                }
                catch (ProductNotFoundException)
                {
                    continue;
                }

                container.LockNumber = delivery.ShipToCustomer.KunNr;
                delivery.ShipToCustomer.OfflineContainer.Add(container);
            }

            log.Debug("End:   Init product for offlinecontainer");

            // show alert message for all materials with errors
            if (User.ParameterActive("ALERT_ITEM_MATERIAL_ERROR") && unprocessableMaterials.Count > 0)
            {
                BabelDialog.Show(StringUtil.FormatUnprocessableMaterialsMessage(unprocessableMaterials));
            }


            log.Debug("End:   Init delivery");
            return delivery;
        } // end GetDelivery

        /// <summary>
        /// Writes the key data of a delivery item read from SAP into the log.
        /// </summary>
        private void LogDeliveryItem(ZMCT_S_DELIVERYITEM deliveryItem)
        {
            // Called by both loaders for each item they do not assign to a delivery.
            log.DebugFormat("Deliveryitem: delivery {0}, item {1}, material {2}, quantity {3} {4}",
                deliveryItem.DELIVERY_NUMBER, deliveryItem.ITEM_NUMBER, deliveryItem.MATNR,
                deliveryItem.QUANTITY_ORDERED, deliveryItem.UNIT);
        } // end LogDeliveryItem

        /// <summary>
        /// Sends one delivery to the pricing service and, on success, stores net, gross and tax
        /// values on it; returns false on an exception, when HandleBrokenSession returns false, or
        /// when HasErrors reports errors in the messages.
        /// </summary>
        public bool GetPricing(Delivery delivery)
        {
            InitSapWas();

            // Assigned by the out parameters of the pricing call; the exception path returns
            // before they are read.
            decimal zMctKbetrNet;
            decimal zMctKbetrGross;
            decimal zMctKbetrTax;
            

            ZMCT_S_CONCONTENT_BC[] containerContentBc = new ZMCT_S_CONCONTENT_BC[0];
            ZMCT_S_DELIVERYITEM_MASSPROD[] massProds = new ZMCT_S_DELIVERYITEM_MASSPROD[0];

            ZMCT_S_DELIVERY[] deliveries = new ZMCT_S_DELIVERY[0];
            ZMCT_S_DELIVERYITEM[] deliveryItems = new ZMCT_S_DELIVERYITEM[0];
            ZMCT_S_DELIVERYITEM_CONTAINER[] itemContainer = new ZMCT_S_DELIVERYITEM_CONTAINER[0];
            ZMCT_S_DELIVERYITEM_CONTAINER[] itemContainerIds = new ZMCT_S_DELIVERYITEM_CONTAINER[0];
            ZMCT_S_SHIPMENT_CONTAINER[] shipmentContainer = new ZMCT_S_SHIPMENT_CONTAINER[0];
            ZMCT_S_CSERVICE_ITEM_CONTAINER[] cserviceItemContainer = new ZMCT_S_CSERVICE_ITEM_CONTAINER[0];

            BAPIRET2[] returnMsg= new BAPIRET2[0];

            // FillDeliveryUpdateStructures takes a list, so the single delivery is wrapped in a
            // one-element list to convert it into the service tables.
            List<Delivery> deliveryList = new List<Delivery>();

            deliveryList.Add(delivery);

            FillDeliveryUpdateStructures(deliveryList, ref deliveries, ref deliveryItems, ref itemContainer, ref itemContainerIds,
                                         ref containerContentBc, null, ref shipmentContainer, ref massProds, ref cserviceItemContainer);

            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_GET_PRICING");
                // PricingUnit is set as soon as the call returns, before returnMsg is checked, so
                // it keeps the new value even when the method then returns false.
                delivery.PricingUnit =
                    sapwas.Z_MCT_SOAP_GET_PRICING(
                        delivery.DeliveryData,
                        SessionId,
                        ref deliveryItems,
                        ref itemContainer,
                        ref massProds,
                        ref returnMsg,
                        out zMctKbetrGross,
                        out zMctKbetrNet,
                        out zMctKbetrTax);
                log.Debug("End:   Z_MCT_SOAP_GET_PRICING");
            }
            catch (Exception exc)
            {
                if (!(exc is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_PRICING", exc);
                    BabelDialog.Show(exc.Message);
                }
                return false;
            }

            // Messages are always shown; when HandleBrokenSession returns true and HasErrors finds
            // no errors, the prices are still stored and true is returned.
            if (returnMsg.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(returnMsg));

                if (!HandleBrokenSession(new ReturnParam(returnMsg[0])))
                {
                    return false;
                }


                if (HasErrors(returnMsg))
                {
                    return false;
                }
            }

            delivery.NetValue = zMctKbetrNet;
            delivery.GrossValue = zMctKbetrGross;
            delivery.TaxValue = zMctKbetrTax;

            return true;
        } // end GetPricing

        /// <summary>
        /// Loads one customer and the contacts for a division; unlike the other loaders, every
        /// exception from the call is turned into WasConnectionErrorException, and any return
        /// message leads to null or InvalidCustomerNumberException, so callers must handle both.
        /// </summary>
        public Customer GetCustomer(string customerNumber, string spart, string lfArt)
        {
            InitSapWas();

            ZMCT_S_CUSTOMERDATA[] customers = new ZMCT_S_CUSTOMERDATA[0];
            ZMCT_S_CUSTOMER_CONTACT[] contacts = new ZMCT_S_CUSTOMER_CONTACT[0];

            BAPIRET2[] returnMsg = new BAPIRET2[0];

            try
            {
                log.DebugFormat("Start: Z_MCT_SOAP_GET_CUSTOMER (number {0})", customerNumber);

                sapwas.Z_MCT_SOAP_GET_CUSTOMER(
                    customerNumber,
                    lfArt,
                    sessionId,
                    spart,
                    ref customers,
                    ref contacts,
                    ref returnMsg);

                log.Debug("End:   Z_MCT_SOAP_GET_CUSTOMER");
            }
            catch (Exception exc)
            {
                if (!(exc is WasConnectionErrorException))
                {
                    // Only non-connection exceptions are logged and shown, at debug level, before
                    // the rethrow below replaces them.
                    log.Debug("Exception: Z_MCT_SOAP_GET_CUSTOMER", exc);
                    BabelDialog.Show(exc.Message);
                }

                throw new WasConnectionErrorException();
            }

            if (returnMsg.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(returnMsg));
                if (!HandleBrokenSession(new ReturnParam(returnMsg[0])))
                {
                    return null;
                }

                // Reached when HandleBrokenSession returns true: any message still means the
                // number is rejected, with an empty exception message.
                throw new InvalidCustomerNumberException(string.Empty);
            }

            // Only the first returned customer row is used.
            Customer customer = new Customer(customers[0]);

            foreach (ZMCT_S_CUSTOMER_CONTACT contact in contacts)
            {
                // An empty spart keeps every contact; for example spart "10" keeps only contacts
                // whose SPART is "10".
                if (contact.SPART.Equals(spart) || string.Empty.Equals(spart))
                {
                    customer.Contacts.Add(new CustomerContact(contact));
                }
            }
            return customer;
        } // end GetCustomer
    
        /// <summary>
        /// Loads a filling station by number, upper-cased for the log and the call; noDeleted and
        /// noLock become "X" flags.
        /// </summary>
        public FillingStation GetFillingStation(string number, bool noLock, bool noDeleted)
        {
            ZMCT_S_DESCRIPTION[] descriptions = new ZMCT_S_DESCRIPTION[0];
            ZMCT_S_FILLSTATIONDATA[] fillingStations = new ZMCT_S_FILLSTATIONDATA[0];
            ZMCT_S_MATNR[] matNumbers = new ZMCT_S_MATNR[0];
            BAPIRET2[] returnMsg = new BAPIRET2[0];
            ZMCT_S_UNAME[] unames = new ZMCT_S_UNAME[0];
            string calibrationEntry = string.Empty;

            InitSapWas();
            try
            {
                log.DebugFormat("Start: Z_MCT_SOAP_GET_FILLSTATION (number {0})", number.ToUpper());

                // The service's return string only decides Calibration below: any non-empty value
                // means true.
                calibrationEntry = sapwas.Z_MCT_SOAP_GET_FILLSTATION(
                    number.ToUpper(),
                    noDeleted ? "X" : string.Empty,
                    noLock ? "X" : string.Empty,
                    sessionId,
                    ref descriptions,
                    ref fillingStations,
                    ref matNumbers,
                    ref returnMsg,
                    ref unames);

                log.Debug("End:   Z_MCT_SOAP_GET_FILLSTATION");
            }
            catch (Exception exc)
            {
                if (!(exc is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_FILLSTATION", exc);
                    BabelDialog.Show(exc.Message);
                }
                return null;
            }

            // Messages are shown, and when HandleBrokenSession returns true the station is still
            // built from whatever rows came back.
            if (returnMsg.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(returnMsg));
                if (!HandleBrokenSession(new ReturnParam(returnMsg[0])))
                {
                    return null;
                }
            }

            // Without station data the method returns null; otherwise only the first row is used.
            if (fillingStations.Length == 0)
            {
                return null;
            }

            FillingStation fillingStation = new FillingStation(fillingStations[0]);

            fillingStation.Calibration = !calibrationEntry.Equals(string.Empty);

            // Descriptions are stored per language key, and material numbers and user ids are
            // appended in the order returned.
            foreach (ZMCT_S_DESCRIPTION description in descriptions)
            {
                fillingStation.AddDescription(description.SPRAS, description.DESCRIPTION);
            }

            foreach (ZMCT_S_MATNR matNumber in matNumbers)
            {
                fillingStation.MatNumbers.Add(matNumber.MATNR);
            }

            foreach (ZMCT_S_UNAME uname in unames)
            {
                fillingStation.UserIds.Add(uname.USERID);
            }

            return fillingStation;
        } // end GetFillingStation


        #endregion
    } // end class BabelSession
}
