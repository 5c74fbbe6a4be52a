/*
 * Wraps remote calls on the sapwas proxy for containers, deliveries, unloading documents, external
 * returns and the user password. Each method turns domain objects into single- or multi-element
 * ref arrays, logs start and end, and makes one call using the shared sessionId. The calls read
 * back the arrays the service filled and build domain objects or update the passed-in ones. The
 * failure handling is the same throughout. A WasConnectionErrorException is swallowed without log
 * or dialog; any other exception is logged and its message shown. Any returned message is shown
 * formatted, and only the first goes to HandleBrokenSession. In every such case the method returns
 * an empty list, null, fallback value or false. The methods in the Save region call InitSapWas
 * before their remote call; the get methods use sapwas as it is.
 */
using System;
using Vallalor.Babel.Exceptions;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Resources;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Util;
using Vallalor.Babel.Dialog;


using Vallalor.Utils.Logger;


using BAPIRET2 = Vallalor.Babel.SapWas.BAPIRET2;
using ZMCT_BUNDLEDATA = Vallalor.Babel.SapWas.ZMCT_BUNDLEDATA;
using ZMCT_CONTAINDATA = Vallalor.Babel.SapWas.ZMCT_CONTAINDATA;
using ZMCT_CYLINDDATA = Vallalor.Babel.SapWas.ZMCT_CYLINDDATA;
using ZMCT_ICEBINDATA = Vallalor.Babel.SapWas.ZMCT_ICEBINDATA;
using ZMCT_PALLETDATA = Vallalor.Babel.SapWas.ZMCT_PALLETDATA;
using ZMCT_S_CONCONTENT_BC = Vallalor.Babel.SapWas.ZMCT_S_CONCONTENT_BC;
using ZMCT_S_CONT_IDENTIFICATION = Vallalor.Babel.SapWas.ZMCT_S_CONT_IDENTIFICATION;
using ZMCT_S_CSERVICE_ITEM_CONTAINER = Vallalor.Babel.SapWas.ZMCT_S_CSERVICE_ITEM_CONTAINER;
using ZMCT_S_MATNR_MASSPROD_QUAN = Vallalor.Babel.SapWas.ZMCT_S_MATNR_MASSPROD_QUAN;
using ZMCT_S_SHIPMENT = Vallalor.Babel.SapWas.ZMCT_S_SHIPMENT;
using ZMCT_S_UNLOAD_ITEM = Vallalor.Babel.SapWas.ZMCT_S_UNLOAD_ITEM;
using ZMCT_S_UNLOAD_ITEM_CONTAINER = Vallalor.Babel.SapWas.ZMCT_S_UNLOAD_ITEM_CONTAINER;

namespace Vallalor.Babel.Session
{
    public partial class BabelSession
    {
        #region Public Methods
        #region get data

