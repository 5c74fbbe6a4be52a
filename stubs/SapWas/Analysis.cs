// Stand-in for the SAP function modules of the analysis of filled batches: the containers of a
// batch, the quality characteristics of a product, the untracked (mass product) fillings, and the
// result of an analysis with its goods movement.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Vallalor.Babel.SapWas.StandIn
{
    /// <summary>
    /// The analysis: a container's batch is CYLINDER.BATCHNUMBER (ICEBIN.BATCHNUMBER for an ice bin,
    /// whose analysed product is its CONTENTMATNR); a batch waits for its analysis while its full
    /// containers stand in quality stock (STOCKTYPE 2). Tables INSPCHAR (the characteristics of a
    /// product: MATNR and the fields of ZMCT_S_INSPCHAR_VALUE), FILLUNTRACK (the untracked fillings,
    /// ZMCT_FILLUNTRACK; analysed when ANALYSISDATE is set), ANALYSIS (the posted results) and
    /// ANALYSIS_VALUE (the values measured in them). Filling station, date and user of a batch come
    /// from its filling movement (a MOVEMENT row of the batch with a FILLSTATION).
    /// </summary>
    public partial class Handlers
    {
        #region CONSTANTS
        // the stand-in's own numbers of the analysis
        private const string batchNotInQuality = "030";
        private const string noInspectionLot = "031";
        // the analysis types of a product (PRODUCT.ANALYSISTYPE)
        private const string analysisIndividual = "03";
        // the analysis results of COMPLETE_ANALYSIS
        private const string resultScrapGas = "03";
        private const string stockTypeQuality = "2";
        private const string statusFull = "02";
        private const string statusEmpty = "01";
        #endregion

        #region ANALYSIS
        /// <summary>
        /// The containers of the batch of the container PI_CONTAINERID that wait for their analysis
        /// (full, in quality stock, of its product); only the container itself for a product of
        /// individual analysis. PE_MATNR the analysed product; PE_FILLSTATION, PE_DATE and PE_USER
        /// of the batch's filling. Returns "X" for a control analysis, which the stand-in knows not.
        /// </summary>
        public void Z_MCT_SOAP_GET_BATCH_CONTAINER(RfcCall call)
        {
            Dictionary<string, string> container = Container(string.Empty, call.Str("PI_CONTAINERID"));
            if (container == null)
            {
                call.Error(messageClass, containerIdNotFound, "Container {0} not found", call.Str("PI_CONTAINERID"));
                return;
            }
            string batch = Batch(container);
            string product = AnalysedProduct(container);
            if (batch.Equals(string.Empty) || !IsWaitingForAnalysis(container))
            {
                call.Error(messageClass, batchNotInQuality, "Container {0} holds no batch in quality inspection", SeedData.Value(container, "BARCODE"));
                return;
            }

            Dictionary<string, string> productRow = Find("PRODUCT", "PRODUCTNUMBER", product);
            List<Dictionary<string, string>> containers = productRow != null && SeedData.Value(productRow, "ANALYSISTYPE").Equals(analysisIndividual)
                ? new List<Dictionary<string, string>>(new Dictionary<string, string>[] { container })
                : BatchContainers(batch, product);
            List<ZMCT_S_CONT_IDENTIFICATION> idents = new List<ZMCT_S_CONT_IDENTIFICATION>();
            foreach (Dictionary<string, string> member in containers)
            {
                ZMCT_S_CONT_IDENTIFICATION ident = new ZMCT_S_CONT_IDENTIFICATION();
                ident.CONTAINERID = SeedData.Value(member, "CONTAINERID");
                ident.BARCODE = SeedData.Value(member, "BARCODE");
                idents.Add(ident);
            }
            call.SetTable("PT_CONTAINER", idents);

            Dictionary<string, string> filling = null;
            foreach (Dictionary<string, string> movement in Rows("MOVEMENT", "BATCHNUMBER", batch))
            {
                if (!SeedData.Value(movement, "FILLSTATION").Equals(string.Empty))
                    filling = movement;
            }
            call.Set("PE_MATNR", product);
            call.Set("PE_FILLSTATION", filling == null ? string.Empty : SeedData.Value(filling, "FILLSTATION"));
            call.Set("PE_DATE", filling == null ? string.Empty : SeedData.Value(filling, "MOVEMENTDATE"));
            call.Set("PE_USER", filling == null ? string.Empty : SeedData.Value(filling, "MOVEMENTUSER"));
            call.Return = string.Empty;
        }

        /// <summary>
        /// The quality characteristics of the product PI_MATNR with their limits, each with the value
        /// last measured for the batch PI_BATCHNUMBER. Returns "X" (and PE_INFO) when nothing of the
        /// batch waits for its analysis any more.
        /// </summary>
        public void Z_MCT_SOAP_GET_ANALYSIS_VALUES(RfcCall call)
        {
            string batch = call.Str("PI_BATCHNUMBER");
            string product = call.Str("PI_MATNR");
            List<Dictionary<string, string>> characteristics = Rows("INSPCHAR", "MATNR", product);
            if (characteristics.Count == 0)
            {
                call.Error(messageClass, noInspectionLot, "No inspection lot for batch {0} of material {1}", batch, product);
                return;
            }

            List<ZMCT_S_INSPCHAR_VALUE> values = new List<ZMCT_S_INSPCHAR_VALUE>();
            foreach (Dictionary<string, string> characteristic in characteristics)
            {
                ZMCT_S_INSPCHAR_VALUE value = RfcCodec.Make<ZMCT_S_INSPCHAR_VALUE>(characteristic);
                foreach (Dictionary<string, string> measured in Rows("ANALYSIS_VALUE", "BATCHNUMBER", batch))
                {
                    if (SeedData.Value(measured, "MATNR").Equals(product) && SeedData.Value(measured, "INSPOPER").Equals(value.INSPOPER)
                        && SeedData.Value(measured, "MSTR_CHAR").Equals(value.MSTR_CHAR))
                        value.MEAN_VALUE = SeedData.Value(measured, "MEAN_VALUE");
                }
                values.Add(value);
            }
            call.SetTable("PT_INSPCHAR_VALUE", values);

            bool waiting = BatchContainers(batch, product).Count > 0 || Untracked(product, batch).Count > 0;
            call.Set("PE_INFO", waiting ? string.Empty : string.Format("Batch {0} of material {1} has been analysed", batch, product));
            call.Set("PE_PARENT_BARCODE", string.Empty);
            call.Return = waiting ? string.Empty : "X";
        }

        /// <summary>
        /// The untracked fillings of the product PI_MATNR that wait for their analysis.
        /// </summary>
        public void Z_MCT_SOAP_GET_BATCH_UNTRACKED(RfcCall call)
        {
            call.SetTable("PT_FILLUNTRACK", Make<ZMCT_FILLUNTRACK>(Untracked(call.Str("PI_MATNR"), null)));
        }

        /// <summary>
        /// Posts the result PI_ANALYSIS_RESULT of the analysis of batch PI_BATCHNUMBER of product
        /// PI_MATNR: the goods movement of its items as every job posts it (COMPLETE_SORTING: 321 out
        /// of quality stock, 309 to the downgrade product, 101 the gas scrapped, 553 gas and container
        /// scrapped); with the gas scrapped (03) the containers become empty. The untracked fillings
        /// of the items are analysed. Records the result, the analysis value, the dew point and the
        /// measured values of PT_INSPCHAR_VALUE.
        /// </summary>
        public void Z_MCT_SOAP_COMPLETE_ANALYSIS(RfcCall call)
        {
            Z_MCT_SOAP_COMPLETE_SORTING(call);
            if (((BAPIRET2[])call.Values[RfcCall.ReturnTable]).Length > 0)
                return;

            string result = call.Str("PI_ANALYSIS_RESULT");
            string batch = call.Str("PI_BATCHNUMBER");
            string product = call.Str("PI_MATNR");
            string number = Next("ANALYSIS").ToString("0000000000");
            DateTime now = DateTime.Now;
            string date = now.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
            string time = now.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
            string user = SeedData.Value(call.User, "USERID");

            int containers = 0;
            foreach (ZMCT_S_GM_ITEM_CONTAINER itemContainer in (ZMCT_S_GM_ITEM_CONTAINER[])call.Values["PT_ITEM_CONTAINER"])
            {
                Dictionary<string, string> container = Container(itemContainer.BARCODE, string.Empty);
                containers++;
                if (!result.Equals(resultScrapGas))
                    continue;
                container["STATUS"] = statusEmpty;
                Dictionary<string, string> data = ContainerData(container);
                if (data != null)
                    data["BATCHNUMBER"] = string.Empty;
            }
            int fillings = 0;
            foreach (ZMCT_S_GM_ITEM_SOAP item in (ZMCT_S_GM_ITEM_SOAP[])call.Values["PT_ITEM"])
            {
                foreach (Dictionary<string, string> filling in Untracked(item.MATNR, item.BATCH))
                {
                    filling["ANALYSISDATE"] = date;
                    filling["ANALYSISTIME"] = time;
                    filling["ANALYSISUSER"] = user;
                    fillings++;
                }
            }

            Dictionary<string, string> analysis = new Dictionary<string, string>();
            analysis["ANALYSENUMBER"] = number;
            analysis["BATCHNUMBER"] = batch;
            analysis["MATNR"] = product;
            analysis["RESULT"] = result;
            analysis["BWART"] = call.Str("PI_BWART");
            analysis["ANALYSIS_VALUE"] = call.Str("PI_ANALYSIS_VALUE");
            analysis["DEW_POINT"] = call.Str("PI_DEW_POINT");
            analysis["USERID"] = user;
            analysis["DATE"] = date;
            seed.Rows("ANALYSIS").Add(analysis);
            List<string> measured = new List<string>();
            foreach (ZMCT_S_INSPCHAR_VALUE value in (ZMCT_S_INSPCHAR_VALUE[])call.Values["PT_INSPCHAR_VALUE"])
            {
                Dictionary<string, string> row = RfcCodec.Row(value);
                row["ANALYSENUMBER"] = number;
                row["BATCHNUMBER"] = batch;
                row["MATNR"] = product;
                seed.Rows("ANALYSIS_VALUE").Add(row);
                measured.Add(value.CHAR_DESCR + " " + value.MEAN_VALUE + " " + value.MEAS_UNIT);
            }
            if (!call.Str("PI_ANALYSIS_VALUE").Equals(string.Empty))
                measured.Add(string.Format("analysis value {0}, dew point {1}", call.Str("PI_ANALYSIS_VALUE"), call.Str("PI_DEW_POINT")));
            log.InfoFormat("analysis {0} of batch {1}, material {2}: result {3} (movement type {4}), {5} containers{6}, {7} untracked fillings{8}",
                number, batch, product, result, call.Str("PI_BWART"), containers, result.Equals(resultScrapGas) ? " emptied" : string.Empty, fillings,
                measured.Count == 0 ? string.Empty : "; values: " + string.Join(", ", measured.ToArray()));
        }
        #endregion

        #region ANALYSIS HELPERS
        /// <summary>
        /// The batch of the container (its CYLINDER, BUNDLE or ICEBIN row); empty if it has none.
        /// </summary>
        private string Batch(Dictionary<string, string> container)
        {
            Dictionary<string, string> data = ContainerData(container);
            return data == null ? string.Empty : SeedData.Value(data, "BATCHNUMBER");
        }

        /// <summary>
        /// The product a container's analysis is about: the content of an ice bin, else its full product.
        /// </summary>
        private string AnalysedProduct(Dictionary<string, string> container)
        {
            Dictionary<string, string> data = ContainerData(container);
            return SeedData.Value(container, "CONTAINERTYPE").Equals("04") && data != null
                ? SeedData.Value(data, "CONTENTMATNR") : SeedData.Value(container, "MATNR_FULL");
        }

        /// <summary>
        /// A full container in quality stock, not flagged for deletion.
        /// </summary>
        private static bool IsWaitingForAnalysis(Dictionary<string, string> container)
        {
            return SeedData.Value(container, "STATUS").Equals(statusFull) && SeedData.Value(container, "STOCKTYPE").Equals(stockTypeQuality)
                && SeedData.Value(container, "DELETIONFLAG").Equals(string.Empty);
        }

        /// <summary>
        /// The containers of the batch and product that wait for their analysis.
        /// </summary>
        private List<Dictionary<string, string>> BatchContainers(string batch, string product)
        {
            return seed.Rows("CONTAINER").FindAll(container => IsWaitingForAnalysis(container)
                && Batch(container).Equals(batch) && AnalysedProduct(container).Equals(product));
        }

        /// <summary>
        /// The untracked fillings of the product (of the batch, if given) that wait for their analysis.
        /// </summary>
        private List<Dictionary<string, string>> Untracked(string product, string batch)
        {
            return Rows("FILLUNTRACK", "MATNR", product).FindAll(filling => SeedData.Value(filling, "ANALYSISDATE").Equals(string.Empty)
                && (batch == null || SeedData.Value(filling, "BATCHNUMBER").Equals(batch)));
        }
        #endregion
    }
}
