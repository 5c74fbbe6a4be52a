/*
 * Session methods that look up master data, load and save containers, resolve products and
 * customers, and send pick, load and upload calls. Offline, most work reads from and writes to the
 * scanned offline ticket and local persistence. `FillDeliveryUpdateStructures` flattens deliveries
 * and an optional shipment into the array sets used for update calls. `UploadOfflineTicket`
 * replays the ticket's shipment, deliveries and claims through `SetShipment` and `SetDelivery`,
 * raising `StepExecuted` after each step. The `CheckAvailability` overloads each clear the stock
 * requests, add new ones and run one check, and only when online.
 */
namespace Vallalor.Babel.Session
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Text;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Reflection;
    using System.IO;
    using Vallalor.Babel.Config;
    using Vallalor.Babel.BO;
    using Vallalor.Babel.Dialog;
    using Vallalor.Babel.Navigation;
    using Vallalor.Babel.Persistence;
    using Vallalor.Babel.Printing;
    using Vallalor.Babel.SapWas;
    using Vallalor.Babel.Util;
    using Vallalor.Babel.Workflow.Operation.Exceptions;
    using Vallalor.Babel.Resources;
     using Vallalor.Babel.Controls;
    using Vallalor.Babel.Exceptions;
    using Vallalor.Babel.BO.Util;
    using Vallalor.Babel.Printing.ESign;

    #region BabelSession

    public partial class BabelSession
    {
        #region Methods

        /// <summary>
        /// Returns the next container id for the current offline ticket. The creator is built on
        /// first use, seeded with the ticket number, and kept on the ticket. Later calls continue
        /// the same sequence until `ResetOfflineTicket` replaces the ticket.
        /// </summary>
        public string GetNextContainerId()
        {
            // Lazy creation: the first call per ticket makes the creator, and every later call
            // reuses it so ids stay in sequence.
            if (scannedOfflineTicket.ContainerIdCreator == null)
            {
                scannedOfflineTicket.ContainerIdCreator = new ContainerIdCreator(scannedOfflineTicket.OfflineTicketNumber);
            }
            return scannedOfflineTicket.ContainerIdCreator.Run2NextId();
        }

        /// <summary>
        /// Linear search of `manufacturerCodes` with an ordinal, case-sensitive match on the id.
        /// The first match wins, and an unknown or null code yields an empty string.
        /// </summary>
        public string GetManufacturerName(string manufCode)
        {

            foreach (ManufacturingCode code in manufacturerCodes)
            {
                if (code.ManufacturerId.Equals(manufCode))
                {
                    return code.Description;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Same lookup as `GetManufacturerName`, but returns id and description joined by one
        /// space, e.g. id "0042" with description "Steel" gives "0042 Steel".
        /// </summary>
        public string GetManufacturerIDName(string manufCode)
        {
            foreach (ManufacturingCode code in manufacturerCodes)
            {
                if (code.ManufacturerId.Equals(manufCode))
                {
                    return code.ManufacturerId + " " + code.Description;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Builds the "id description" display strings for every manufacturer code and sorts them
        /// ordinally as strings. `GetManufacturerId` reverses this format.
        /// </summary>
        public List<String> GetManufacturerIdNames()
        {
            List<String> returnList = new List<String>();
            foreach (ManufacturingCode code in manufacturerCodes)
            {
                returnList.Add(code.ManufacturerId + " " + code.Description);
            }
            returnList.Sort();
            return returnList;
        }

        /// <summary>
        /// Takes the text before the first space of a display string built by
        /// `GetManufacturerIdNames`. For example, "0042 Steel" gives "0042". A string with no space
        /// is returned whole.
        /// </summary>
        public String GetManufacturerId(string name)
        {
            string[] splittedName = name.Split(' ');
            return splittedName[0];
        }

        /// <summary>
        /// Returns the visibility of a screen property
        /// </summary>
        /// <param name="property"></param>
        /// <returns></returns>
        public bool MdmScreenPropertyIsVisible(String property)
        {
            // The first config entry whose field name matches decides. A property counts as
            // visible only when its flag is exactly "X".
            foreach (MdmScreenConfig config in mdmScreenConfigs)
            {
                if (config.FieldName.Equals(property))
                {
                    return config.Visibility.Equals("X");
                }
            }
            // Properties with no config entry are shown by default.
            return true;
        }

        /// <summary>
        /// Returns the whether a property is mandatory or not
        /// </summary>
        /// <param name="property"></param>
        /// <returns></returns>
        public bool MdmPropertyIsMandatory(String property)
        {
            // An entry in `mdmScreenConfigs` overrides every built-in default below. "X" means
            // mandatory, and any other flag value means optional.
            foreach (MdmScreenConfig config in mdmScreenConfigs)
            {
                if (config.FieldName.Equals(property))
                {
                    return config.Mandatory.Equals("X");
                }
            }
            // Built-in defaults when no config entry exists. Barcode, product description, product
            // number, container number, manufacturer id, next inspection date and max cylinder
            // quantity are mandatory. Customer number, stamped-for and any other property are
            // optional.
            if (property.Equals(MdmScreenConfig.Barcode))
            {
                return true;
            }
            if (property.Equals(MdmScreenConfig.ProductDescription))
            {
                return true;
            }
            if (property.Equals(MdmScreenConfig.ProductNumber))
            {
                return true;
            }
            if (property.Equals(MdmScreenConfig.ContainerNumb))
            {
                return true;
            }
            if (property.Equals(MdmScreenConfig.CustomerNumber))
            {
                return false;
            }
            if (property.Equals(MdmScreenConfig.ManufacturerId))
            {
                return true;
            }
            if (property.Equals(MdmScreenConfig.NextImpDate))
            {
                return true;
            }
            if (property.Equals(MdmScreenConfig.StampedFor))
            {
                return false;
            }
            if (property.Equals(MdmScreenConfig.MaxCylQty))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Looks up the company name for a company code. The first match wins, and an unknown code
        /// gives an empty string.
        /// </summary>
        public String GetCompanyName(String companyCode)
        {
            foreach (CompanyIdentification companyIdentification in companyIdentifications)
            {
                if (companyIdentification.CompanyCode.Equals(companyCode))
                {
                    return companyIdentification.CompanyName;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Maps a text-on-cylinder id to its description, or to an empty string if the id is
        /// unknown.
        /// </summary>
        public String GetTextOnCylDescription(String textOnCylId)
        {
            foreach (TextOnCyl textOnCyl in textOnCyls)
            {
                if (textOnCyl.TextId.Equals(textOnCylId))
                {
                    return textOnCyl.Description;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Reverse of `GetTextOnCylDescription`: finds the first entry whose description matches
        /// exactly and returns its id, or an empty string.
        /// </summary>
        public String GetTextOnCylId(String textOnCylDescription)
        {
            foreach (TextOnCyl textOnCyl in textOnCyls)
            {
                if (textOnCyl.Description.Equals(textOnCylDescription))
                {
                    return textOnCyl.TextId;
                }
            }
            return String.Empty;
        }
       
        /// <summary>
        /// Online, the container query uses barcode, id, aggregation flag and the last-movement
        /// switch. Offline, only the barcode is used, to read a locally saved container.
        /// </summary>
        public List<IContainer> GetContainer(String barcode, String id, String aggregationFlag,bool getLastMovement)
        {
            if (BabelIsOnline)
            {
                return GetOnlineContainer(barcode, id, aggregationFlag, getLastMovement);
            }
            return GetSavedContainer(barcode);
        }

        /// <summary>
        /// Online, this returns the result of the online save. Offline, it returns true without
        /// making any call here.
        /// </summary>
        public bool SaveContainer(IContainer container)
        {
            if (BabelIsOnline)
            {
                return SaveContainerOnline(container);
                
            }
            return true;
        }

        /// <summary>
        /// Resolves products for each container in turn. A missing product does not abort the loop:
        /// that container's material numbers are cleared and the next one is processed. Any other
        /// exception still propagates.
        /// </summary>
        protected void InitProducts(List<IContainer> container)
        {
            foreach (IContainer iContainer in container)
            {
                // The argument has static type `IContainer`, so this binds to the `IContainer`
                // overload of `InitProduct`.
                try
                {
                    InitProduct(iContainer);
                }
                catch (ProductNotFoundException)
                {
                    iContainer.MatNrEmpty = String.Empty;
                    iContainer.MatNrFull = String.Empty;
                }

            }
        }

        /// <summary>
        /// Loads full and empty product objects for an offline container from local persistence.
        /// The key is the user's company code, "#", and the material number, e.g. company "1000"
        /// and material "4711" give "1000#4711". It throws `ProductNotFoundException` if either
        /// lookup returns null.
        /// </summary>
        protected void InitProduct(OfflineContainer offlineContainer)
        {
            if (offlineContainer == null)
            {
                log.Debug("InitProduct: try to init a null container");
                return;
            }
            // A null container is logged and ignored rather than treated as an error.
            Object product = null;

            //Full
            String dbIndex = user.CompanyCode + "#" + offlineContainer.MatNrFull;
            product = PersistenceConnection.Instance.GetProduct(dbIndex);
            if (product == null)
            {
                log.DebugFormat("InitProduct: Full product {0} not found for offline container {1}", offlineContainer.MatNrFull, offlineContainer.Barcode);
                throw new ProductNotFoundException(offlineContainer.MatNrFull, offlineContainer.Barcode);
            }
            // The `as` cast yields null if persistence returns a non-`Product` object, so
            // `MatFull` can still end up null here.
            offlineContainer.MatFull = product as Product;
            // When full and empty share one material number, the empty product reuses the full
            // product object and a second lookup is skipped.
            if (offlineContainer.MatNrFull.Equals(offlineContainer.MatNrEmpty))
            {
                
                offlineContainer.MatEmpty = offlineContainer.MatFull;
            }
            else
            {
                //Empty
                dbIndex = user.CompanyCode + "#" + offlineContainer.MatNrEmpty;
                product = PersistenceConnection.Instance.GetProduct(dbIndex);
                if (product == null)
                {
                    log.DebugFormat("InitProduct: Empty product {0} not found for offline container {1}", offlineContainer.MatNrEmpty, offlineContainer.Barcode);
                    throw new ProductNotFoundException(offlineContainer.MatNrEmpty, offlineContainer.Barcode);
                }
                offlineContainer.MatEmpty = product as Product;
            }
        }

        /// <summary>
        /// Same resolution as the `OfflineContainer` overload, but it fills `FullProduct` and
        /// `EmptyProduct`, and for ice bins also the content product. The key format is company
        /// code, "#", material number. A full or empty product that is not found raises
        /// `ProductNotFoundException` naming the material and barcode.
        /// </summary>
        protected void InitProduct(IContainer container)
        {
            if (container == null)
            {
                log.Debug("InitProduct: try to init a null container");
                return;
            }
            Object product = null;

            String dbIndex = user.CompanyCode + "#" + container.MatNrFull;
            product = PersistenceConnection.Instance.GetProduct(dbIndex);
            if (product == null)
            {
                log.DebugFormat("InitProduct: Full product {0} not found for container {1}", container.MatNrFull, container.Barcode);
                throw new ProductNotFoundException(container.MatNrFull, container.Barcode);
            }
            container.FullProduct = product as Product;
            // Identical full and empty material numbers share one `Product` instance and skip the
            // second lookup.
            if (container.MatNrFull.Equals(container.MatNrEmpty))
            {
                container.EmptyProduct = container.FullProduct;
            }
            else
            {
                //Empty
                dbIndex = user.CompanyCode + "#" + container.MatNrEmpty;
                product = PersistenceConnection.Instance.GetProduct(dbIndex);
                if (product == null)
                {
                    log.DebugFormat("InitProduct: Empty product {0} not found for container {1}", container.MatNrEmpty, container.Barcode);
                    throw new ProductNotFoundException(container.MatNrEmpty, container.Barcode);
                }
                container.EmptyProduct = product as Product;
            }

            // Ice bin content
            if (container is IceBin)
            {
                (container as IceBin).ContentProduct =
                    PersistenceConnection.Instance.GetProduct((container as IceBin).ContentMatNrOid) as Product;
            }
        }

        /// <summary>
        /// Resolves ship-to and sold-to customers for a delivery. The division (`Spart`) is passed
        /// only for SDO, cash sales, cash sales EC and return-empties deliveries; otherwise an
        /// empty string is passed. A ship-to customer that cannot be found raises
        /// `InvalidCustomerNumberException`.
        /// </summary>
        protected void InitCustomer(Delivery delivery)
        {
            delivery.ShipToCustomer = GetCustomer(delivery.ShipToParty, (delivery.IsSdo || delivery.IsCashSales || delivery.IsCashSalesEc || delivery.IsReturnEmpties) ? delivery.Spart : String.Empty, delivery.DeliveryType);
            if (delivery.ShipToCustomer == null)
            {
                throw new InvalidCustomerNumberException(String.Empty);
            }

            // Same party number: the sold-to side reuses the ship-to customer object with no
            // second lookup.
            if (delivery.ShipToParty.Equals(delivery.SoldToParty))
            {
                delivery.SoldToCustomer = delivery.ShipToCustomer;
            }
            else if (delivery.SoldToParty.Equals(String.Empty) || delivery.IsStock || delivery.IsStockCC || delivery.IsComponent || delivery.IsReturnsPO)
            {
                return;

            }
            else
            {
                // Otherwise the sold-to party is looked up with the same division rule, and a
                // missing customer also raises `InvalidCustomerNumberException`.
                delivery.SoldToCustomer = GetCustomer(delivery.SoldToParty, (delivery.IsSdo || delivery.IsCashSales || delivery.IsCashSalesEc || delivery.IsReturnEmpties) ? delivery.Spart : String.Empty, delivery.DeliveryType);
                if (delivery.SoldToCustomer == null)
                {
                    throw new InvalidCustomerNumberException(String.Empty);
                }
            }
        }

        /// <summary>
        /// Pick and load wrappers around `SetShipment` and `SetDelivery`. Pick calls pass false as
        /// the third argument, while load and update calls pass true.
        /// </summary>
        public bool PickShipment(Shipment shipment)
        {
            return SetShipment(shipment, actionPickShipment, false);
        }

        public bool LoadShiment(Shipment shipment)
        {
            return SetShipment(shipment, actionLoad, true);
        }

        /// <summary>
        /// This pick variant passes the literal action code "01" instead of one of the action
        /// fields.
        /// </summary>
        public bool PickDelivery(Delivery delivery)
        {
            return SetDelivery(delivery, "01", false);
        }

        public bool PickOnlineDelivery4P2P(Delivery delivery)
        {
            return SetDelivery(delivery, actionPickOnlineP2P, false);
        }

        public bool PickOnlineDelivery(Delivery delivery)
        {
            return SetDelivery(delivery, actionPickOnline, false);
        }

        public bool LoadDelivery(Delivery delivery)
        {
            return SetDelivery(delivery, actionLoad, true);

        }

        /// <summary>
        /// Upload of one delivery with the update action. A `WasConnectionErrorException` is turned
        /// into a false result, while any other exception propagates to the caller.
        /// </summary>
        public bool UploadDelivery(Delivery delivery)
        {
            bool returnValue = false;
            try 
            {
                returnValue=SetDelivery(delivery, actionUpdate, true);
            }
            catch (WasConnectionErrorException)
            {
                return false;
            }
            return returnValue;
        }

        /// <summary>
        /// Sends the delivery list in one `SetDeliveries` call with the update action. The
        /// two-argument overload also forwards the `displayDeliveryNumber` switch.
        /// </summary>
        public bool CreateDeliveries(List<Delivery> deliveries)
        {
            return SetDeliveries(deliveries, actionUpdate, true);
        }

        public bool CreateDeliveries(List<Delivery> deliveries, bool displayDeliveryNumber)
        {
            return SetDeliveries(deliveries, actionUpdate, true, displayDeliveryNumber);
        }
        /// <summary>
        /// Flattens deliveries and an optional shipment into the arrays used by update calls. Each
        /// list is filled in one pass and copied to its ref array at the end. `shipmentContainer`
        /// is only assigned when a shipment is given, so otherwise it keeps the caller's value. The
        /// method also changes the input objects: it clears some delivery and item numbers and sets
        /// `QUANTITY_ACTUAL`.
        /// </summary>
        private static void FillDeliveryUpdateStructures(
            List<Delivery> deliveryList,
            ref ZMCT_S_DELIVERY[] deliveries,
            ref ZMCT_S_DELIVERYITEM[] deliveryItems,
            ref ZMCT_S_DELIVERYITEM_CONTAINER[] deliveryItemContainer,
            ref ZMCT_S_DELIVERYITEM_CONTAINER[] undeliveredDeliveryItemContainer,
            ref ZMCT_S_CONCONTENT_BC[] contentBc,
            Shipment shipment,
            ref ZMCT_S_SHIPMENT_CONTAINER[] shipmentContainer,
            ref ZMCT_S_DELIVERYITEM_MASSPROD[] deliveryItemMassProduct,
            ref ZMCT_S_CSERVICE_ITEM_CONTAINER[] cServiceItemContainer)
        {
            List<ZMCT_S_DELIVERY> listDeliveries = new List<ZMCT_S_DELIVERY>();
            List<ZMCT_S_DELIVERYITEM> listDeliveryItems = new List<ZMCT_S_DELIVERYITEM>();
            List<ZMCT_S_DELIVERYITEM_CONTAINER> listDeliveryItemContainer = new List<ZMCT_S_DELIVERYITEM_CONTAINER>();
            List<ZMCT_S_DELIVERYITEM_CONTAINER> listUndeliveredDeliveryItemContainer = new List<ZMCT_S_DELIVERYITEM_CONTAINER>();
            List<ZMCT_S_CONCONTENT_BC> listContentBc = new List<ZMCT_S_CONCONTENT_BC>();
            List<ZMCT_S_SHIPMENT_CONTAINER> listShipmentContainer = new List<ZMCT_S_SHIPMENT_CONTAINER>();
            List<ZMCT_S_DELIVERYITEM_MASSPROD> listDeliveryItemMassProduct = new List<ZMCT_S_DELIVERYITEM_MASSPROD>();
            List<ZMCT_S_CSERVICE_ITEM_CONTAINER> listCServiceItemContainer = new List<ZMCT_S_CSERVICE_ITEM_CONTAINER>();

            foreach (Vallalor.Babel.BO.Delivery currentDelivery in deliveryList)
            {
                // Only deliveries that are no longer open are sent. Open deliveries contribute no
                // rows at all.
                if (!currentDelivery.IsOpen)
                {
                    // New deliveries, except blank vouchers, are sent with an empty number.
                    // Mass-product rows below read this cleared number.
                    if (currentDelivery.IsNew && !currentDelivery.IsBlankVoucher)
                    {
                        currentDelivery.Number = String.Empty;
                    }
                    listDeliveries.Add(currentDelivery.DeliveryData);
                    foreach (DeliveryItem currentItem in currentDelivery.Items)
                    {
                        // Item delivery numbers starting with "." are cleared before the item and
                        // its container rows are built.
                        if (currentItem.DeliveryNumber.StartsWith("."))
                        {
                            currentItem.DeliveryNumber = String.Empty;
                        }
                        // The delivered quantity is copied into the item data before that data
                        // object is added to the list.
                        currentItem.DeliveryItemData.QUANTITY_ACTUAL = currentItem.QuantityDelivered;
                        listDeliveryItems.Add(currentItem.DeliveryItemData);
                        foreach (IContainer currentContainer in currentItem.AffectedContainers)
                        {
                            // One container row per affected container. Batch and claim label are
                            // set only for batchable containers. Delivered containers go to the
                            // delivered list and all others to the undelivered list.
                            ZMCT_S_DELIVERYITEM_CONTAINER itemContainer = new ZMCT_S_DELIVERYITEM_CONTAINER();
                            itemContainer.BARCODE = currentContainer.Barcode;
                            itemContainer.DELIVERY_NUMBER = currentItem.DeliveryNumber;
                            itemContainer.ITEM_NUMBER = currentItem.ItemNumber;
                            IBatchable batchable = currentContainer as IBatchable;
                            if (batchable != null)
                            {
                                itemContainer.BATCH = batchable.BatchNumber;
                                itemContainer.CLAIMLABEL = batchable.ClaimLabel;
                            }
                            if (currentContainer.Delivered)
                            {
                                listDeliveryItemContainer.Add(itemContainer);
                            }
                            else
                            {
                                listUndeliveredDeliveryItemContainer.Add(itemContainer);
                            }

                            // Content rows are built only for outbound items whose product
                            // container type equals `actionLoad`. In this branch each container is
                            // used as a `Pallet`, so these containers must be pallets.
                            if (currentItem.Product.ContainerType.Equals(actionLoad) && currentItem.IsOutbound)
                            {
                                ZMCT_S_CONCONTENT_BC content = new ZMCT_S_CONCONTENT_BC();
                                content.BARCODE_SUB = String.Empty;
                                content.BARCODE_SUPER = currentContainer.Barcode;
                                //falls USER ein STO depalletisiert skip
                                if ((currentDelivery.IsStock || currentDelivery.IsStockCC) && ((currentContainer as Pallet).Cylinder.Count > 0) && !currentDelivery.IsStoDepalletised)
                                {
                                    foreach (Cylinder currentCylinder in (currentContainer as Pallet).Cylinder)
                                    {
                                        content = new ZMCT_S_CONCONTENT_BC();
                                        content.BARCODE_SUB = currentCylinder.Barcode;
                                        content.BARCODE_SUPER = currentContainer.Barcode;
                                        listContentBc.Add(content);
                                    }
                                }
                                else
                                {
                                    // Otherwise, a delivered pallet or an empty pallet gives a
                                    // single row with an empty sub-barcode. An undelivered pallet
                                    // that holds cylinders gives one row per cylinder.
                                    if (currentContainer.Delivered || (currentContainer as Pallet).Cylinder.Count == 0)
                                    {
                                        listContentBc.Add(content);
                                    }
                                    else
                                    {
                                        foreach (Cylinder currentCylinder in (currentContainer as Pallet).Cylinder)
                                        {
                                            content = new ZMCT_S_CONCONTENT_BC();
                                            content.BARCODE_SUB = currentCylinder.Barcode;
                                            content.BARCODE_SUPER = currentContainer.Barcode;
                                            listContentBc.Add(content);
                                        }
                                    }
                                }
                            }
                        }
                        // Each untracked (mass product) entry becomes one row. It carries the
                        // delivery's current number, possibly just cleared, the item number, and
                        // the picked and delivered quantities in the product's sales unit.
                        foreach (IUntracked currentUntracked in currentItem.Untracked)
                        {
                            ZMCT_S_DELIVERYITEM_MASSPROD itemMassProd = new ZMCT_S_DELIVERYITEM_MASSPROD();
                            itemMassProd.DELIVERY_NUMBER = currentDelivery.Number;
                            itemMassProd.ITEM_NUMBER = currentItem.ItemNumber;
                            itemMassProd.QUANTITY_PICKED = currentUntracked.Quantity;
                            itemMassProd.UNIT = currentUntracked.Product.SalesUnit;
                            itemMassProd.BATCHNUMBER = currentUntracked.BatchNumber;
                            itemMassProd.QUANTITY_DELIVERED = currentUntracked.QuantityDelivered;
                            listDeliveryItemMassProduct.Add(itemMassProd);
                        }
                    }

                    // Remembers the delivery item matched for the previous service entry.
                    // Consecutive service entries with the same service material skip the item
                    // search. The value is reset for each delivery.
                    DeliveryItem lastMainDeliveryItem = null;
                    foreach (CServiceItemContainer currentService in currentDelivery.CServiceItemContainer)
                    {
                        ZMCT_S_CSERVICE_ITEM_CONTAINER serviceContainerData = currentService.CServiceItemContainerData;
                        if (lastMainDeliveryItem == null || !lastMainDeliveryItem.MatNr.Equals(serviceContainerData.SERVICE_MATNR))
                        {
                            // Finds the first item whose material equals the service material. If
                            // none matches, the variable ends as null.
                            foreach (DeliveryItem matchedItem in currentDelivery.Items)
                            {
                                if (matchedItem.MatNr.Equals(serviceContainerData.SERVICE_MATNR))
                                {
                                    lastMainDeliveryItem = matchedItem;
                                    break;
                                }
                                lastMainDeliveryItem = null;
                            }
                        }
                        // Service entries whose material matches no item are dropped. Matched ones
                        // take the delivery number, item number and the item's preceding document
                        // and position.
                        if (lastMainDeliveryItem != null)
                        {
                            serviceContainerData.VBELN = currentDelivery.Number;
                            serviceContainerData.POSNR = lastMainDeliveryItem.ItemNumber;
                            serviceContainerData.VBELV = lastMainDeliveryItem.VgBel;
                            serviceContainerData.POSNV = lastMainDeliveryItem.VgPos;
                            listCServiceItemContainer.Add(serviceContainerData);
                        }
                    }
                }
            }

            // For a shipment, only undelivered pallets among the picked containers are sent. Each
            // one adds a shipment-container row and content rows: one per cylinder, or a single
            // pallet-only row when the pallet is empty. Non-pallet containers are skipped.
            if (shipment != null)
            {
                foreach (IContainer currentContainer in shipment.PickedContainer)
                {
                    if (!currentContainer.Delivered)
                    {
                        if (currentContainer is Pallet)
                        {
                            ZMCT_S_CONCONTENT_BC content = new ZMCT_S_CONCONTENT_BC();
                            content.BARCODE_SUB = String.Empty;
                            content.BARCODE_SUPER = currentContainer.Barcode;
                            ZMCT_S_SHIPMENT_CONTAINER shipmentCon = new ZMCT_S_SHIPMENT_CONTAINER();
                            shipmentCon.SHIPMENT_NUMBER = shipment.Number;
                            shipmentCon.BARCODE = currentContainer.Barcode;
                            listShipmentContainer.Add(shipmentCon);

                            if ((currentContainer as Pallet).Cylinder.Count > 0)
                            {
                                foreach (Cylinder currentCylinder in (currentContainer as Pallet).Cylinder)
                                {
                                    content = new ZMCT_S_CONCONTENT_BC();
                                    content.BARCODE_SUB = currentCylinder.Barcode;
                                    content.BARCODE_SUPER = currentContainer.Barcode;
                                    listContentBc.Add(content);
                                }
                            }
                            else
                            {
                                listContentBc.Add(content);
                            }
                        }
                    }
                }
                shipmentContainer = listShipmentContainer.ToArray();
            }
            deliveries = listDeliveries.ToArray();
            deliveryItems = listDeliveryItems.ToArray();
            deliveryItemContainer = listDeliveryItemContainer.ToArray();
            undeliveredDeliveryItemContainer = listUndeliveredDeliveryItemContainer.ToArray();
            contentBc = listContentBc.ToArray();
            deliveryItemMassProduct = listDeliveryItemMassProduct.ToArray();
            cServiceItemContainer = listCServiceItemContainer.ToArray();
        }

        /// <summary>
        /// Replays the scanned offline ticket to the backend. The order is the shipment, each
        /// shipment delivery's claims, then each ticket delivery followed by its claims, and
        /// finally `Close()`. A failed call sets the result to false but does not stop later calls.
        /// The handler receives one `StepExecuted` per step and is unsubscribed before return.
        /// </summary>
        public bool UploadOfflineTicket(EventHandler handler)
        {
            StepExecuted += handler;
            bool isResultOk = true;
            try
            {
                if (scannedOfflineTicket.Shipment != null)
                {
                    if (!SetShipment(scannedOfflineTicket.Shipment, actionUpdate, true))
                    {
                        isResultOk = false;
                    }
                    // One progress step for the shipment, whether or not its update succeeded.
                    CallStepExecuted();
                    foreach (Vallalor.Babel.BO.Delivery currentClaim1 in scannedOfflineTicket.Shipment.Deliveries)
                    {
                        foreach (Vallalor.Babel.BO.Delivery currentClaim in currentClaim1.Claims)
                        {
                            if (!SetDelivery(currentClaim, actionUpdate, true))
                            {
                                isResultOk = false;
                            }
                            CallStepExecuted();
                        }
                        // An extra step after each shipment delivery's claims. The shipment
                        // delivery itself is not sent here, since the shipment update covers it.
                        CallStepExecuted();
                    }
                }
                foreach (Vallalor.Babel.BO.Delivery delivery in scannedOfflineTicket.Deliveries)
                {
                    if (!SetDelivery(delivery, actionUpdate, true))
                    {
                        isResultOk = false;
                    }
                    CallStepExecuted();
                    foreach (Vallalor.Babel.BO.Delivery currentClaim in delivery.Claims)
                    {
                        if (!SetDelivery(currentClaim, actionUpdate, true))
                        {
                            isResultOk = false;
                        }
                        CallStepExecuted();
                    }
                }
                // The session is closed only after every upload attempt, and only if no exception
                // was thrown.
                Close();
            }
            catch (WasConnectionErrorException wasEx)
            {
                StepExecuted -= handler;
                throw wasEx;
            }
            catch (Exception ex)
            {
                log.Error("Exception: UploadOfflineTicket", ex);
                isResultOk = false;
                StepExecuted -= handler;
            }
            StepExecuted -= handler;
            return isResultOk;
        }

        /// <summary>
        /// Raises `StepExecuted` with no sender and empty event args.
        /// </summary>
        protected void CallStepExecuted()
        {
            StepExecuted(null, EventArgs.Empty);
        }

        /// <summary>
        /// Builds the config file path in a "Config" folder next to the executing assembly,
        /// creating that folder if needed. The directory comes from the assembly's code base
        /// through `Utils.Path.GetDirectoryName`.
        /// </summary>
        private static string GetConfigFile()
        {
            string fileName = Utils.Path.GetDirectoryName(
                Assembly.GetExecutingAssembly().GetName().CodeBase);
            string fileDir = fileName + Path.DirectorySeparatorChar + "Config" +
                                Path.DirectorySeparatorChar;
            DirectoryInfo dirInfo = new DirectoryInfo(fileDir);
            if (!dirInfo.Exists)
            {
                dirInfo.Create();
            }
            return fileDir + "babelconfig.xml";
        }

        /// <summary>
        /// Returns false and marks the navigator's session as broken when the return parameter
        /// reports that the session does not exist under "ZMCT_MESSAGE". Otherwise it returns true
        /// and changes nothing.
        /// </summary>
        private bool HandleBrokenSession(ReturnParam returnParam)
        {
            if (returnParam.HasError(ErrorType.SessionNotExists, "ZMCT_MESSAGE"))
            {
                log.InfoFormat("Session {0} is broken", SessionId);
                Navigator.SessionBroken = true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// True as soon as any return entry has the error type. An empty array gives false.
        /// </summary>
        protected bool HasErrors(BAPIRET2[] rets)
        {
            foreach (BAPIRET2 ret in rets)
            {
                if (ret.TYPE.Equals(ReturnParam.Error))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the info dialog and hands it to the navigator. The version is always shown.
        /// Offline, it adds the ticket's user and tour number when present. Online, it adds user
        /// and plant, but only when a user is logged in.
        /// </summary>
        public void InitInfoDialog()
        {
            InfoContent content = new InfoContent();
            Info info = new Info(manager.GetString("VERSION"), BabelConfig.Configuration.Version);
            content.Add(info);
            if (!BabelIsOnline)
            {
                if (scannedOfflineTicket.User != null)
                {
                    info = new Info(manager.GetString("USER"), scannedOfflineTicket.User.UserId);
                    content.Add(info);
                }
                if (scannedOfflineTicket.Shipment != null)
                {
                    info = new Info(manager.GetString("TOUR"), scannedOfflineTicket.Shipment.Number);
                    content.Add(info);
                }
            }
            else
            {
                if (user != null)
                {
                    info = new Info(manager.GetString("USER"), user.UserId);
                    content.Add(info);
                    info = new Info(manager.GetString("PLANT"), Plant.Werks);
                    content.Add(info);
                }
            }
            InfoDialog infoDialog = new InfoDialog(content);
            Navigator.InfoForm = infoDialog;
        }

        /// <summary>
        /// Replaces the scanned ticket with a new one owned by the session user. This also drops
        /// the ticket's container id creator and any shipment or deliveries it held.
        /// </summary>
        public void ResetOfflineTicket()
        {
            scannedOfflineTicket = new OfflineTicket();
            scannedOfflineTicket.User = user;
            AESign.BackupImages();
        }

        /// <summary>
        /// Finds the order reason text for a reason code. An entry whose language matches the
        /// culture's two-letter code, compared case-insensitively, is returned at once. Otherwise
        /// the last entry with that code in any language is used, or an empty string if the code is
        /// unknown.
        /// </summary>
        public string GetOrderReasonText(string augru, System.Globalization.CultureInfo culture)
        {
            string defaultResult = string.Empty;
            foreach (OrderReason currentOrderReason in OrderReasons)
            {
                if (currentOrderReason.Augru.Equals(augru) &&
                    currentOrderReason.Spras.Equals(culture.TwoLetterISOLanguageName, StringComparison.OrdinalIgnoreCase))
                {
                    return currentOrderReason.Bezei;
                }
                if (currentOrderReason.Augru.Equals(augru))
                {
                    defaultResult = currentOrderReason.Bezei;
                }
            }
            return defaultResult;
        }

        /// <summary>
        /// Holt den aktuellen, gemeinsamen Bestand für einen bestimmten Lagerort und eine Materialnummer
        /// </summary>
        /// <param name="storageLocation">der Lagerort</param>
        /// <param name="productNumber">die Materialnummer</param>
        /// <returns>der aktuelle gemeinsame Bestand</returns>
        internal decimal ReadCurrentStock(string werks, string storageLocation, string productNumber, string batch, string unit)
        {
            // Offline, the stock is reported as 0 without any backend call.
            BAPIRET2[] returnParam = { };
            decimal currentStock = 0;
            if (BabelIsOnline)
            {
                InitSapWas();
                try
                {
                    log.Info("Start: Z_MCT_SOAP_GET_CURRENT_STOCK");
                    currentStock = sapwas.Z_MCT_SOAP_GET_CURRENT_STOCK(batch,
  storageLocation, productNumber, sessionId, unit,
                                       werks, ref returnParam);
                    log.Debug("End:   Z_MCT_SOAP_GET_CURRENT_STOCK");
                }
                catch (Exception ex)
                {
                    if (!(ex is WasConnectionErrorException))
                    {
                        log.Error("Exception: Z_MCT_SOAP_GET_CURRENT_STOCK", ex);
                        BabelDialog.Show(ex.Message);
                    }
                }
                // Any returned message, not only errors, is shown and makes the result 0. The
                // first message is checked for a broken session, and the result of that check is
                // not used.
                if (returnParam.Length > 0)
                {
                    BabelDialog.Show(StringUtil.FormatMessages(returnParam));

                    HandleBrokenSession(new ReturnParam(returnParam[0]));
                    return 0;
                }
            }
            return currentStock;
        }

        internal void CheckAvailability(ContainerItemMapping containerItemMapping)
        {
            CheckAvailability(containerItemMapping, false);
        }

        /// <summary>
        /// Skipped entirely when offline or when general availability is set. Requests are reset,
        /// scoped to the selected delivery and pick mode when one is selected. Then one unit is
        /// requested per mapped delivery item and per extra-load container, and a single check runs
        /// at the end.
        /// </summary>
        internal void CheckAvailability(ContainerItemMapping containerItemMapping, bool picking)
        {
            if (!BabelIsOnline)
            {
                return;
            }
            if (stock.GeneralAvailability)
            {
                return;
            }
            if (SelectedDelivery != null)
            {
                stock.ResetRequested(SelectedDelivery, picking);
            }
            else
            {
                stock.ResetRequested();
            }
            foreach (DictionaryEntry pair in containerItemMapping.Mapping)
            {
                DeliveryItem deliveryItem = pair.Value as DeliveryItem;
                stock.AddRequested(deliveryItem, 1);
            }
            foreach (IContainer container in containerItemMapping.ExtraLoad)
            {
                if (!(container is IceBin))
                {
                    // Extra-load containers request one unit of their full or empty material,
                    // depending on their fill state, with their batch if batchable, plant and
                    // storage location.
                    stock.AddRequested(container.IsFull ? container.MatNrFull : container.MatNrEmpty, container is IBatchable ? ((IBatchable)container).BatchNumber : String.Empty, container.Plant, container.StorageLoc, 1, String.Empty);
                }
                else
                {
                    IceBin ice = container as IceBin;
                    // Ice bins request their content material in its actual amount and unit. The
                    // empty bin itself is requested as one unit only when it is not already
                    // mapped.
                    stock.AddRequested(ice.ContentMatNr, ice.BatchNumber, ice.Plant, ice.StorageLoc, ice.ActualAmount, ice.AmountUnit);
                    if (!ice.ContainerMapped)
                    {
                        stock.AddRequested(container.MatNrEmpty, String.Empty, container.Plant, container.StorageLoc, 1, String.Empty);
                    }
                }
            }
            stock.CheckAvailability();
        }

        /// <summary>
        /// Checks stock for one untracked product in the given quantity and unit. Offline, general
        /// availability and service products skip the check. The request always uses the session
        /// plant and the fixed storage location "0001".
        /// </summary>
        internal void CheckAvailability(IUntracked untracked, decimal quantity, String unit)
        {
            if (!BabelIsOnline)
            {
                return;
            }
            if (stock.GeneralAvailability)
            {
                return;
            }
            if (untracked.Product.IsServiceOffline || untracked.Product.IsServiceOnline)
            {
                return;
            }
            stock.ResetRequested();
            stock.AddRequested(untracked.Product.ProductNumber, untracked.BatchNumber, this.Plant.Werks, "0001", quantity, unit);
            stock.CheckAvailability();
        }


        /// <summary>
        /// Checks if the selected items to pack are on stock
        /// </summary>
        /// <param name="iCollection"></param>
        internal void CheckAvailability(ICollection iCollection)
        {
            // Skips the check when offline or when general availability is set. Otherwise it
            // resets the requests, then requests each listed cache item and runs one check.
            if (!BabelIsOnline)
            {
                return;
            }
            if (stock.GeneralAvailability)
            {
                return;
            }
            stock.ResetRequested();
            foreach (QuantityCacheItem item in iCollection)
            {
                // Products that are always batched are requested per container, one unit each with
                // its own batch and location. Other products are requested once for their actual
                // quantity at the session plant and the displayed storage location, with no batch.
                if (GetProduct(item.MatNr).IsAlwaysBatched)
                {
                    foreach (IContainer container in item.Container)
                    {
                        stock.AddRequested(container.IsFull ? container.MatNrFull : container.MatNrEmpty, container is IBatchable ? ((IBatchable)container).BatchNumber : String.Empty, container.Plant, container.StorageLoc, 1, String.Empty);
                    }
                }
                else
                {
                    stock.AddRequested(item.MatNr, String.Empty, Plant.Werks, item.DisplayedStorageLocation, item.Actual, String.Empty);
                }
            }
            stock.CheckAvailability();
        }
        #endregion Methods
    }

    #endregion BabelSession
}