        /// <summary>
        /// Returns extra services built from the mass-product quantities the service reports for
        /// the given containers, and refills the caller's cServiceItemContainer list with the
        /// container service rows as a second result. byPlant is sent as "X" when true and as an
        /// empty string otherwise. Every failure path returns a new empty list.
        /// </summary>
        public List<IUntracked> GetContainerServiceQty(List<IContainer> containers, bool byPlant, List<CServiceItemContainer> cServiceItemContainer)
        {
            BAPIRET2[] messages = new BAPIRET2[0];
            ZMCT_S_CONT_IDENTIFICATION[] containerIndent = new ZMCT_S_CONT_IDENTIFICATION[containers.Count];
            ZMCT_S_MATNR_MASSPROD_QUAN[] returnMassProduct = new ZMCT_S_MATNR_MASSPROD_QUAN[0];
            ZMCT_S_CSERVICE_ITEM_CONTAINER[] returnCServiceItemContainer = new ZMCT_S_CSERVICE_ITEM_CONTAINER[0];
            var extraServices = new List<IUntracked>();

            // Clearing before any remote work means the caller's list is left empty on every early
            // return, including the unknown-product abort below.
            cServiceItemContainer.Clear();

            // One identification entry per container, in the same index order; an empty container
            // list sends an empty array.
            for (int i = 0; i < containers.Count; i++)
            {
                containerIndent[i] = new ZMCT_S_CONT_IDENTIFICATION();
                containerIndent[i].BARCODE = containers[i].Barcode;
                containerIndent[i].CONTAINERID = containers[i].ContainerId;
            }

            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_CSERVICE_QTY");
                // The ref arrays start empty and are replaced by the service, so an untouched
                // messages array counts as success.
                sapwas.Z_MCT_SOAP_GET_CSERVICE_QTY(byPlant ? "X" : string.Empty, sessionId, ref containerIndent, ref returnCServiceItemContainer, ref returnMassProduct, ref messages);
                log.Debug("End:   Z_MCT_SOAP_GET_CSERVICE_QTY");
            }
            catch (Exception ex)
            {
                // Both branches end in an empty list; only the dialog and log differ by exception
                // type.
                if (!(ex is WasConnectionErrorException))
                {
                    log.Debug("Exception: Z_MCT_SOAP_GET_CSERVICE_QTY", ex);
                    BabelDialog.Show(ex.Message);
                }

                return new List<IUntracked>();
            }

            // Any returned message, not only an error, is treated as failure.
            if (messages.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(messages));
                HandleBrokenSession(new ReturnParam(messages[0]));
                return new List<IUntracked>();
            }

            // Each material number is resolved through GetProduct. A single unknown one shows an
            // error and discards everything: the services built so far are dropped, and the
            // container rows are never copied, because that loop runs afterwards.
            foreach (ZMCT_S_MATNR_MASSPROD_QUAN massProduct in returnMassProduct)
            {
                Product product = GetProduct(massProduct.MATNR);
                if (product != null)
                {
                    IUntracked extraService = new ExtraService(product);
                    extraService.Quantity = massProduct.QUANTITY;

                    extraServices.Add(extraService);
                }
                else
                {
                    BabelDialog.Show(
                        string.Format(manager.GetString("ERROR_PRODUCT_DOES_NOT_EXIST"), massProduct.MATNR));
                    return new List<IUntracked>();
                }
            }

            // Reached only when every material resolved, so the caller's list is filled only on
            // full success.
            foreach (ZMCT_S_CSERVICE_ITEM_CONTAINER returnContainer in returnCServiceItemContainer)
            {
                CServiceItemContainer isc = new CServiceItemContainer(returnContainer);
                cServiceItemContainer.Add(isc);
            }

