/*
 * Sends finished warehouse work to SAP and reads container and product data back. Each Complete
 * method turns business objects into SAP request tables and calls one Z_MCT_SOAP_ function on the
 * shared sapwas proxy, or on sapwasSoap for the e-signature. It returns the result as a bool, a
 * string or nothing. Most calls first run InitSapWas, which copies credentials, the targetUrl set
 * by LanguageChanged, and a timeout onto the proxy. A WasConnectionErrorException fails the call
 * silently, while other exceptions are logged and shown. A non-empty BAPIRET2 table shows a dialog
 * and passes its first row to HandleBrokenSession. CompleteSortingArea drives CompleteSorting and
 * the delivery calls, and InitContainer turns raw SAP container tables into typed containers.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Config;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Printing.ESign;
using Vallalor.Babel.Process;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session.Http;
using Vallalor.Babel.Util;
using Vallalor.Babel.Wireless;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Session
{
    public partial class BabelSession
    {
        /// <summary>
        /// Complete the sorting in SAP
        /// </summary>
        /// <param name="goodsMovement">The actual goods movement data</param>
        /// <param name="missingMovements">The missing movements from the sorting area</param>
        /// <returns>A flag if the process was successfull or not</returns>
        public bool CompleteSorting(IGoodsMovement goodsMovement, List<SapWas.ZMCT_MISSING_MVT> missingMovements, bool displayError)
        {
            // Must come before the SAP call: it sets the proxy's credentials, URL and timeout, so
            // a URL changed through LanguageChanged only takes effect from here.
            InitSapWas();

            var sItemList = new List<SapWas.ZMCT_S_GM_ITEM_SOAP>();
            var sContList = new List<SapWas.ZMCT_S_GM_ITEM_CONTAINER>();

            var containerStatus = new SapWas.ZMCT_S_GM_ITEM_CONTAINER[0];
            var itemStatus = new SapWas.ZMCT_S_GM_ITEM_SOAP[0];
            var bapiRet2 = new SapWas.BAPIRET2[0];
            // Copies the caller's list before it becomes the array passed by ref, so a table
            // written back by the service never reaches the caller's list. A null missingMovements
            // makes this List constructor throw ArgumentNullException before any SAP call.
            List <SapWas.ZMCT_MISSING_MVT> missMvtTemp = new List<SapWas.ZMCT_MISSING_MVT>(missingMovements);

            var missMvts = missMvtTemp.ToArray();

            // Each item adds its itemData row, and each picked container adds one container row
            // with that item's ITEM_NUMBER and status "01". For example, two items with 3 and 0
            // picked containers give 2 item rows and 3 container rows.
            foreach (GMItem item in goodsMovement.Items)
            {
                sItemList.Add(item.itemData);
                for (int i = 0; i < item.PickedContainerCount; i++)
                {
                    var container = item.GetPickedContainer(i);
                    var cont = new SapWas.ZMCT_S_GM_ITEM_CONTAINER();
                    cont.BARCODE = container.Barcode;
                    cont.ITEM_NUMBER = item.ItemNumber;
                    cont.MOVEMENTSTATUS = "01";
                    sContList.Add(cont);
                }
            }

            // These arrays go to the service by ref, but only bapiRet2 is read after the call.
            itemStatus = sItemList.ToArray();
            containerStatus = sContList.ToArray();

            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_COMPLETE_SORTING (mvt {0})", goodsMovement.Number);
                sapwas.Z_MCT_SOAP_COMPLETE_SORTING(goodsMovement.Number, goodsMovement.PostingDate, sessionId, ref itemStatus, ref containerStatus, ref missMvts, ref bapiRet2);
                log.Debug("End:   Z_MCT_SOAP_COMPLETE_SORTING");
            }
            catch (Exception ex)
            {
                // A connection error is neither logged nor shown here, yet the method still
                // reports failure by returning false.
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_COMPLETE_SORTING", ex);
                    BabelDialog.Show(ex.Message);
                }
                return false;
            }

            // Any row in the returned message table, whatever its type, triggers the handling
            // below.
            if (bapiRet2.Length > 0)
            {
                // Short-circuit order matters. With displayError true the dialog always shows and
                // HandleBrokenSession is not called on this line. With displayError false,
                // HandleBrokenSession runs first and the dialog shows only when it returns false.
                if (displayError || !HandleBrokenSession(new ReturnParam(bapiRet2[0])))
                    BabelDialog.Show(StringUtil.FormatMessages(bapiRet2));
                

                // HandleBrokenSession runs again here, so it can be called twice for the same
                // message when displayError is false. When it returns true, the method returns
                // true even though SAP sent messages.
                if (!HandleBrokenSession(new ReturnParam(bapiRet2[0])))                
                    return false;
                
            }
            return true;
        }

        /// <summary>
        /// Complete a goods movement in SAP
        /// </summary>
        /// <param name="goodsMovement">The actual goods movement data</param>
        /// <returns>A flag if the process was successfull or not</returns>
        public bool CompleteSorting(IGoodsMovement goodsMovement)
        {
            // Sends no missing movements and always shows SAP messages, because displayError is
            // true.
            return CompleteSorting(goodsMovement, new List<SapWas.ZMCT_MISSING_MVT>(), true);
        }

        /// <summary>
        /// Complete the filling in SAP, one call per filled product
        /// </summary>
        /// <param name="fillBatch">The filled batch</param>
        /// <returns>A flag if the process was successfull or not</returns>
        public bool CompleteFilling(FillBatch fillBatch)
        {
            // One SAP call is made per filling. The first failure ends the loop with false, and
            // calls already made for earlier fillings are not undone here.
            InitSapWas();

            foreach (Filling filling in fillBatch.GetFillings())
            {
                // The array is sized from Container.Count and filled by the running index i, so
                // the count and the enumeration must agree.
                SapWas.ZMCT_S_CONT_IDENTIFICATION[] containerTable = new SapWas.ZMCT_S_CONT_IDENTIFICATION[filling.Container.Count];
                SapWas.BAPIRET2[] bapiRet2 = new SapWas.BAPIRET2[0];
                int i = 0;
                foreach (IBatchable container in filling.Container)
                {
                    containerTable[i] = new SapWas.ZMCT_S_CONT_IDENTIFICATION();
                    containerTable[i].BARCODE = container.Barcode;
                    containerTable[i].CONTAINERID = container.ContainerId;
                    i += 1;
                }

                try
                {
                    log.InfoFormat("Start: Z_MCT_SOAP_COMPLETE_FILLING (batch {0}, product {1})", fillBatch.BatchNumber, filling.Product.ProductNumber);
                    // Boolean flags are sent as "X" for true and an empty string for false. A
                    // missing storage location is sent as an empty string rather than null.
                    sapwas.Z_MCT_SOAP_COMPLETE_FILLING(
                        fillBatch.AutoCrossBorderMovement ? "X" : string.Empty,
                        fillBatch.BatchNumber,
                        filling.BestBeforeDate,
                        fillBatch.BookingDate,
                        filling.ConsumptionOnly ? "X" : string.Empty,
                        filling.FilledQuantity,
                        fillBatch.FillingStation.FillStation,
                        fillBatch.StorageLocation == null ? string.Empty : fillBatch.StorageLocation.Number,
                        filling.Product.ProductNumber,
                        filling.ProcessOrderNumber,
                        filling.ResidualQuantity,
                        sessionId,
                        fillBatch.TrackedUsedAsUntracked ? "X" : string.Empty,
                        ref containerTable,
                        ref bapiRet2);
                    log.Debug("End:   Z_MCT_SOAP_COMPLETE_FILLING");
                }
                catch (Exception ex)
                {
                    if (!(ex is WasConnectionErrorException))
                    {
                        log.Error("Exception: Z_MCT_SOAP_COMPLETE_FILLING", ex);
                        BabelDialog.Show(ex.Message);
                    }
                    return false;
                }

                // Unlike CompleteSorting, any message is a failure here: HandleBrokenSession is
                // called, but its result does not change the false return.
                if (bapiRet2.Length > 0)
                {
                    BabelDialog.Show(StringUtil.FormatMessages(bapiRet2));
                    HandleBrokenSession(new ReturnParam(bapiRet2[0]));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Complete the analysis in SAP: the result, the values and the goods movement of the result
        /// </summary>
        /// <param name="analysing">The analysis with its goods movement</param>
        /// <returns>A flag if the process was successfull or not</returns>
        public bool CompleteAnalysis(Analysing analysing)
        {
            List<SapWas.ZMCT_S_INSPCHAR_VALUE> charList = new List<SapWas.ZMCT_S_INSPCHAR_VALUE>();
            List<SapWas.ZMCT_S_GM_ITEM_SOAP> sItemList = new List<SapWas.ZMCT_S_GM_ITEM_SOAP>();
            List<SapWas.ZMCT_S_GM_ITEM_CONTAINER> sContList = new List<SapWas.ZMCT_S_GM_ITEM_CONTAINER>();
            SapWas.BAPIRET2[] bapiRet2 = new SapWas.BAPIRET2[0];
            // Sets up the proxy only after the local lists are created; nothing before it needs
            // the connection.
            InitSapWas();

            // the values are entered either as characteristics or as analysis value and dew point
            if (analysing.AnalysisCharacteristics != null)
            {
                // When AnalysisCharacteristics is null, an empty characteristic table is sent and
                // only the analysis value and dew point carry the result.
                foreach (AnalysisCharacteristic characteristic in analysing.AnalysisCharacteristics)
                {
                    charList.Add(characteristic.InspCharValue);
                }
            }

            // Builds item and container rows the same way as CompleteSorting: one row per item and
            // one row per picked container, with status "01".
            foreach (GMItem item in analysing.GoodsMovement.Items)
            {
                sItemList.Add(item.itemData);
                for (int i = 0; i < item.PickedContainerCount; i++)
                {
                    SapWas.ZMCT_S_GM_ITEM_CONTAINER cont = new SapWas.ZMCT_S_GM_ITEM_CONTAINER();
                    cont.BARCODE = item.GetPickedContainer(i).Barcode;
                    cont.ITEM_NUMBER = item.ItemNumber;
                    cont.MOVEMENTSTATUS = "01";
                    sContList.Add(cont);
                }
            }

            SapWas.ZMCT_S_INSPCHAR_VALUE[] charValues = charList.ToArray();
            SapWas.ZMCT_S_GM_ITEM_SOAP[] itemStatus = sItemList.ToArray();
            SapWas.ZMCT_S_GM_ITEM_CONTAINER[] containerStatus = sContList.ToArray();

            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_COMPLETE_ANALYSIS (batch {0}, result {1})", analysing.BatchNumber, analysing.AnalysisResult);
                // The goods movement number and posting date come from the analysis's own
                // GoodsMovement, so that object must be present.
                sapwas.Z_MCT_SOAP_COMPLETE_ANALYSIS(
                    analysing.AnalysisResult,
                    analysing.AnalysisValue,
                    analysing.BatchNumber,
                    analysing.GoodsMovement.PostingDate,
                    analysing.GoodsMovement.Number,
                    analysing.DewPoint,
                    analysing.Product.ProductNumber,
                    sessionId,
                    ref charValues,
                    ref itemStatus,
                    ref containerStatus,
                    ref bapiRet2);
                log.Debug("End:   Z_MCT_SOAP_COMPLETE_ANALYSIS");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_COMPLETE_ANALYSIS", ex);
                    BabelDialog.Show(ex.Message);
                }
                return false;
            }

            // Any returned message makes the whole analysis count as failed.
            if (bapiRet2.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(bapiRet2));
                HandleBrokenSession(new ReturnParam(bapiRet2[0]));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Complete the toll manufacturing in SAP: the received purchase order items with their containers
        /// </summary>
        /// <param name="purchaseOrder">The purchase order</param>
        /// <param name="pallet">The pallet the cylinders were palletised on, or null</param>
        /// <returns>A flag if the process was successfull or not</returns>
        public bool CompleteTollManufacturing(PurchaseOrder purchaseOrder, Pallet pallet)
        {
            List<SapWas.ZMCT_S_PO_ITEM> sItemList = new List<SapWas.ZMCT_S_PO_ITEM>();
            List<SapWas.ZMCT_S_GM_ITEM_CONTAINER> sContList = new List<SapWas.ZMCT_S_GM_ITEM_CONTAINER>();
            List<SapWas.ZMCT_S_CONCONTENT_BC> contentList = new List<SapWas.ZMCT_S_CONCONTENT_BC>();
            SapWas.BAPIRET2[] bapiRet2 = new SapWas.BAPIRET2[0];
            InitSapWas();

            // Each purchase order item is copied field by field into one PO item row. Its picked
            // containers then become container rows with status "01", keyed by the item number.
            foreach (PurchaseOrderItem item in purchaseOrder.Items)
            {
                SapWas.ZMCT_S_PO_ITEM poItem = new SapWas.ZMCT_S_PO_ITEM();
                poItem.CHARG = item.Charge;
                poItem.CONTAINERSTATUS = item.ContainerStatus;
                poItem.EXPIREDATE = item.ExpireDate;
                poItem.LGORT = item.LagerOrt;
                poItem.MATNR = item.MatNr;
                poItem.PO_ITEM = item.ItemNumber;
                poItem.PO_NUMBER = item.PoNumber;
                poItem.QUANTITY_ACTUAL = item.QuantityActual;
                poItem.QUANTITY_ORDERED = item.QuantityOrdered;
                poItem.S_ORD_ITEM = item.SalesOrderItem;
                poItem.SALES_ORD = item.SalesOrder;
                poItem.STOCKTYPE = item.Stocktype;
                poItem.UNIT = item.Unit;
                poItem.UPDATEFLAG = item.UpdateFlag;
                poItem.WERKS = item.Werks;
                sItemList.Add(poItem);

                for (int i = 0; i < item.PickedContainerCount; i++)
                {
                    SapWas.ZMCT_S_GM_ITEM_CONTAINER cont = new SapWas.ZMCT_S_GM_ITEM_CONTAINER();
                    cont.BARCODE = item.GetPickedContainer(i).Barcode;
                    cont.ITEM_NUMBER = item.ItemNumber;
                    cont.MOVEMENTSTATUS = "01";
                    sContList.Add(cont);
                }
            }

            // Without a pallet the content table stays empty. With one, each cylinder gives a row
            // linking its barcode as BARCODE_SUB to the pallet barcode as BARCODE_SUPER. For
            // example, a pallet with 4 cylinders gives 4 rows sharing one BARCODE_SUPER.
            if (pallet != null)
            {
                foreach (Cylinder cylinder in pallet.Cylinder)
                {
                    SapWas.ZMCT_S_CONCONTENT_BC content = new SapWas.ZMCT_S_CONCONTENT_BC();
                    content.BARCODE_SUB = cylinder.Barcode;
                    content.BARCODE_SUPER = pallet.Barcode;
                    contentList.Add(content);
                }
            }

            SapWas.ZMCT_S_PO_ITEM[] itemStatus = sItemList.ToArray();
            SapWas.ZMCT_S_GM_ITEM_CONTAINER[] containerStatus = sContList.ToArray();
            SapWas.ZMCT_S_CONCONTENT_BC[] contentBc = contentList.ToArray();

            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_COMPLETE_TOLLMANUF (PO {0})", purchaseOrder.Number);
                // A null RefDocNo is sent as an empty string.
                sapwas.Z_MCT_SOAP_COMPLETE_TOLLMANUF(
                    purchaseOrder.Date,
                    purchaseOrder.Number,
                    purchaseOrder.RefDocNo == null ? string.Empty : purchaseOrder.RefDocNo,
                    sessionId,
                    ref contentBc,
                    ref itemStatus,
                    ref containerStatus,
                    ref bapiRet2);
                log.Debug("End:   Z_MCT_SOAP_COMPLETE_TOLLMANUF");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_COMPLETE_TOLLMANUF", ex);
                    BabelDialog.Show(ex.Message);
                }
                return false;
            }

            if (bapiRet2.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(bapiRet2));
                HandleBrokenSession(new ReturnParam(bapiRet2[0]));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends only item rows and the ice bin data, with no container rows. It does not call
        /// InitSapWas, so the proxy keeps whatever credentials, URL and timeout an earlier call
        /// set.
        /// </summary>
        public bool CompleteReduceIcebinQuantity(CostcenterMovement gm, IceBin icebin)
        {

            var sItemList = new List<SapWas.ZMCT_S_GM_ITEM_SOAP>();

            var itemStatus = new SapWas.ZMCT_S_GM_ITEM_SOAP[0];
            var bapiRet2 = new SapWas.BAPIRET2[0];
            foreach (GMItem item in gm.Items)
            {
                sItemList.Add(item.itemData);
            }

            itemStatus = sItemList.ToArray();

            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_COMPLETE_REDUCE_QTY");
                sapwas.Z_MCT_SOAP_COMPLETE_REDUCE_QTY(icebin.IceBinData, gm.Number, gm.PostingDate, sessionId, ref itemStatus, ref bapiRet2);
                log.Debug("End:   Z_MCT_SOAP_COMPLETE_REDUCE_QTY");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_COMPLETE_REDUCE_QTY", ex);
                    BabelDialog.Show(ex.Message);
                }
                return false;
            }

            // SAP messages are always shown, but the method still returns true when
            // HandleBrokenSession accepts the first message.
            if (bapiRet2.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(bapiRet2));
                if (!HandleBrokenSession(new ReturnParam(bapiRet2[0])))
                    return false;
            }
            return true;
        }

        public bool CompleteTesting(Testing testing)
        {
            // The service returns two separate message tables, and both start empty.
            var bapiRetIn = new SapWas.BAPIRET2[0];
            var bapiRetOut = new SapWas.BAPIRET2[0];
            InitSapWas();

            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_COMPLETE_TESTING (ContainerID {0})", testing.Container.ContainerId);
                sapwas.Z_MCT_SOAP_COMPLETE_TESTING(testing.Container.ContainerId, testing.NextImpDate, SessionId, testing.Action, ref bapiRetIn, ref bapiRetOut);
                log.Debug("End:   Z_MCT_SOAP_COMPLETE_TESTING");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_COMPLETE_TESTING", ex);
                    BabelDialog.Show(ex.Message);
                }
                return false;
            }

            // The input message table is checked first. If HandleBrokenSession rejects it, the
            // method returns before the output messages are shown.
            if (bapiRetIn.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(bapiRetIn));
                if (!HandleBrokenSession(new ReturnParam(bapiRetIn[0])))
                    return false;
            }
            // The output messages are shown only after the input messages, if any, were accepted
            // by HandleBrokenSession.
            if (bapiRetOut.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(bapiRetOut));
                if (!HandleBrokenSession(new ReturnParam(bapiRetOut[0])))
                    return false;
            }
            return true;
        }

        public bool CompleteCalibration(IContainer container, string serialNumber)
        {
            var bapiRet2 = new SapWas.BAPIRET2[0];
            // Builds a one-row container table carrying both the barcode and the container id of
            // the single container.
            var containerTable = new SapWas.ZMCT_S_CONT_IDENTIFICATION[1];
            containerTable[0] = new SapWas.ZMCT_S_CONT_IDENTIFICATION();
            containerTable[0].BARCODE = container.Barcode;
            containerTable[0].CONTAINERID = container.ContainerId;
            InitSapWas();

            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_COMPLETE_CALIBR (ContainerID {0})", container.ContainerId);
                sapwas.Z_MCT_SOAP_COMPLETE_CALIBR(serialNumber, SessionId, ref containerTable, ref bapiRet2);
                log.Debug("End:   Z_MCT_SOAP_COMPLETE_CALIBR");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_COMPLETE_CALIBR", ex);
                    BabelDialog.Show(ex.Message);
                }
                return false;
            }

            if (bapiRet2.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(bapiRet2));
                // As in CompleteTesting, messages accepted by HandleBrokenSession still let the
                // method return true.
                if (!HandleBrokenSession(new ReturnParam(bapiRet2[0])))
                    return false;
            }
            return true;
        }

        public string CompleteContainerList()
        {
            var bapiRetOut = new SapWas.BAPIRET2[0];
            // Each row carries only the CONTAINERID of a ContainerList entry; no barcode is sent.
            var containerTable = new List<SapWas.ZMCT_S_CONT_IDENTIFICATION>();
            string errorPosition = string.Empty;

            foreach (var containerListPosition in ContainerList)
            {
                var contCont = new SapWas.ZMCT_S_CONT_IDENTIFICATION();
                contCont.CONTAINERID = containerListPosition.Container.ContainerId;
                containerTable.Add(contCont);
            }

            var containerIdentification = containerTable.ToArray();

            InitSapWas();
            try
            {
                log.Info("Start: Z_MCT_SOAP_COMPLETE_CONT_LIST");
                // The service's return value is kept as the method's result when no messages come
                // back.
                errorPosition = sapwas.Z_MCT_SOAP_COMPLETE_CONT_LIST(SessionId, ref containerIdentification, ref bapiRetOut);
                log.Debug("End:   Z_MCT_SOAP_COMPLETE_CONT_LIST");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_COMPLETE_CONT_LIST", ex);
                    BabelDialog.Show(ex.Message);
                }
                // An exception and a returned message both give an empty string, the same value as
                // an empty successful result.
                return string.Empty;
            }

            if (bapiRetOut.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(bapiRetOut));
                HandleBrokenSession(new ReturnParam(bapiRetOut[0]));
                return string.Empty;
            }
            return errorPosition;
        }

        /// <summary>
        /// Does not call InitSapWas and logs exceptions only at debug level. Any returned message
        /// counts as failure.
        /// </summary>
        public bool CompleteBatchLabel(IContainer container)
        {
            var bapiRet2 = new SapWas.BAPIRET2[0];
            try
            {
                log.Debug("Start: Z_MCT_SOAP_COMPLETE_BATCHLABEL");
                sapwas.Z_MCT_SOAP_COMPLETE_BATCHLABEL(container.ContainerId, sessionId, ref bapiRet2);
                log.Debug("End:   Z_MCT_SOAP_COMPLETE_BATCHLABEL");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Debug("Exception: Z_MCT_SOAP_COMPLETE_BATCHLABEL", ex);
                    BabelDialog.Show(ex.Message);
                }
                return false;
            }

            if (bapiRet2.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(bapiRet2));
                HandleBrokenSession(new ReturnParam(bapiRet2[0]));
                return false;
            }
            return true;
        }

        public void Complete_ESign(byte[] signature, string deliveryNumber)
        {
            // Uses the second proxy and its own message type, so the setup goes through
            // InitSapWasSoap rather than InitSapWas.
            var bapiRet2 = new SapWasOriginSOAP.BAPIRET2[0];
            InitSapWasSoap();

            try
            {
                log.Debug("Start: Z_MCT_SOAP_COMPLETE_ESIGN - " + deliveryNumber);
                sapwasSoap.Z_MCT_SOAP_COMPLETE_ESIGN(deliveryNumber, sessionId, signature, ref bapiRet2);
                log.Debug("End:   Z_MCT_SOAP_COMPLETE_ESIGN");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Debug("Exception: Z_MCT_SOAP_COMPLETE_ESIGN", ex);
                    // Shows a localized message naming the delivery instead of the exception text.
                    BabelDialog.Show(string.Format(manager.GetString("ESIGN_UPDATE_FAILED"), deliveryNumber));
                }
                return;
            }

            // The method returns nothing, so callers such as CompleteESignUpload cannot see
            // whether the signature reached SAP.
            if (bapiRet2.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(bapiRet2));
                HandleBrokenSession(new ReturnParam(bapiRet2[0]));
            }
        }

        /// <summary>
        /// Unlock all in always damaged BABEL sessions
        /// </summary>
        public void UnlockAll()
        {
            // Nothing is sent while offline. Online, only exceptions are reported, because this
            // call returns no message table.
            if (BabelIsOnline)
            {
                InitSapWas();
                try
                {
                    log.Debug("Start: Z_MCT_SOAP_UNLOCK_ALL");
                    sapwas.Z_MCT_SOAP_UNLOCK_ALL(sessionId);
                    log.Debug("End:   Z_MCT_SOAP_UNLOCK_ALL");
                }
                catch (Exception ex)
                {
                    if (!(ex is WasConnectionErrorException))
                    {
                        log.Error("Exception: Z_MCT_SOAP_UNLOCK_ALL", ex);
                        BabelDialog.Show(ex.Message);
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Method for unlocking RFC-containers from SAP
        /// </summary>
        /// <param name="containers">The List with the RFC-containers to unlock</param>
        public void UnlockContainers(List<IContainer> containers)
        {
            InitSapWas();
            // The array is sized from the list count and filled by index, one row per container
            // with its barcode and id.
            var containerTable = new SapWas.ZMCT_S_CONT_IDENTIFICATION[containers.Count];
            var bapiRet2 = new SapWas.BAPIRET2[0];
            int i = 0;
            foreach (var container in containers)
            {
                containerTable[i] = new SapWas.ZMCT_S_CONT_IDENTIFICATION();
                containerTable[i].BARCODE = container.Barcode;
                containerTable[i].CONTAINERID = container.ContainerId;
                i += 1;
            }

            try
            {
                log.Debug("Start: Z_MCT_SOAP_UNLOCK_CONTAINERS");
                sapwas.Z_MCT_SOAP_UNLOCK_CONTAINERS(sessionId, ref containerTable, ref bapiRet2);
                log.Debug("End:   Z_MCT_SOAP_UNLOCK_CONTAINERS");
            }
            catch (Exception ex)
            {
                // Unlike the Complete methods, an exception does not return early; execution goes
                // on to the message check below.
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_UNLOCK_CONTAINERS", ex);
                    BabelDialog.Show(ex.Message);
                }
            }

            if (bapiRet2.Length > 0)
            {
                BabelDialog.Show(StringUtil.FormatMessages(bapiRet2));
                HandleBrokenSession(new ReturnParam(bapiRet2[0]));
            }
        }

        protected List<IContainer> GetSavedContainer(string barcode)
        {
            // Returns a one-element list when the local store has the barcode and throws
            // NoContainerFoundException otherwise, so it never returns an empty list.
            List<IContainer> containers = new List<IContainer>();

            log.InfoFormat("GetSavedContainer: barcode {0}", barcode);

            IContainer container = PersistenceConnection.Instance.GetContainer(barcode);
            if (container != null)
            {
                containers.Add(container);
                return containers;
            }

            log.Debug("GetSavedContainer: no container found");

            throw new NoContainerFoundException();
        }

        public OfflineContainer GetOfflineContainer(string barcode)
        {
            log.InfoFormat("GetOfflineContainer: barcode {0}", barcode);

            // The local offline store is tried first, and a hit returns immediately.
            OfflineContainer container = PersistenceConnection.Instance.GetOfflineContainer(barcode);
            if (container != null)
                return container;

            // The fallback lookup is used only for stock deliveries, and only when a wireless
            // connection exists or the configuration does not require one.
            if ((SelectedDelivery.IsStock || SelectedDelivery.IsStockCC) && (WirelessConnection.HasConnection() || !BabelConfig.Configuration.WirelessNeeded))
            {
                if (selectedDelivery.Items.Count > 0)
                {
                    // The fallback uses the receiving plant of the delivery's first item and the
                    // delivery's company code, which is why an item count above zero is checked
                    // first.
                    container = GetOfflineContainer(barcode, (SelectedDelivery.Items[0] as DeliveryItem).ReceivingPlant, SelectedDelivery.BuKrs);
                    if (container != null)
                        return container;
                }
            }

            // On a miss, returnParam is replaced with an error, so the reason for a null result
            // stays in session state.
            returnParam = new ReturnParam();
            returnParam.Type = ReturnParam.Error;
            // An empty barcode selects the not-found-for-id error; any other barcode selects the
            // not-found-for-barcode error.
            if (barcode.Equals(string.Empty))
            {
                returnParam.SetError(ErrorType.ContainerNotFoundForId, "ZMCT_MESSAGE");
                returnParam.Message = manager.GetString("OFFLINE_ERROR_NO_CONTAINER_FOR_ID");
            }
            else
            {
                returnParam.SetError(ErrorType.ContainerNotFoundForBarcode, "ZMCT_MESSAGE");
                returnParam.Message = manager.GetString("OFFLINE_ERROR_NO_CONTAINER_FOR_BARCODE");
            }

            log.Debug("GetOfflineContainer: no container found");
            return null;
        }

        public Product GetProduct(string productNumber)
        {
            // The cache key joins the user's company code and the product number with "#". For
            // example, company "1000" and product "4711" give "1000#4711".
            string key = User.CompanyCode + "#" + productNumber;
            Product product = PersistenceConnection.Instance.GetProduct(key);
            if (product != null)
                return product;
            // Returns null when the product is not in the local store.
            return null;
        }

        /// <summary>
        /// Initialize the SAP connection
        /// </summary>
        protected void InitSapWas()
        {
            // Copies the configured credentials onto the shared proxy. The URL comes from
            // targetUrl, so it reflects the last LanguageChanged call.
            sapwas.Credentials = config.Credentials;
            sapwas.Url = targetUrl;
            sapwas.Timeout = 1000000;
        }

        protected void InitSapWasSoap()
        {
            sapwasSoap.Credentials = config.Credentials;
            // The SOAP proxy always uses SoapAdressBase; it is not affected by LanguageChanged.
            sapwasSoap.Url = BabelConfig.Configuration.SoapAdressBase;
            sapwasSoap.Timeout = 1000000;
        }

        /// <summary>
        /// Method fires if the user changed the language in the settings form.
        /// Initializes a new SAP connection in the new language
        /// </summary>
        public void LanguageChanged(string connector)
        {
            // Only stores the new URL: the connector is upper-cased and appended to AddressBase,
            // so "de" gives AddressBase + "DE". The proxy picks it up at the next InitSapWas.
            targetUrl = BabelConfig.Configuration.AddressBase + connector.ToUpper();
        }

        /// <summary>
        /// Shows the settings form
        /// </summary>
        public void DisplaySettingsForm()
        {
            // The using block disposes the dialog as soon as Show returns.
            using (SettingsDialog sf = new SettingsDialog())
                sf.Show();
        }

        public bool CompleteSortingArea(SortingArea sortingArea)
        {
            bool success = true;
            List<Delivery> deliveries;

            List<SapWas.ZMCT_MISSING_MVT> missingMovements = null;

            // Sorts the deliverables with IGoodsMovementChangeStoreLocLastComparer before any are
            // sent, so the SAP calls run in that order.
            List<IDeliverable> sortableItems = sortingArea.GetDeliverables();
            sortableItems.Sort(new IGoodsMovementChangeStoreLocLastComparer());
            foreach (IDeliverable item in sortableItems)
            {
                if (item is Delivery)
                {
                    deliveries = new List<Delivery>();
                    deliveries.Add(item as Delivery);
                    // Deliveries with UpdateFlag "U" are updated through SetDeliveries with
                    // actionUpdate; all other deliveries are created. A failure only clears
                    // success, and the loop goes on.
                    if ((item as Delivery).UpdateFlag.Equals("U"))
                    {
                        if (!SetDeliveries(deliveries, actionUpdate, true, false))
                            success = false;
                    }
                    else
                    {
                        if (!CreateDeliveries(deliveries, false))
                            success = false;
                    }
                }
                else if (item is IGoodsMovement)
                {
                    // The first goods movement carries SortingArea.MissingMvt with error display
                    // off, and its failure aborts the whole area at once. Later movements use the
                    // overload with an empty missing list.
                    if (missingMovements == null)
                    {
                        missingMovements = SortingArea.MissingMvt;
                        if (!CompleteSorting(item as IGoodsMovement, missingMovements, false))
                        {
                            return false;
                        }
                        
                    }
                    else
                    {
                        // Failures of later goods movements only clear success. For example, with
                        // [D1 "U", GM1, GM2], D1 is updated, GM1 carries the missing movements,
                        // and a GM2 failure still lets the loop finish.
                        if (!CompleteSorting(item as IGoodsMovement))
                            success = false;
                    }
                }
            }
            return success;
        }

        public void CompleteESignUpload(List<Delivery> deliveries)
        {
            byte[] buffer;
            foreach (Delivery delivery in deliveries)
            {
                // A delivery with no signature image returns null and is skipped. A failed upload
                // does not stop the loop, because Complete_ESign returns nothing.
                buffer = AESign.GetImageAsByteArray(delivery.CreationNumber, delivery.IsNew);
                if (buffer != null)
                {
                    Complete_ESign(buffer, delivery.CreationNumber);
                }
            }

            //When the session was still an initial session, make a backup of all images
            if (scannedOfflineTicket.IsInitial)
            {
                // The backup runs whenever the session is initial, whatever the outcome of the
                // uploads.
                AESign.BackupImages();
            }
        }

        public void UnlockContainer(IContainer container)
        {
            // The online check lives here because UnlockContainers does not check BabelIsOnline
            // itself.
            if (BabelIsOnline)
            {
                List<IContainer> containers = new List<IContainer>();
                containers.Add(container);
                UnlockContainers(containers);
            }
        }

        protected List<IContainer> GetOnlineContainer(string barcode, string id, string aggregationFlag, bool getLastMovement)
        {
            // Wraps the barcode and id in a one-row identification table and passes the remaining
            // flags through to the table-based overload.
            SapWas.ZMCT_S_CONT_IDENTIFICATION[] containerIdentification = new SapWas.ZMCT_S_CONT_IDENTIFICATION[1];
            containerIdentification[0] = new SapWas.ZMCT_S_CONT_IDENTIFICATION();
            containerIdentification[0].BARCODE = barcode;
            containerIdentification[0].CONTAINERID = id;
            return GetOnlineContainer(containerIdentification, barcode, id, aggregationFlag, false, getLastMovement);
        }

        protected bool SetDelivery(Delivery delivery, string action, bool updateR3)
        {
            // Wraps the single delivery in a list and uses the three-argument SetDeliveries.
            List<Delivery> deliveries = new List<Delivery>();
            deliveries.Add(delivery);
            return SetDeliveries(deliveries, action, updateR3);
        }

        protected List<IContainer> InitContainer(ref SapWas.ZMCT_BUNDLEDATA[] bundles, ref SapWas.ZMCT_S_CONCONTENT_BC[] content, ref SapWas.ZMCT_CONTAINDATA[] container, ref SapWas.ZMCT_CYLINDDATA[] cylinder, ref SapWas.ZMCT_ICEBINDATA[] iceBins, ref SapWas.ZMCT_PALLETDATA[] pallets)
        {
            List<IContainer> containers = new List<IContainer>();
            try
            {
                log.Debug("Start: InitContainer");
                // containerList starts with every raw container row. Each row matched below is
                // removed, so whatever is left becomes a GenericContainer at the end.
                List<SapWas.ZMCT_CONTAINDATA> containerList = new List<SapWas.ZMCT_CONTAINDATA>();
                List<Cylinder> containedCylinders = new List<Cylinder>();
                foreach (SapWas.ZMCT_CONTAINDATA brutContainer in container)
                {
                    containerList.Add(brutContainer);
                }

                // Cylinders are built first so they exist before bundles and pallets look for
                // them. A cylinder matches the first container row with the same MANDT and
                // CONTAINERID.
                foreach (SapWas.ZMCT_CYLINDDATA brutCylinder in cylinder)
                {
                    foreach (SapWas.ZMCT_CONTAINDATA brutContainer in container)
                    {
                        if (brutCylinder.MANDT.Equals(brutContainer.MANDT) &&
                            brutCylinder.CONTAINERID.Equals(brutContainer.CONTAINERID))
                        {
                            Cylinder parsedCylinder = new Cylinder(brutCylinder, brutContainer);
                            containerList.Remove(brutContainer);
                            containers.Add(parsedCylinder);
                            log.DebugFormat("Cylinder {0} found", parsedCylinder.Barcode);
                            // A cylinder counts as contained when any content row names its
                            // barcode as BARCODE_SUB. It is still also added to the top-level
                            // result list.
                            foreach (SapWas.ZMCT_S_CONCONTENT_BC contentBC in content)
                            {
                                if (contentBC.BARCODE_SUB.Equals(parsedCylinder.Barcode))
                                {
                                    containedCylinders.Add(parsedCylinder);
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }

                foreach (SapWas.ZMCT_BUNDLEDATA brutBundle in bundles)
                {
                    foreach (SapWas.ZMCT_CONTAINDATA brutProp in container)
                    {
                        if (brutBundle.MANDT.Equals(brutProp.MANDT) && brutBundle.CONTAINERID.Equals(brutProp.CONTAINERID))
                        {
                            Bundle parsedBundle = new Bundle(brutBundle, brutProp);
                            containerList.Remove(brutProp);
                            containers.Add(parsedBundle);
                            log.DebugFormat("Bundle {0} found", parsedBundle.Barcode);
                            // For each contained cylinder, only the first content row with its
                            // barcode as sub is checked. The cylinder joins this bundle only when
                            // that row's BARCODE_SUPER equals the bundle barcode.
                            foreach (Cylinder containedCylinder in containedCylinders)
                            {
                                foreach (SapWas.ZMCT_S_CONCONTENT_BC contentBC in content)
                                {
                                    if (contentBC.BARCODE_SUB.Equals(containedCylinder.Barcode))
                                    {
                                        if (!contentBC.BARCODE_SUPER.Equals(parsedBundle.Barcode))
                                            break;
                                        log.DebugFormat("Cylinder {0} found on bundle {1}", containedCylinder.Barcode, parsedBundle.Barcode);
                                        parsedBundle.Cylinder.Add(containedCylinder);
                                        break;
                                    }
                                }
                            }
                            // Resets the change flag after the cylinders were added, so a freshly
                            // loaded bundle does not count as changed. Pallets get no such reset.
                            parsedBundle.PropertyChanged = false;
                            break;
                        }
                    }
                }

                // Ice bins are only matched to their container row; no content rows are checked
                // for them.
                foreach (SapWas.ZMCT_ICEBINDATA brutIceBin in iceBins)
                {
                    foreach (SapWas.ZMCT_CONTAINDATA brutProp in container)
                    {
                        if (brutIceBin.MANDT.Equals(brutProp.MANDT) && brutIceBin.CONTAINERID.Equals(brutProp.CONTAINERID))
                        {
                            IceBin parsedIceBin = new IceBin(brutIceBin, brutProp);
                            containerList.Remove(brutProp);
                            containers.Add(parsedIceBin);
                            log.DebugFormat("Icebin {0} found", parsedIceBin.Barcode);
                            break;
                        }
                    }
                }

                foreach (SapWas.ZMCT_PALLETDATA brutPallet in pallets)
                {
                    foreach (SapWas.ZMCT_CONTAINDATA brutProp in container)
                    {
                        if (brutPallet.MANDT.Equals(brutProp.MANDT) && brutPallet.CONTAINERID.Equals(brutProp.CONTAINERID))
                        {
                            Pallet parsedPallet = new Pallet(brutPallet, brutProp);
                            containerList.Remove(brutProp);
                            containers.Add(parsedPallet);
                            log.DebugFormat("Pallet {0} found", parsedPallet.Barcode);
                            // Same rule as for bundles. For example, cylinder C1 with content row
                            // (sub C1, super P1) gives containers [C1, P1], and P1.Cylinder holds
                            // C1.
                            foreach (Cylinder containedCylinder in containedCylinders)
                            {
                                foreach (SapWas.ZMCT_S_CONCONTENT_BC contentBC in content)
                                {
                                    if (contentBC.BARCODE_SUB.Equals(containedCylinder.Barcode))
                                    {
                                        if (!contentBC.BARCODE_SUPER.Equals(parsedPallet.Barcode))
                                            break;
                                        log.DebugFormat("Cylinder {0} found on pallet {1}", containedCylinder.Barcode, parsedPallet.Barcode);
                                        parsedPallet.Cylinder.Add(containedCylinder);
                                        break;
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
                // Container rows matched by no cylinder, bundle, ice bin or pallet row become
                // generic containers.
                foreach (SapWas.ZMCT_CONTAINDATA brutProp in containerList)
                {
                    GenericContainer parsedContainer = new GenericContainer(brutProp);
                    containers.Add(parsedContainer);
                }
                log.Debug("End:   InitContainer");
            }

            catch (Exception ex)
            {
                // An exception is only logged. The containers built before it are still returned,
                // and InitProducts still runs on them.
                log.Error("Exception: InitContainer", ex);
            }
            InitProducts(containers);
            return containers;
        }

        #region Search Methods (ManageData)

        public List<SearchResult> SearchCylinder(string containerNumb, string manufCylNumber)
        {
            // Only a cylinder search passes a manufacturer cylinder number. The third argument
            // selects the container type code "01".
            return SearchContainer(containerNumb, manufCylNumber, "01");
        }

        public List<SearchResult> SearchBundle(string containerNumb)
        {
            // Bundles use type code "02" with no manufacturer number.
            return SearchContainer(containerNumb, string.Empty, "02");
        }

        public List<SearchResult> SearchPallet(string containerNumb)
        {
            // Passes the actionLoad field as the type argument.
            return SearchContainer(containerNumb, string.Empty, actionLoad);
        }

        public List<SearchResult> SearchIceBin(string containerNumb)
        {
            // Passes the actionCreate field as the type argument.
            return SearchContainer(containerNumb, string.Empty, actionCreate);
        }

        public List<SearchResult> SearchGenericContainer(string containerNumb)
        {
            // Passes the actionUpdate field, the same field CompleteSortingArea uses for delivery
            // updates.
            return SearchContainer(containerNumb, string.Empty, actionUpdate);
        }

        #endregion
    }
}
