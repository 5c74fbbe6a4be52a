/*
 * Wraps the SAP WAS SOAP functions the session uses, each in one method that calls the shared
 * sapwas proxy and turns the returned rows into business objects. Most methods first call
 * InitSapWas, log the start, and pass ref arrays that start out empty. Most calls also pass the
 * session id. The proxy call sits in a try block: a WasConnectionErrorException is swallowed
 * without a dialog, and any other exception is logged and its message shown in BabelDialog. After
 * a successful call, most methods check the returned BAPIRET2 table and hand its first entry to
 * HandleBrokenSession. On failure each method signals differently (empty list, null, empty string,
 * false, or a thrown exception), so callers must check for the signal their method uses.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Resources;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Process;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.BO.Util;

namespace Vallalor.Babel.Session
{
    /// <summary>
    /// Beinhaltet verschiedene Session-Variablen, z.B. User und Plant.
    /// </summary>
    public partial class BabelSession
    {
        #region Wrapper for SAP WAS Calls

        /// <summary>
        /// Lädt Prozessaufträge zu einem vorgegebenen Füllbatch und Material.
        /// </summary>
        /// <param name="filling"> Das Quellmaterial der Prozessaufträge.</param>
        /// <returns>Eine Liste mit Prozessaufträgen.</returns>
        public List<ProcessOrder> GetProcessOrders(Filling filling)
        {
            // The ref arrays start empty rather than null, so the length checks and loops after
            // the call still work if the proxy leaves them as they are.
            ZMCT_S_PROCESS_ORDER[] tab_processorders = new ZMCT_S_PROCESS_ORDER[0];
            BAPIRET2[] bapi_return = new BAPIRET2[0];
            List<ProcessOrder> processOrders = new List<ProcessOrder>();

            // InitSapWas runs outside the try block, so an exception it throws is not handled here
            // and goes straight to the caller.
            InitSapWas();

            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_GET_PROCESS_ORDER (number {0})", filling.ProcessOrderNumber);
                // The proxy's return value is written to the passed-in filling's BestBeforeDate
                // before bapi_return is checked, so the filling changes even when the method later
                // returns no orders. The storage location number is sent only when fillBatch has a
                // storage location and the user parameter FILLING_CHECK_PO_STORAGE_LOC is active;
                // for example, with a location set but the parameter inactive, an empty string is
                // sent.
                filling.BestBeforeDate = sapwas.Z_MCT_SOAP_GET_PROCESS_ORDER(
                    FillBatch.BookingDate,
                    fillBatch.FillingStation.FillStation,
                    fillBatch.StorageLocation == null || !user.ParameterActive("FILLING_CHECK_PO_STORAGE_LOC") ? string.Empty : fillBatch.StorageLocation.Number,
                    filling.Product.ProductNumber,
                    filling.ProcessOrderNumber,
                    sessionId,
                    ref tab_processorders,
                    ref bapi_return);
                log.Debug("End:   Z_MCT_SOAP_GET_PROCESS_ORDER");
            }
            catch (Exception ex)
            {
                // Connection errors are neither logged nor shown. Any other exception is logged at
                // error level and its message is shown in a dialog. Both paths then reach the
                // return below.
                if (ex is WasConnectionErrorException)
                {
                    // Connection error, do nothing
                }
                else
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_PROCESS_ORDER", ex);
                    Dialog.BabelDialog.Show(ex.Message);
                }
                // On any exception the caller gets the still-empty list, which looks the same as a
                // successful call that found no orders.
                return processOrders;
            }

            // Any entry in bapi_return, not only an error, discards all returned rows. Nothing is
            // shown to the user in this case.
            if (bapi_return.Length > 0)
                return processOrders;

            // Each returned row becomes one ProcessOrder, in the order the service delivered them.
            foreach (ZMCT_S_PROCESS_ORDER entry in tab_processorders)
                processOrders.Add(new ProcessOrder(entry));

            return processOrders;
        }

        /// <summary>
        /// Liefert die dem Container zugeordnete Batchinformation.
        /// </summary>
        /// <param name="container">Der Container von dem Batchinformationen geladen werden.</param>
        /// <param name="fillingStation">Die für diesen Container verwendete Füllstation, variiert für jeden Batch inkrementell.</param>
        /// <param name="date">Das Datum zu dem dieser Batch gebucht wird.</param>
        /// <param name="user">Der zugewiesene Anwender.</param>
        /// <param name="matNr">Die Materialnummer die dem Batch zugeordnet ist.</param>
        /// <returns>Die IBatchables die sich der Batchinformation zuordnen lassen.</returns>
        public List<IBatchable> GetBatchContainer(IBatchable container, ref string fillingStation, ref string date, ref string user, ref string matNr, ref bool isControlAnalysis)
        {
            ZMCT_S_CONT_IDENTIFICATION[] tab_conts = new ZMCT_S_CONT_IDENTIFICATION[0];
            BAPIRET2[] bapi_return = new BAPIRET2[0];
            // returnChar receives the proxy's return value, which later decides isControlAnalysis.
            string returnChar = string.Empty;

            InitSapWas();

            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_GET_BATCH_CONTAINER (ContainerID {0})", container.ContainerId);
                // date, fillingStation, matNr and user are passed to the proxy as out arguments.
                // The proxy does not read the values the caller passed in, and on success they
                // hold the service's values.
                returnChar = sapwas.Z_MCT_SOAP_GET_BATCH_CONTAINER(container.ContainerId, sessionId,
                    ref tab_conts, ref bapi_return,
                    out date, out fillingStation, out matNr, out user);
                log.Debug("End:   Z_MCT_SOAP_GET_BATCH_CONTAINER");

            }
            catch (Exception ex)
            {
                if (ex is WasConnectionErrorException)
                {
                    // Connection error, do nothing
                }
                else
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_BATCH_CONTAINER", ex);
                    Dialog.BabelDialog.Show(ex.Message);
                }
                // Both exception paths return null here, not an empty list, and isControlAnalysis
                // keeps the value the caller passed in.
                return null;
            }

            // Handle Errors and Messages returned from WAS
            if (HasErrors(bapi_return))
            {
                // Only entries that HasErrors flags stop processing here, unlike GetProcessOrders,
                // which rejects any entry. Their formatted text is shown before null is returned,
                // and isControlAnalysis stays unchanged.
                Dialog.BabelDialog.Show(Util.StringUtil.FormatErrorMessages(bapi_return));
                return null;
            }

            // Any non-empty return string sets isControlAnalysis to true; only an exactly empty
            // string gives false.
            isControlAnalysis = (returnChar.Equals(string.Empty) ? false : true);

            List<IBatchable> cons = new List<IBatchable>();
            try
            {
                // GetOnlineContainer loads the containers for the identification rows, called here
                // with three empty strings, true and false. A result is kept only if it implements
                // IBatchable and its ContainerId equals some returned CONTAINERID; the break adds
                // it at most once. For example, if rows A and B come back and only A's container
                // is batchable, the list holds A alone.
                foreach (IContainer ct in GetOnlineContainer(tab_conts, string.Empty, string.Empty, string.Empty, true, false))
                    if (ct is IBatchable)
                        foreach (ZMCT_S_CONT_IDENTIFICATION id in tab_conts)
                            if (id.CONTAINERID.Equals(ct.ContainerId))
                            {
                                cons.Add((IBatchable)ct);
                                break;
                            }
            }
            catch (WasConnectionErrorException)
            {
                // A connection error raised while loading containers also yields null without a
                // dialog, so null means no usable result, while an empty list means the lookup
                // worked but nothing matched.
                return null;
            }
            catch (Vallalor.Babel.Workflow.Operation.Exceptions.ContainerLockedException ex)
            {
                // A locked container shows the exception's own message, whereas any other failure
                // below shows only the localised ERROR_UNEXPECTED text and is not logged.
                Dialog.BabelDialog.Show(ex.Message);
                return null;
            }
            catch (Exception)
            {
                Dialog.BabelDialog.Show(manager.GetString("ERROR_UNEXPECTED"));
                return null;
            }

            return cons;
        }

        /// <summary>
        /// Lädt die Information zu einer beliebigen Abfüllung anhand der Materialnummer.
        /// </summary>
        /// <param name="matnr">Die Materialnummer für die die Informationen geladen werden.</param>
        /// <returns>Informationen zu einer Anzahl nicht zurückverfolgter Abfüllungen.</returns>
        public List<UntrackedFillingInfo> GetBatchUntracked(string matnr)
        {
            BAPIRET2[] bapi_return = new BAPIRET2[0];
            ZMCT_FILLUNTRACK[] tab_batches = new ZMCT_FILLUNTRACK[0];

            List<UntrackedFillingInfo> batches = new List<UntrackedFillingInfo>();

            // Unlike the lookups above, this method reports failure by throwing rather than by
            // returning a value.
            InitSapWas();

            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_GET_BATCH_UNTRACKED (Matnr {0})", matnr);
                sapwas.Z_MCT_SOAP_GET_BATCH_UNTRACKED(
                    matnr,
                    SessionId,
                    ref tab_batches,
                    ref bapi_return);
                log.Debug("End:   Z_MCT_SOAP_GET_BATCH_UNTRACKED");
            }
            catch (Exception ex)
            {
                if (ex is WasConnectionErrorException)
                {
                    // Connection error, do nothing
                }
                else
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_BATCH_UNTRACKED", ex);
                    Dialog.BabelDialog.Show(ex.Message);
                }
                // Every call failure, including a silent connection error, becomes an
                // ActionAbortedException with no inner exception attached, so the caller's action
                // stops.
                throw new Vallalor.Babel.Workflow.Operation.Exceptions.ActionAbortedException();
            }

            // Any message is shown, but only the first entry goes to HandleBrokenSession. If it
            // returns false the action is aborted. If it returns true, processing continues and
            // the returned rows are still converted; for example, a single entry for which it
            // returns true gives a dialog and then the normal list.
            if (bapi_return.Length > 0)
            {
                Dialog.BabelDialog.Show(Util.StringUtil.FormatMessages(bapi_return));
                if (!HandleBrokenSession(new ReturnParam(bapi_return[0])))
                {
                    throw new Vallalor.Babel.Workflow.Operation.Exceptions.ActionAbortedException();
                }
            }

            // One UntrackedFillingInfo per row; an empty table gives an empty list, not null.
            foreach (ZMCT_FILLUNTRACK entry in tab_batches)
            {
                UntrackedFillingInfo ufi = new UntrackedFillingInfo(entry);
                batches.Add(ufi);
            }

            return batches;
        }

        /// <summary>
        /// Liefert die Analysewerte zu einem angebenen Batch.
        /// </summary>
        /// <param name="matnr">Die zum Batch zugehörige Materialnummer.</param>
        /// <param name="batchnumber">Die Batchnummer.</param>
        /// <param name="parentBarcode">Der dem Batch zugeordnete Parentbarcode.</param>
        /// <param name="showErrors">Flag ob die Nachricht direkt angezeigt werden soll oder nicht.</param>
        /// <returns>Die Analysewerte zu einem angegebenen Batch.</returns>
        public List<AnalysisCharacteristic> GetAnalysisValues(string matnr, string batchnumber, ref string parentBarcode, bool showErrors)
        {
            BAPIRET2[] bapi_return = new BAPIRET2[0];
            ZMCT_S_INSPCHAR_VALUE[] tab_chars = new ZMCT_S_INSPCHAR_VALUE[0];
            List<AnalysisCharacteristic> chars = new List<AnalysisCharacteristic>();

            string returnChar = string.Empty;
            string returnInfo = string.Empty;

            InitSapWas();

            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_GET_ANALYSIS_VALUES (Matnr {0}, Batchnumber {1})", matnr, batchnumber);
                // parentBarcode is passed as an out argument, so the proxy assigns it and the
                // caller sees the new value after the method returns.
                returnChar = sapwas.Z_MCT_SOAP_GET_ANALYSIS_VALUES(
                    batchnumber,
                    matnr,
                    sessionId,
                    ref tab_chars,
                    ref bapi_return,
                    out returnInfo,
                    out parentBarcode);
                log.Debug("End:   Z_MCT_SOAP_GET_ANALYSIS_VALUES");
            }
            catch (Exception ex)
            {
                if (ex is WasConnectionErrorException)
                {
                    // Connection error, do nothing
                }
                else
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_ANALYSIS_VALUES", ex);
                    Dialog.BabelDialog.Show(ex.Message);
                }
                // Call failures return null whatever showErrors says; a non-connection failure is
                // always shown in a dialog.
                return null;
            }

            // Handle Errors and Messages returned from WAS
            if (HasErrors(bapi_return))
            {
                // showErrors only decides whether the formatted errors appear; null is returned in
                // both cases.
                if (showErrors)
                    Dialog.BabelDialog.Show(Util.StringUtil.FormatErrorMessages(bapi_return));
                return null;
            }

            // A non-empty returnChar makes the method return null even if characteristic rows came
            // back; only an empty string lets them through.
            if (!returnChar.Equals(string.Empty))
                return null;


            // One AnalysisCharacteristic per row, in service order.
            foreach (ZMCT_S_INSPCHAR_VALUE entry in tab_chars)
                chars.Add(new AnalysisCharacteristic(entry));

            return chars;
        }

        /// <summary>
        /// Liefert die Informationen zu einer Kostenstelle.
        /// </summary>
        /// <param name="id">Die eindeutige Kostenstellen-ID.</param>
        /// <returns>Die Kostenstellen-Information.</returns>
        public Costcenter GetCostcenter(string id)
        {
            // InitSapWas runs before the arrays are set up and outside the try block, so its
            // exceptions reach the caller.
            InitSapWas();

            ZMCT_S_COSTCENTER[] cost = new ZMCT_S_COSTCENTER[0];
            BAPIRET2[] bapi_return = new BAPIRET2[0];

            try
            {
                log.DebugFormat("Start: Z_MCT_SOAP_GET_COSTCENTER (number {0})", id);
                sapwas.Z_MCT_SOAP_GET_COSTCENTER(id, sessionId,
                    ref cost,
                    ref bapi_return);
                log.Debug("End:   Z_MCT_SOAP_GET_COSTCENTER");
            }
            catch (Exception ex)
            {
                if (ex is WasConnectionErrorException)
                {
                    // Connection error, do nothing
                }
                else
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_COSTCENTER", ex);
                    Dialog.BabelDialog.Show(ex.Message);
                }
                // Call failures give null, the same result as the message and empty-table cases
                // below, except for the exception thrown further down.
                return null;
            }

            // Any message is shown first. If HandleBrokenSession returns false the method returns
            // null; if it returns true, InvalidCostcenterException is thrown, so callers must
            // handle both null and that exception.
            if (bapi_return.Length > 0)
            {
                Dialog.BabelDialog.Show(Util.StringUtil.FormatMessages(bapi_return));
                if (!HandleBrokenSession(new ReturnParam(bapi_return[0])))
                {
                    return null;
                }
                throw new InvalidCostcenterException();
            }

            // Only the first cost centre row is used. An empty table shows
            // ERROR_INVALID_COSTCENTER with the requested id inserted into its placeholder and
            // returns null.
            if (cost.Length > 0)
            {
                return new Costcenter(cost[0]);
            }
            else
            {
                Dialog.BabelDialog.Show(string.Format(manager.GetString("ERROR_INVALID_COSTCENTER"), id));
                return null;
            }
        }

        /// <summary>
        /// Liefert die Informationen zur Ware.
        /// </summary>
        /// <param name="productNumber">Die eindeutige Materialnummer.</param>
        /// <returns>Die Materialinformation.</returns>
        public Hardware GetHardware(string productNumber)
        {
            InitSapWas();

            ZMCT_S_LANGUAGES[] ztab_languages = new ZMCT_S_LANGUAGES[0];
            // The request table holds exactly one material number, the requested one. It is passed
            // by ref like the result tables, while the language table is sent empty.
            ZMCT_S_MATNR[] exp_matnr = new ZMCT_S_MATNR[1];

            exp_matnr[0] = new ZMCT_S_MATNR();
            exp_matnr[0].MATNR = productNumber;

            ZMCT_S_PRODUCT[] ztab_product = new ZMCT_S_PRODUCT[0];
            ZMCT_S_PRODUCTDESCRIPTION[] ztab_product_desc = new ZMCT_S_PRODUCTDESCRIPTION[0];
            BAPIRET2[] bapi_return = new BAPIRET2[0];

            try
            {
                log.DebugFormat("Start: Z_MCT_SOAP_GET_HARDWARE (number {0})", productNumber);
                // The company code comes from the session's User, not from a parameter.
                sapwas.Z_MCT_SOAP_GET_HARDWARE(User.CompanyCode, sessionId,
                    ref ztab_languages,
                    ref exp_matnr,
                    ref ztab_product,
                    ref ztab_product_desc,
                    ref bapi_return);
                log.Debug("End:   Z_MCT_SOAP_GET_HARDWARE");
            }
            catch (Exception ex)
            {
                if (ex is WasConnectionErrorException)
                {
                    // Connection error, do nothing
                }
                else
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_HARDWARE", ex);
                    Dialog.BabelDialog.Show(ex.Message);
                }
                // Every exception, including a connection error that was not shown, is rethrown as
                // a new WasConnectionErrorException, so callers see one exception type for any
                // call failure.
                throw new WasConnectionErrorException();
            }

            // Fehler anzeigen.
            if (bapi_return.Length > 0)
            {
                // Any message is shown and the first one goes to HandleBrokenSession. Its result
                // is ignored here, and null is returned either way.
                Dialog.BabelDialog.Show(Util.StringUtil.FormatMessages(bapi_return));
                HandleBrokenSession(new ReturnParam(bapi_return[0]));
                return null;
            }

            // Only the first product row is used, and every returned description row is attached
            // to it without filtering. An empty product table returns null without a dialog.
            if (ztab_product.Length > 0)
            {
                Product product = new Product(ztab_product[0]);

                foreach (ZMCT_S_PRODUCTDESCRIPTION desc in ztab_product_desc)
                {
                    ProductDescription pdescription = new ProductDescription(desc);
                    product.ProductDescriptions.Add(pdescription);
                }

                return new Hardware(product);
            }
            return null;
        }

        /// <summary>
        /// Liefert die Liste der letzten 100 durchlaufenen Bewegungen.
        /// </summary>
        /// <param name="containerId">Die ContainerId für die die Daten geladen werden sollen.</param>
        /// <param name="movementNumber">Die MovementNumber für die die Daten geladen werden sollen.</param>
        /// <returns>Liste von ContainerMovement-Objekten, einem für jedes Containermovement.</returns>
        public List<ContainerMovement> GetMovements(string containerId, string movementNumber)
        {
            ZMCT_MOVEMENT[] tab_movement = new ZMCT_MOVEMENT[0];
            List<ContainerMovement> movements = new List<ContainerMovement>();

            InitSapWas();

            try
            {
                log.DebugFormat("Start: Z_MCT_SOAP_GET_MOVEMENTS (ContainerID {0}, MovementNumber {1})", containerId, movementNumber);
                // This call takes neither a session id nor a BAPIRET2 table, so only an exception
                // marks a failure.
                sapwas.Z_MCT_SOAP_GET_MOVEMENTS(containerId, movementNumber, ref tab_movement);
                log.DebugFormat("End  : Z_MCT_SOAP_GET_MOVEMENTS");
            }
            catch (Exception ex)
            {
                if (ex is WasConnectionErrorException)
                {
                    // Connection error, do nothing
                }
                else
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_MOVEMENTS", ex);
                    Dialog.BabelDialog.Show(ex.Message);
                }
                // Every exception, connection-related or not, is rethrown as a new
                // WasConnectionErrorException.
                throw new Vallalor.Babel.Exceptions.WasConnectionErrorException();
            }

            // One ContainerMovement per row; an empty table gives an empty list.
            foreach (ZMCT_MOVEMENT entry in tab_movement)
                movements.Add(new ContainerMovement(entry));

            return movements;
        }

        /// <summary>
        /// Liefert die Daten des späteren Cylinders (Container) anhand von Herstellername, Herstellerserien-
        /// und Herstelldatum.
        /// </summary>
        /// <param name="manufacturerId">Name des Herstellers.</param>
        /// <param name="manufcylnumber">Seriennummer des Herstellers.</param>
        /// <param name="manufdate">Datum der Herstellung.</param>
        /// <returns>Die Daten des späteren Cylinders (Container).</returns>
        public Cylinder GetCylinderByManufacturerData(string manufacturerId, string manufcylnumber, string manufdate)
        {
            InitSapWas();

            ZMCT_CONTAINDATA[] tab_container = new ZMCT_CONTAINDATA[0];
            ZMCT_CYLINDDATA[] tab_cylinder = new ZMCT_CYLINDDATA[0];
            ZMCT_S_CHECKRESULT[] checks = new ZMCT_S_CHECKRESULT[0];
            BAPIRET2[] bapi_return = new BAPIRET2[0];

            try
            {
                log.DebugFormat("Start: Z_MCT_SOAP_GET_CYL_BY_MAN_DATA (manufacturer {0}, number {1}, date {2})",
                    manufacturerId, manufcylnumber, manufdate);
                // The service returns check results, container data and cylinder data in three
                // separate tables, which the loops below join on CONTAINERID.
                sapwas.Z_MCT_SOAP_GET_CYL_BY_MAN_DATA(manufacturerId, manufcylnumber,
                    manufdate, SessionId,
                    ref checks, ref tab_container, ref tab_cylinder, ref bapi_return);
                log.Debug("End:   Z_MCT_SOAP_GET_CYL_BY_MAN_DATA");
            }
            catch (Exception ex)
            {
                if (ex is WasConnectionErrorException)
                {
                    // Connection error, do nothing
                }
                else
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_CYL_BY_MAN_DATA", ex);
                    Dialog.BabelDialog.Show(ex.Message);
                }
                return null;
            }
            
            // The first cylinder row that has a container row with the same CONTAINERID produces
            // the result, and later matches are ignored. For example, if cylinder C1 has no
            // container row and C2 has one, C2 is returned.
            foreach (ZMCT_CYLINDDATA entry in tab_cylinder)
            {
                foreach (ZMCT_CONTAINDATA cont in tab_container)
                {
                    if (entry.CONTAINERID.Equals(cont.CONTAINERID))
                    {
                        Cylinder cylinder = new Cylinder(entry, cont);
                        log.DebugFormat("Cylinder {0} found", cylinder.Barcode);
                        try
                        {
                            // If InitProduct throws ProductNotFoundException,
                            // ERROR_NO_PRODUCT_FOR_CONTAINER is shown with the exception's
                            // material number and barcode, and null is returned instead of the
                            // cylinder.
                            InitProduct(cylinder);
                        }
                        catch (Exceptions.ProductNotFoundException exc)
                        {
                            Dialog.BabelDialog.Show(string.Format(manager.GetString("ERROR_NO_PRODUCT_FOR_CONTAINER"), exc.MatNr, exc.Barcode));
                            return null;
                        }

                        // The first check result whose CONTAINERID matches is attached. Without a
                        // match, CheckResult keeps whatever the Cylinder object already holds.
                        foreach (ZMCT_S_CHECKRESULT check in checks)
                        {
                            if (check.CONTAINERID.Equals(cylinder.ContainerId))
                            {
                                cylinder.CheckResult = new CheckResult(check);
                                break;
                            }
                        }
                        return cylinder;
                    }
                }
            }
            // Reached when no cylinder row pairs with a container row, including when both tables
            // are empty.
            return null;
        }

        /// <summary>
        /// Liefert die Werte aller Cylinder (Container) der sich an einer Station 
        /// oder einem Werk befinden und noch nicht beim Batchmanagement eingebucht wurden.
        /// </summary>
        /// <param name="barcode">Benötigt einen gültigen Barcode um Informationen zu laden.</param>
        /// <param name="plant">Aktuelle Werk.</param>
        /// <param name="buKrs">Aktuelle Buchungskreis.</param>
        /// <returns>Offline-Container für angegebenen Barcode. </returns>
        public OfflineContainer GetOfflineContainer(string barcode, string plant, string buKrs)
        {
            OfflineContainer cylinder = null;

            ZMCT_S_OFFLINE_CONTAINER[] tab_container = new ZMCT_S_OFFLINE_CONTAINER[0];

            InitSapWas();
            try
            {
                log.DebugFormat("Start: Z_MCT_SOAP_GET_OFFLINE_CONT (barcode {0}, plant {1})",
                    barcode, plant);
                // This call sends only barcode and plant, with no session id and no BAPIRET2
                // table. buKrs is not sent to the service; it is only handed to the
                // OfflineContainer constructor.
                sapwas.Z_MCT_SOAP_GET_OFFLINE_CONT(barcode, plant, ref tab_container);
                log.Debug("End:   Z_MCT_SOAP_GET_OFFLINE_CONT");
            }
            catch (Exception ex)
            {
                if (ex is WasConnectionErrorException)
                {
                    // Connection error, do nothing
                }
                else
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_OFFLINE_CONT", ex);
                    Dialog.BabelDialog.Show(ex.Message);
                }
                return null;
            }

            
            // Only the first row is turned into a container, because of the break. A
            // ProductNotFoundException from InitProduct is ignored and the container is still
            // returned. An empty table leaves cylinder null, the same result as a failed call.
            foreach (ZMCT_S_OFFLINE_CONTAINER offline in tab_container)
            {
                cylinder = new OfflineContainer(offline, buKrs);
                try
                {
                    InitProduct(cylinder);
                }
                catch (ProductNotFoundException)
                { }

                break;
            }
            return cylinder;
        }

        /// <summary>
        /// Liefert die Werte zu einem Buchungskreisspezifischen Text.
        /// </summary>
        /// <param name="textid">Der Bezeichner des gesuchten Textes.</param>
        /// <returns>Der gesuchte Buchungskreisspezifische Text.</returns>
        public CompanyCodeSpecificText GetText(string textid)
        {
            ZMCT_S_SOAP_BUKRS_SPEC_TEXT[] tab_listetcs = new ZMCT_S_SOAP_BUKRS_SPEC_TEXT[0];
            BAPIRET2[] bapi_return = new BAPIRET2[0];

            InitSapWas();

            try
            {
                log.DebugFormat("Start: Z_MCT_SOAP_GET_TEXT (text ID {0})", textid);
                // The session id comes first here and bapi_return precedes the text table, unlike
                // most other calls in this class.
                sapwas.Z_MCT_SOAP_GET_TEXT(SessionId, textid,
                    ref bapi_return,
                    ref tab_listetcs);
                log.Debug("End:   Z_MCT_SOAP_GET_TEXT");
            }
            catch (Exception ex)
            {
                if (ex is WasConnectionErrorException)
                {
                    // Connection error, do nothing
                }
                else
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_TEXT", ex);
                    Dialog.BabelDialog.Show(ex.Message);
                }
                return null;
            }

            if (bapi_return.Length > 0)
            {
                // Any message is shown, the first one goes to HandleBrokenSession, and its result
                // is ignored; null is returned.
                Dialog.BabelDialog.Show(Util.StringUtil.FormatMessages(bapi_return));
                HandleBrokenSession(new ReturnParam(bapi_return[0]));
                return null;
            }

            // The whole table, not just its first row, goes into CompanyCodeSpecificText. An empty
            // table shows ERROR_COMPANYCODE_SPEC_TEXT_UNAVAILABLE with the text id and returns
            // null.
            if (tab_listetcs.Length > 0)
            {
                return new CompanyCodeSpecificText(tab_listetcs);
            }
            else
            {
                Dialog.BabelDialog.Show(string.Format(manager.GetString("ERROR_COMPANYCODE_SPEC_TEXT_UNAVAILABLE"), textid));
                return null;
            }
        }


        /// <summary>
        /// Liefert die Liste der Container, die sich am aktuellen Werk in der
        /// Prüfung befinden.
        /// </summary>
        /// <returns>Die Liste der Container, die sich am aktuellen Werk in der
        /// Prüfung befinden.</returns>
        internal List<TestingListViewItem> GetTestingContainerList()
        {
            List<TestingListViewItem> beschauliste = new List<TestingListViewItem>();

            ZMCT_S_TESTING_CONT_DATA[] tab_cont_data = new ZMCT_S_TESTING_CONT_DATA[0];
            BAPIRET2[] BapiRetTab = new BAPIRET2[0];

            InitSapWas();

            try
            {
                // The plant appears only in the log line; the call itself sends just the session
                // id.
                log.DebugFormat("Start: Z_MCT_SOAP_GET_TESTING_CONT (plant {0})",User.Plant.Werks);
                sapwas.Z_MCT_SOAP_GET_TESTING_CONT(SessionId,
                    ref BapiRetTab,
                    ref tab_cont_data);
                log.Debug("End:   Z_MCT_SOAP_GET_TESTING_CONT");
            }
            catch (Exception ex)
            {
                if (ex is WasConnectionErrorException)
                {
                    // Connection error, do nothing
                }
                else
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_TESTING_CONT", ex);
                    Dialog.BabelDialog.Show(ex.Message);
                }
                return null;
            }

            if (BapiRetTab.Length > 0)
            {
                // Any message makes the method return null after the dialog, whatever
                // HandleBrokenSession returns.
                Dialog.BabelDialog.Show(Util.StringUtil.FormatMessages(BapiRetTab));
                HandleBrokenSession(new ReturnParam(BapiRetTab[0]));
                return null;
            }

            // One TestingListViewItem per row; an empty table gives an empty list.
            foreach (ZMCT_S_TESTING_CONT_DATA d in tab_cont_data)
                beschauliste.Add(new TestingListViewItem(d));

            return beschauliste;
        }

        /// <summary>
        /// Liefert Storage-Location zu Materialbuch.
        /// </summary>
        /// <param name="kunnr">Consignee</param>
        /// <param name="matnr">Material</param>
        /// <param name="sendingPlant">Sending-Plant</param>
        /// <param name="receivingPlant">Receiving-Plant</param>
        /// <returns>Liefert Storage-Location zu Materialbuch. </returns>
        public string GetCcStoreLoc(string kunnr, string matnr, string sendingPlant, string receivingPlant)
        {
            string stloc = string.Empty;
            BAPIRET2[] BapiRetTab = new BAPIRET2[0];
            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_CC_STORLOC");
                // The proxy takes receivingPlant before sendingPlant, the reverse of this method's
                // parameter order, so keep the mapping in mind when changing either signature.
                stloc = sapwas.Z_MCT_SOAP_GET_CC_STORLOC(kunnr, matnr, sessionId, receivingPlant, sendingPlant, ref BapiRetTab);
                log.Debug("End:   Z_MCT_SOAP_GET_CC_STORLOC");
            }
            catch (Exception ex)
            {
                if (ex is WasConnectionErrorException)
                {
                    // Connection error, do nothing
                }
                else
                {
                    // Exceptions from this call are logged at debug level, not error level as in
                    // the methods above.
                    log.Debug("Exception: Z_MCT_SOAP_GET_CC_STORLOC", ex);
                    Dialog.BabelDialog.Show(ex.Message);
                }
                // A failed call returns string.Empty, the same value as a successful call that
                // found no storage location.
                return string.Empty;
            }

            if (BapiRetTab.Length > 0)
            {
                // Any message is shown and also makes the result string.Empty, whatever the proxy
                // returned.
                Dialog.BabelDialog.Show(Util.StringUtil.FormatMessages(BapiRetTab));
                HandleBrokenSession(new ReturnParam(BapiRetTab[0]));
                return string.Empty;
            }

            return stloc;
        }

        /// <summary>
        /// Lädt Message-Typ und Message-Text zu nächstem zu ladenden Listeneintrag, welcher von der Plattform gesetzt wird.
        /// </summary>
        /// <returns>Liste mit Nachrichteninformationen.</returns>
        public List<ContainerMessage> GetContainerMessages()
        {
            BAPIRET2[] BapiRetTab = new BAPIRET2[0];
            ZMCT_MESSAGES[] messages = new ZMCT_MESSAGES[0];
            List<ContainerMessage> cMessages = new List<ContainerMessage>();

            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_CONTAINER_MSG");
                // Like GetCcStoreLoc, this method does not call InitSapWas before the proxy call.
                sapwas.Z_MCT_SOAP_GET_CONTAINER_MSG(SessionId,
                    ref messages,
                    ref BapiRetTab);
                log.Debug("End:   Z_MCT_SOAP_GET_CONTAINER_MSG");
            }
            catch (Exception ex)
            {
                if (ex is WasConnectionErrorException)
                {
                    // Connection error, do nothing
                }
                else
                {
                    log.Debug("Exception: Z_MCT_SOAP_GET_CONTAINER_MSG", ex);
                    Dialog.BabelDialog.Show(ex.Message);
                }
                // Call failures return null, while a successful call without messages returns an
                // empty list.
                return null;
            }

            if (BapiRetTab.Length > 0)
            {
                Dialog.BabelDialog.Show(Util.StringUtil.FormatMessages(BapiRetTab));
                HandleBrokenSession(new ReturnParam(BapiRetTab[0]));
                return null;
            }

            // Only number, text and type are copied from each row; ContainerId keeps the value
            // ContainerMessage's constructor gives it.
            foreach (ZMCT_MESSAGES message in messages)
            {
                ContainerMessage containerMessage = new ContainerMessage();
                containerMessage.MessageNumber = message.MSGNO;
                containerMessage.MessageText = message.MSGTEXT;
                containerMessage.MessageType = message.MSGTYPE;
                cMessages.Add(containerMessage);
            }

            return cMessages;
        }

        /// <summary>
        /// Setzt oder löscht eine Nachricht an einem Behälter.
        /// </summary>
        /// <param name="message">Die Nachricht mit dem Behälter.</param>
        /// <param name="delete">True, wenn die Nachricht gelöscht wird.</param>
        /// <returns>True, wenn erfolgreich.</returns>
        public bool SetContainerMessage(ContainerMessage message, bool delete)
        {
            BAPIRET2[] BapiRetTab = new BAPIRET2[0];
            // The request is a one-row table built from the message, including its ContainerId, so
            // one call sets or deletes exactly one message.
            ZMCT_S_CONT_MSG_SOAP[] messages = new ZMCT_S_CONT_MSG_SOAP[1];
            messages[0] = new ZMCT_S_CONT_MSG_SOAP();
            messages[0].CONTAINERID = message.ContainerId;
            messages[0].MSGNO = message.MessageNumber;
            messages[0].MSGTEXT = message.MessageText;
            messages[0].MSGTYPE = message.MessageType;
            InitSapWas();

            try
            {
                log.DebugFormat("Start: Z_MCT_SOAP_SET_CONTAINER_MSG (ContainerID {0})", message.ContainerId);
                // The delete flag is sent as "X" for true and as an empty string for false.
                sapwas.Z_MCT_SOAP_SET_CONTAINER_MSG(delete ? "X" : string.Empty, SessionId,
                    ref messages,
                    ref BapiRetTab);
                log.Debug("End:   Z_MCT_SOAP_SET_CONTAINER_MSG");
            }
            catch (Exception ex)
            {
                // The same rule as in the other methods, written as a single negated check: only
                // exceptions that are not connection errors are logged and shown.
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_SET_CONTAINER_MSG", ex);
                    Dialog.BabelDialog.Show(ex.Message);
                }
                return false;
            }

            // Any returned message counts as failure. The method returns true only when the call
            // completes and the BAPIRET2 table comes back empty.
            if (BapiRetTab.Length > 0)
            {
                Dialog.BabelDialog.Show(Util.StringUtil.FormatMessages(BapiRetTab));
                HandleBrokenSession(new ReturnParam(BapiRetTab[0]));
                return false;
            }

            return true;
        }


        /// <summary>
        /// Lädt den Batchnamen.
        /// </summary>
        /// <returns>Der Batchname oder String.empty wenn keiner geholt werden konnte.</returns>
        public string GetAutoBatch()
        {
            BAPIRET2[] BapiRetTab = new BAPIRET2[0];
            string batch = string.Empty;

            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_AUTO_BATCH");
                // The product number is sent only when fillBatch.IsProductSpecified is true. The
                // gas code is sent only when FILLING_USE_PRODUCT_GROUPS is active and a product
                // group is set; for example, with the parameter active but no group, an empty
                // string is sent. The plant comes from the filling station, not from the user.
                batch = sapwas.Z_MCT_SOAP_GET_AUTO_BATCH(
                    fillBatch.BookingDate,
                    fillBatch.FillingStation.FillStation,
                    fillBatch.IsProductSpecified ? fillBatch.Product.ProductNumber : String.Empty,
                    User.ParameterActive("FILLING_USE_PRODUCT_GROUPS") && fillBatch.ProductGroup != null? fillBatch.ProductGroup.GasCode : String.Empty,
                    sessionId,
                    fillBatch.FillingStation.Plant,
                    ref BapiRetTab);
                log.Debug("End:   Z_MCT_SOAP_GET_AUTO_BATCH");
            }
            catch (Exception ex)
            {
                if (ex is WasConnectionErrorException)
                {
                    // Connection error, do nothing
                }
                else
                {
                    log.Debug("Exception: Z_MCT_SOAP_GET_AUTO_BATCH", ex);
                    Dialog.BabelDialog.Show(ex.Message);
                }

                // The assignment from the proxy did not complete, so batch is still string.Empty
                // here, which matches the documented empty result.
                return batch;
            }

            if (BapiRetTab.Length > 0)
            {
                // Any message discards the batch name the proxy returned, and string.Empty is
                // returned.
                Dialog.BabelDialog.Show(Util.StringUtil.FormatMessages(BapiRetTab));
                HandleBrokenSession(new ReturnParam(BapiRetTab[0]));
                return string.Empty;
            }

            return batch;
        }

        /// <summary>
        /// Lädt die Einheiten des angefragten Materials.
        /// </summary>
        /// <param name="productNumber">Die Materialnummer.</param>
        /// <returns>Eine Liste die für jeden Eintrag eine ProductUnit enthält.</returns>
        public List<ProductUnit> GetProductUnits(string productNumber)
        {
            List<ProductUnit> productUnits = new List<ProductUnit>();
            BAPIRET2[] BapiRetTab = new BAPIRET2[0];
            ZMCT_S_UNIT[] units = new ZMCT_S_UNIT[0];
            
            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_PRODUCT_UNITS");
                // The BAPIRET2 table comes before the unit table in this call's argument order.
                sapwas.Z_MCT_SOAP_GET_PRODUCT_UNITS(
                    productNumber,
                    sessionId,
                    ref BapiRetTab,
                    ref units);
                log.Debug("End:   Z_MCT_SOAP_GET_PRODUCT_UNITS");
            }
            catch (Exception ex)
            {
                if (ex is WasConnectionErrorException)
                {
                    // Connection error, do nothing
                }
                else
                {
                    log.Debug("Exception: Z_MCT_SOAP_GET_PRODUCT_UNITS", ex);
                    Dialog.BabelDialog.Show(ex.Message);
                }
                // Call failures and returned messages both give null, while a successful call with
                // no units gives an empty list.
                return null;
            }

            if (BapiRetTab.Length > 0)
            {
                Dialog.BabelDialog.Show(Util.StringUtil.FormatMessages(BapiRetTab));
                HandleBrokenSession(new ReturnParam(BapiRetTab[0]));
                return null;
            }

            // One ProductUnit per returned row, in service order.
            foreach (ZMCT_S_UNIT unit in units)
            {
                ProductUnit productUnit = new ProductUnit(unit);
                productUnits.Add(productUnit);
            }

            return productUnits;
        }
        #endregion
    }
}