            return extraServices;
        }

        /// <summary>
        /// Returns the date string from the service for an existing delivery, falling back to
        /// delivery.DeliveryDate whenever the call is skipped, fails, reports messages or answers
        /// with an empty string.
        /// </summary>
        public string GetDeliveryWadat(Delivery delivery)
        {
            BAPIRET2[] messages = new BAPIRET2[0];

            string deliveryWadat = string.Empty;

            // The call is skipped for new deliveries or when offline. It is also skipped when the
            // user parameter ONLINEDELI_USE_WADAT is "X" and the delivery is IsStock or IsStockCC.
            // Example: online, existing delivery, parameter "X", IsStock true gives the local
            // DeliveryDate with no remote call. IsNew and online are checked first, so the
            // parameter is not read for them.
            if (delivery.IsNew || !online || (user.GetParameterValue("ONLINEDELI_USE_WADAT").Equals("X") && (delivery.IsStock || delivery.IsStockCC)))
            {
                return delivery.DeliveryDate;
            }

            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_DELIVERY_WADAT");
                deliveryWadat = sapwas.Z_MCT_SOAP_GET_DELIVERY_WADAT(delivery.Number, sessionId, ref messages);
                log.Debug("End:   Z_MCT_SOAP_GET_DELIVERY_WADAT");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Debug("Exception: Z_MCT_SOAP_GET_DELIVERY_WADAT", ex);
                    BabelDialog.Show(ex.Message);
                }

                return delivery.DeliveryDate;
            }

            if (messages.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(messages));
                HandleBrokenSession(new ReturnParam(messages[0]));
                return delivery.DeliveryDate;
            }

            // An empty answer is not returned as is; the local date is used instead.
            if (deliveryWadat.Equals(string.Empty))
                return delivery.DeliveryDate;

            return deliveryWadat;
        }

        /// <summary>
        /// Looks up a document number. It returns a Shipment holding its deliveries when the
        /// service sent a shipment, otherwise the first delivery, otherwise null; on failure it
        /// returns null.
        /// </summary>
        public IDeliverable GetUnloadingDoc(string number)
        {
            ZMCT_S_DELIVERY[] ZDeliveries = new ZMCT_S_DELIVERY[0];
            ZMCT_S_SHIPMENT[] Shipments = new ZMCT_S_SHIPMENT[0];
            BAPIRET2[] Messages = new BAPIRET2[0];
            Shipment shipment = null;
            Delivery delivery = null;
            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_UNLOADING_DOC: " + number);
                sapwas.Z_MCT_SOAP_GET_UNLOAD_DOC(number, this.sessionId, ref ZDeliveries, ref Messages, ref Shipments);
                log.Debug("End:   Z_MCT_SOAP_GET_UNLOADING_DOC");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Debug("Exception: Z_MCT_SOAP_GET_UNLOADING_DOC", ex);
                    BabelDialog.Show(ex.Message);
                }
                return null;
            }

            if (Messages.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(Messages));
                HandleBrokenSession(new ReturnParam(Messages[0]));
                return null;
            }

            // Each row overwrites the previous one, so only the last shipment in the array is
            // kept.
            foreach (ZMCT_S_SHIPMENT zShipment in Shipments)
            {
                shipment = new Shipment(zShipment);
            }

            // With a shipment, each delivery gets its number and is added to it. Without one, the
            // first delivery is returned at once and the rest are ignored. Example: 0 shipments
            // and 2 deliveries return the first Delivery.
            foreach (ZMCT_S_DELIVERY zDelivery in ZDeliveries)
            {
                delivery = new Delivery(zDelivery);
                if (shipment != null)
                {
                    delivery.ShipmentNumber = shipment.Number;
                    shipment.Deliveries.Add(delivery);
                }
                else
                {
                    return delivery;
                }

            }

            if (shipment != null)
            {
                return shipment;
            }

            // Reached when neither shipments nor deliveries came back.
            return null;
        }

        /// <summary>
        /// Builds the request from scannedOfflineTicket and returns an UnloadCollection of unload
        /// items with their required containers plus required mass products, or null on failure.
        /// scannedOfflineTicket is dereferenced without a check, so it must be set before calling.
        /// </summary>
        public UnloadCollection GetUnloading()
        {
            List<ZMCT_S_DELIVERY> zDeliveryDataList = new List<ZMCT_S_DELIVERY>();
            ZMCT_S_DELIVERY[] zDeliveryData = new ZMCT_S_DELIVERY[0];
            ZMCT_S_UNLOAD_ITEM[] returnUnloadItems = new ZMCT_S_UNLOAD_ITEM[0];
            ZMCT_S_UNLOAD_ITEM_CONTAINER[] returnUnloadItemContainer = new ZMCT_S_UNLOAD_ITEM_CONTAINER[0];
            ZMCT_S_MATNR_MASSPROD_QUAN[] returnMassProductData = new ZMCT_S_MATNR_MASSPROD_QUAN[0];
            BAPIRET2[] messages = new BAPIRET2[0];
            UnloadCollection fill = new UnloadCollection();

            // The stored DeliveryData record of each complete delivery is sent as it is, in ticket
            // order.
            foreach (Delivery del in scannedOfflineTicket.CompleteDeliveries)
            {
                zDeliveryDataList.Add(del.DeliveryData);
            }

            zDeliveryData = zDeliveryDataList.ToArray();

            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_UNLOADING");
                // Without a shipment on the ticket an empty string is sent as the shipment number.
                sapwas.Z_MCT_SOAP_GET_UNLOADING(this.sessionId,
                    (scannedOfflineTicket.Shipment != null) ? scannedOfflineTicket.Shipment.Number : string.Empty,
                    ref zDeliveryData, ref returnUnloadItems, ref returnUnloadItemContainer, ref returnMassProductData,
                    ref messages);
                log.Debug("End:   Z_MCT_SOAP_GET_UNLOADING");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Debug("Exception: Z_MCT_SOAP_GET_UNLOADING", ex);
                    BabelDialog.Show(ex.Message);
                }
                return null;
            }

            if (messages.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(messages));
                HandleBrokenSession(new ReturnParam(messages[0]));
                return null;
            }

            // Containers are matched to items by ITEM_NUMBER with a nested scan, so work grows
            // with items times container rows. A container row whose item number matches no item
            // is dropped.
            foreach (ZMCT_S_UNLOAD_ITEM item in returnUnloadItems)
            {
                UnloadItem unloadItem = new UnloadItem(item);

                // An item can collect several required containers; one with no matching rows gets
                // none.
                foreach (ZMCT_S_UNLOAD_ITEM_CONTAINER container in returnUnloadItemContainer)
                {
                    if (container.ITEM_NUMBER.Equals(item.ITEM_NUMBER))
                    {
                        unloadItem.AddRequiredContainer(container.BARCODE, container.CONTAINERID);
                    }
                }

                fill.Items.Add(unloadItem);
            }

            // Unlike GetContainerServiceQty, an unknown material is skipped silently here and the
            // rest of the collection is still returned.
            foreach (ZMCT_S_MATNR_MASSPROD_QUAN quan in returnMassProductData)
            {
                Product product = GetProduct(quan.MATNR);
                if (product != null)
                {
                    // The batch number from the service row is kept on the MassProduct.
                    MassProduct massProduct = new MassProduct(product, quan.BATCHNUMBER);
                    massProduct.Quantity = quan.QUANTITY;
                    fill.AddRequiredUntracked(massProduct);
                }
            }

            return fill;
        }

        /// <summary>
        /// Looks up external return data by barcode and returns an ExternalReturn built from the
        /// first row only, or null on failure or when no row came back.
        /// </summary>
        public ExternalReturn GetExternalReturnData(string barcode)
        {
            BAPIRET2[] messages = new BAPIRET2[0];
            ZMCT_RETURN_EXT[] returnExt = new ZMCT_RETURN_EXT[] { };

            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_RETURN_EXT");
                // Note the argument order: messages comes before returnExt in this call.
                sapwas.Z_MCT_SOAP_GET_RETURN_EXT(barcode, sessionId, ref messages, ref returnExt);
                log.Debug("End:   Z_MCT_SOAP_GET_RETURN_EXT");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Debug("Exception: Z_MCT_SOAP_GET_RETURN_EXT", ex);
                    BabelDialog.Show(ex.Message);
                }

                return null;
            }

            if (messages.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(messages));
                HandleBrokenSession(new ReturnParam(messages[0]));
                return null;
            }

            if (returnExt.Length > 0)
            {
                ExternalReturn externalReturn = new ExternalReturn(returnExt[0]);
                log.Debug(
                    "External return information: "
                    + externalReturn.DeliveryNumber + ", " + externalReturn.DeliveryDate + ", "
                    + externalReturn.CustomerNumber + ", "
                    + externalReturn.DeliveryType + ", "
                    + externalReturn.DeliveredCustomerNumber);
                return externalReturn;
            }

            return null;
        }
        #endregion

        #region Save

        /// <summary>
        /// Saves one container of any supported type. It normalizes the container's fields, packs
        /// it and any cylinders it holds into the typed arrays, and sends them together. For a new
        /// container it copies back the ID the service assigned. It returns false on any failure.
        /// </summary>
        public bool SaveContainerOnline(IContainer container)
        {
            ZMCT_BUNDLEDATA[] bundles = new ZMCT_BUNDLEDATA[0];
            ZMCT_CYLINDDATA[] cylinders = new ZMCT_CYLINDDATA[0];
            ZMCT_PALLETDATA[] pallets = new ZMCT_PALLETDATA[0];
            ZMCT_ICEBINDATA[] icebins = new ZMCT_ICEBINDATA[0];
            ZMCT_CONTAINDATA[] containers = new ZMCT_CONTAINDATA[1];
            ZMCT_S_CONCONTENT_BC[] contents = new ZMCT_S_CONCONTENT_BC[0];
            ZMCT_S_CONT_IDENTIFICATION[] identData = new ZMCT_S_CONT_IDENTIFICATION[1];
            BAPIRET2[] messages = new BAPIRET2[0];

            // Only containers that already have an ID get the change fields: today's date as
            // day.month.four-digit year, the current user ID and type "01". New containers are
            // sent without them.
            if (container.ContainerId != string.Empty)
            {
                container.AeDat = DateTime.Now.Date.ToString("dd.MM.yyyy");
                container.AeNam = User.UserId;
                container.AeType = "01";
            }

            // Empty containers, and containers whose full product is not configurable, lose AufNr
            // and PosNr. IsEmpty is tested first, so FullProduct is not read for empty containers.
            if (container.IsEmpty || !(container.FullProduct.IsConfigurable))
            {
                container.AufNr = string.Empty;
                container.PosNr = string.Empty;
            }

            // With && binding tighter than ||, the batch data is cleared in three cases: the
            // container is empty; it is not an IceBin and its full product is not always batched;
            // or it is an IceBin whose content product exists and is not always batched. An IceBin
            // with a null ContentProduct keeps its batch data.
            if (container is IBatchable)
            {
                if (container.IsEmpty || (!(container is IceBin) && !(container.FullProduct.IsAlwaysBatched) || (container is IceBin && (container as IceBin).ContentProduct != null && !((container as IceBin).ContentProduct.IsAlwaysBatched))))
                {
                    (container as IBatchable).BatchNumber = string.Empty;
                    (container as IBatchable).BestBeforeDate = string.Empty;
                }
            }

            // The generic container and identification arrays always carry exactly one entry. The
            // typed arrays stay empty unless a branch below fills them.
            containers[0] = container.ContainerData;
            identData[0] = new ZMCT_S_CONT_IDENTIFICATION();
            identData[0].CONTAINERID = container.ContainerId;
            identData[0].BARCODE = container.Barcode;

            // The type tests form an else-if chain, so the first matching type decides which
            // arrays are filled. A Bundle sends its own record, all its cylinders, and one content
            // row per cylinder linking the cylinder barcode (sub) to the bundle barcode (super).
            if (container is Bundle)
            {
                bundles = new ZMCT_BUNDLEDATA[1];
                bundles[0] = (container as Bundle).BundleData;
                cylinders = new ZMCT_CYLINDDATA[(container as Bundle).Cylinder.Count];
                contents = new ZMCT_S_CONCONTENT_BC[(container as Bundle).Cylinder.Count];
                for (int i = 0; i < (container as Bundle).Cylinder.Count; i++)
                {
                    cylinders[i] = (container as Bundle).Cylinder[i].CylinderData;
                    contents[i] = new ZMCT_S_CONCONTENT_BC();
                    contents[i].BARCODE_SUB = (container as Bundle).Cylinder[i].Barcode;
                    contents[i].BARCODE_SUPER = (container as Bundle).Barcode;
                }
            }
            else if (container is Cylinder)
            {
                // A lone cylinder sends only its own record, with no content rows.
                cylinders = new ZMCT_CYLINDDATA[1];
                cylinders[0] = (container as Cylinder).CylinderData;
            }
            else if (container is Pallet)
            {
                // Same layout as a Bundle: one pallet record, its cylinders, and one content row
                // per cylinder pointing at the pallet barcode.
                pallets = new ZMCT_PALLETDATA[1];
                pallets[0] = (container as Pallet).PalletData;
                cylinders = new ZMCT_CYLINDDATA[(container as Pallet).Cylinder.Count];
                contents = new ZMCT_S_CONCONTENT_BC[(container as Pallet).Cylinder.Count];
                for (int i = 0; i < (container as Pallet).Cylinder.Count; i++)
                {
                    cylinders[i] = (container as Pallet).Cylinder[i].CylinderData;
                    contents[i] = new ZMCT_S_CONCONTENT_BC();
                    contents[i].BARCODE_SUB = (container as Pallet).Cylinder[i].Barcode;
                    contents[i].BARCODE_SUPER = (container as Pallet).Barcode;
                }
            }
            else if (container is IceBin)
            {
                // An IceBin sends only its own record; its content product is not added to the
                // content rows.
                icebins = new ZMCT_ICEBINDATA[1];
                icebins[0] = (container as IceBin).IceBinData;
            }

            // The proxy is initialized only after all local changes above have already been
            // applied to the container.
            this.InitSapWas();
            try
            {
                log.DebugFormat("Start: Z_MCT_SOAP_SET_CONTAINERS (Barcode: {0})", container.Barcode);
                sapwas.Z_MCT_SOAP_SET_CONTAINERS(
                    this.sessionId,
                    ref bundles,
                    ref contents,
                    ref containers,
                    ref identData,
                    ref cylinders,
                    ref icebins,
                    ref pallets,
                    ref messages);
                log.Debug("End:   Z_MCT_SOAP_SET_CONTAINERS");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_SET_CONTAINERS", ex);
                    BabelDialog.Show(ex.Message);
                }
                return false;
            }

            // By now the change stamp and cleared fields are already set on the local container,
            // even when the save reports messages.
            if (messages.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(messages));
                HandleBrokenSession(new ReturnParam(messages[0]));
                return false;
            }

            // For a new container the service writes the assigned ID into containers[0]. It is
            // copied to the container and to its type-specific data record so later calls identify
            // it. Cylinders inside a bundle or pallet are not updated here.
            if (container.ContainerId.Equals(string.Empty))
            {
                container.ContainerId = containers[0].CONTAINERID;
                if (container is Cylinder)
                {
                    (container as Cylinder).CylinderData.CONTAINERID = containers[0].CONTAINERID;
                }
                else if (container is Bundle)
                {
                    (container as Bundle).BundleData.CONTAINERID = containers[0].CONTAINERID;
                }
                else if (container is Pallet)
                {
                    (container as Pallet).PalletData.CONTAINERID = containers[0].CONTAINERID;
                }
                else if (container is IceBin)
                {
                    (container as IceBin).IceBinData.CONTAINERID = containers[0].CONTAINERID;
                }
            }
            return true;
        }

        /// <summary>
        /// Defaults noDeaggregation to false, so on success the local pallet and cylinder links are
        /// dissolved.
        /// </summary>
        public bool UpdateContainer(IContainer container)
        {
            return this.UpdateContainer(container, false);
        }

        /// <summary>
        /// Sends corrected container data for one container and, on success, mirrors the
        /// deaggregation locally unless noDeaggregation is set. It returns false on any failure.
        /// </summary>
        public bool UpdateContainer(IContainer container, bool noDeaggregation)
        {
            // With SEPARATE_UNKNOWN_CONTAINER active and a temporary-barcode flag of "X", nothing
            // is sent: the flag becomes "M" and true is returned. A second call for the same
            // container sees "M" and goes on to the remote call.
            if (user.ParameterActive("SEPARATE_UNKNOWN_CONTAINER") && (container.CheckResult.TempBarcodeFlag.Equals("X")))
            {
                container.CheckResult.TempBarcodeFlag = "M";
                return true;
            }

            this.InitSapWas();
            ZMCT_CONTAINDATA[] containers = new ZMCT_CONTAINDATA[1];
            BAPIRET2[] messages = new BAPIRET2[0];
            ZMCT_S_CONT_IDENTIFICATION[] identData = new ZMCT_S_CONT_IDENTIFICATION[1];

            // Same change stamp as in SaveContainerOnline; a container without an ID is sent
            // unstamped.
            if (container.ContainerId != string.Empty)
            {
                container.AeDat = DateTime.Now.Date.ToString("dd.MM.yyyy");
                container.AeNam = User.UserId;
                container.AeType = "01";
            }

            containers[0] = container.ContainerData;
            identData[0] = new ZMCT_S_CONT_IDENTIFICATION();
            identData[0].CONTAINERID = container.ContainerId;
            identData[0].BARCODE = container.Barcode;
            try
            {
                log.DebugFormat("Start: Z_MCT_SOAP_CORRECT_CONTAINERS (Barcode {0})", container.Barcode);
                // noDeaggregation goes out as "X" when true and as an empty string otherwise.
                sapwas.Z_MCT_SOAP_CORRECT_CONTAINERS(
                    noDeaggregation ? "X" : string.Empty,
                    this.sessionId,
                    ref containers,
                    ref identData,
                    ref messages);
                log.Debug("End:   Z_MCT_SOAP_CORRECT_CONTAINERS");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_CORRECT_CONTAINERS", ex);
                    BabelDialog.Show(ex.Message);
                }

                return false;
            }

            if (messages.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(messages));
                HandleBrokenSession(new ReturnParam(messages[0]));
                return false;
            }

            // Both sides of the pallet–cylinder link are cleared so the objects stay consistent. A
            // pallet nulls each cylinder's back reference before emptying its list. A cylinder
            // removes itself from its pallet's list and then drops the reference.
            if (!noDeaggregation)
            {
                if (container is Pallet)
                {
                    foreach (Cylinder cyl in (container as Pallet).Cylinder)
                    {
                        cyl.Pallet = null;
                    }

                    (container as Pallet).Cylinder.Clear();
                }

                if (container is Cylinder)
                {
                    if ((container as Cylinder).Pallet != null)
                    {
                        (container as Cylinder).Pallet.Cylinder.Remove(container as Cylinder);
                        (container as Cylinder).Pallet = null;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Sends the encrypted password for the current user and stores the plain password in
        /// User.Password only when the service returned no messages.
        /// </summary>
        public bool SetUserPasswd(string encryptedPasswd, string passwd)
        {
            BAPIRET2[] messages = new BAPIRET2[0];
            this.InitSapWas();
            try
            {
                log.Debug("Start: Z_MCT_SOAP_SET_USER");
                sapwas.Z_MCT_SOAP_SET_USER(encryptedPasswd, sessionId, User.UserId, ref messages);
                log.Debug("End:   Z_MCT_SOAP_SET_USER");
                // The password is assigned inside the try, before the messages are inspected, but
                // only on an empty messages array.
                if (messages.Length == 0)
                    User.Password = passwd;
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_SET_USER", ex);
                    BabelDialog.Show(ex.Message);
                }

                return false;
            }

            // Unlike the other methods, messages lead to false only when HandleBrokenSession
            // returns false. Example: one message and HandleBrokenSession true show the dialog,
            // leave User.Password unchanged, and still return true.
            if (messages.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(messages));
                if (!HandleBrokenSession(new ReturnParam(messages[0])))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Maps a container with a temporary barcode onto the real container.
        /// </summary>
        /// <param name="temporaryContainer">The container with the temporary barcode</param>
        /// <param name="container">The real container</param>
        /// <returns>A flag if the process was successfull or not</returns>
        public bool MapContainer(IContainer temporaryContainer, IContainer container)
        {
            // Both containers are sent as one-element identification arrays of barcode and
            // ContainerId, the real one first and the temporary one second in the call. No local
            // object is changed on success.
            ZMCT_S_CONT_IDENTIFICATION[] identData = new ZMCT_S_CONT_IDENTIFICATION[1];
            ZMCT_S_CONT_IDENTIFICATION[] temporaryIdentData = new ZMCT_S_CONT_IDENTIFICATION[1];
            BAPIRET2[] messages = new BAPIRET2[0];

            identData[0] = new ZMCT_S_CONT_IDENTIFICATION();
            identData[0].BARCODE = container.Barcode;
            identData[0].CONTAINERID = container.ContainerId;
            temporaryIdentData[0] = new ZMCT_S_CONT_IDENTIFICATION();
            temporaryIdentData[0].BARCODE = temporaryContainer.Barcode;
            temporaryIdentData[0].CONTAINERID = temporaryContainer.ContainerId;

            this.InitSapWas();
            try
            {
                // Logged at Info level with both barcodes, unlike the Debug start lines of the get
                // methods.
                log.InfoFormat("Start: Z_MCT_SOAP_MAP_CONTAINER (barcode {0} to {1})", temporaryContainer.Barcode, container.Barcode);
                sapwas.Z_MCT_SOAP_MAP_CONTAINER(sessionId, ref identData, ref temporaryIdentData, ref messages);
                log.Debug("End:   Z_MCT_SOAP_MAP_CONTAINER");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_MAP_CONTAINER", ex);
                    BabelDialog.Show(ex.Message);
                }

                return false;
            }

            if (messages.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(messages));
                HandleBrokenSession(new ReturnParam(messages[0]));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Maps the history of a temporary barcode onto a container.
        /// </summary>
        /// <param name="containerId">The container</param>
        /// <param name="temporaryBarcode">The temporary barcode</param>
        /// <returns>A flag if the process was successfull or not</returns>
        public bool MapContainerHistory(string containerId, string temporaryBarcode)
        {
            // The call takes the temporary barcode before the container ID, the reverse of this
            // method's parameter order. No local state changes on success.
            BAPIRET2[] messages = new BAPIRET2[0];
            this.InitSapWas();
            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_MAP_CONT_HISTORY (ContainerID {0})", containerId);
                sapwas.Z_MCT_SOAP_MAP_CONT_HISTORY(temporaryBarcode, containerId, sessionId, ref messages);
                log.Debug("End:   Z_MCT_SOAP_MAP_CONT_HISTORY");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_MAP_CONT_HISTORY", ex);
                    BabelDialog.Show(ex.Message);
                }

                return false;
            }

            if (messages.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(messages));
                HandleBrokenSession(new ReturnParam(messages[0]));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stores the RFID tag of a container.
        /// </summary>
        /// <param name="containerId">The container</param>
        /// <param name="rfidTag">The RFID tag</param>
        /// <returns>A flag if the process was successfull or not</returns>
        public bool SetRfidTag(string containerId, string rfidTag)
        {
            // The container ID and tag are passed straight through. Nothing local records the tag,
            // so the result is only the returned flag.
            BAPIRET2[] messages = new BAPIRET2[0];
            this.InitSapWas();
            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_SET_RFID_TAG (ContainerID {0})", containerId);
                sapwas.Z_MCT_SOAP_SET_RFID_TAG(containerId, rfidTag, sessionId, ref messages);
                log.Debug("End:   Z_MCT_SOAP_SET_RFID_TAG");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_SET_RFID_TAG", ex);
                    BabelDialog.Show(ex.Message);
                }

                return false;
            }

            if (messages.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(messages));
                HandleBrokenSession(new ReturnParam(messages[0]));
                return false;
            }

            return true;
        }
        #endregion

        #endregion
    }
}
