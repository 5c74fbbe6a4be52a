// Stand-in for the SAP function modules of testing and calibration: the containers due for their
// periodic test, the test's result, and the calibration of a container's batch.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Vallalor.Babel.SapWas.StandIn
{
    /// <summary>
    /// Testing of cylinders, bundles and ice bins (GET_TESTING_CONT, COMPLETE_TESTING) and
    /// calibration (COMPLETE_CALIBR), on the tables of the container core.
    /// </summary>
    public partial class Handlers
    {
        #region CONSTANTS
        // the actions of TestSelectActionView: test passed, test date assigned, scrapped
        private const string testPassed = "P";
        private const string testScrapped = "S";
        // movement types of the container's log, as the app's ContainerMovement names them
        private const string movementScrap = "05";
        private const string movementTest = "22";
        private const string movementCalibration = "23";
        // the stand-in's own numbers of testing and calibration
        private const string containerNotTestable = "201";
        private const string wrongTestDate = "202";
        private const string noBatchForCalibration = "203";
        #endregion

        #region TESTING
        /// <summary>
        /// The containers of the session user's plant (PLANT) whose test is due: a cylinder, bundle or ice bin,
        /// not scrapped, whose NEXTIMPDATE (dd.MM.yyyy) is today or earlier.
        /// </summary>
        public void Z_MCT_SOAP_GET_TESTING_CONT(RfcCall call)
        {
            List<ZMCT_S_TESTING_CONT_DATA> due = new List<ZMCT_S_TESTING_CONT_DATA>();
            foreach (Dictionary<string, string> container in Rows("CONTAINER", "PLANT", SeedData.Value(call.User, "PLANT")))
            {
                Dictionary<string, string> data = ContainerData(container);
                DateTime testDate;
                if (data == null || SeedData.Value(container, "DELETIONFLAG").Equals("X")
                    || !DateTime.TryParseExact(SeedData.Value(data, "NEXTIMPDATE"), "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out testDate)
                    || testDate > DateTime.Today)
                    continue;
                ZMCT_S_TESTING_CONT_DATA item = RfcCodec.Make<ZMCT_S_TESTING_CONT_DATA>(container);
                item.MANUFACTURERID = SeedData.Value(data, "MANUFACTURERID");
                item.MANUFCYLNUMBER = SeedData.Value(data, "MANUFCYLNUMBER");
                due.Add(item);
            }
            call.SetTable("PT_TESTING_CONT_DATA", due);
        }

        /// <summary>
        /// The result of a container's test: PI_TESTACTION "P" (passed) sets the next test date
        /// PI_NEXTIMPDATE and today as the last one, "A" only assigns the next test date, "S"
        /// scraps the container. Each is logged as a movement of the container.
        /// </summary>
        public void Z_MCT_SOAP_COMPLETE_TESTING(RfcCall call)
        {
            string action = call.Str("PI_TESTACTION");
            Dictionary<string, string> container = Container(null, call.Str("PI_CONTAINERID"));
            Dictionary<string, string> data = container == null ? null : ContainerData(container);
            if (data == null || !data.ContainsKey("NEXTIMPDATE") && !action.Equals(testScrapped))
            {
                call.Error(messageClass, containerNotTestable, "Container {0} cannot be tested", call.Str("PI_CONTAINERID"));
                return;
            }

            if (action.Equals(testScrapped))
            {
                // as a scrapping movement (553) does
                container["STOCKTYPE"] = string.Empty;
                container["DELETIONFLAG"] = "X";
                LogMovement(call, container, movementScrap);
                log.InfoFormat("container {0} scrapped after its test", SeedData.Value(container, "BARCODE"));
                return;
            }
            DateTime nextDate;
            if (!DateTime.TryParseExact(call.Str("PI_NEXTIMPDATE"), "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out nextDate))
            {
                call.Error(messageClass, wrongTestDate, "Test date {0} is not a date", call.Str("PI_NEXTIMPDATE"));
                return;
            }
            if (action.Equals(testPassed))
            {
                data["PREVIMPDATE"] = SeedData.Value(data, "LASTIMPDATE");
                data["LASTIMPDATE"] = DateTime.Today.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
            }
            data["NEXTIMPDATE"] = call.Str("PI_NEXTIMPDATE");
            LogMovement(call, container, movementTest, "NEXTIMPDATE=" + call.Str("PI_NEXTIMPDATE"));
            log.InfoFormat("container {0} tested ({1}), next test date {2}", SeedData.Value(container, "BARCODE"), action, call.Str("PI_NEXTIMPDATE"));
        }
        #endregion

        #region CALIBRATION
        /// <summary>
        /// The calibration of the batch of each container of PT_CONTAINER (by barcode or id) with
        /// the serial number of the calibrated instrument, written as a calibration movement of the
        /// container (with its batch) into the log. A container without a batch cannot be calibrated.
        /// </summary>
        public void Z_MCT_SOAP_COMPLETE_CALIBR(RfcCall call)
        {
            foreach (ZMCT_S_CONT_IDENTIFICATION identification in (ZMCT_S_CONT_IDENTIFICATION[])call.Values["PT_CONTAINER"])
            {
                Dictionary<string, string> container = Container(identification.BARCODE, identification.CONTAINERID);
                Dictionary<string, string> data = container == null ? null : ContainerData(container);
                string batch = data == null ? string.Empty : SeedData.Value(data, "BATCHNUMBER");
                if (batch.Equals(string.Empty))
                {
                    call.Error(messageClass, noBatchForCalibration, "Container {0} has no batch to calibrate", identification.BARCODE);
                    continue;
                }
                LogMovement(call, container, movementCalibration, "BATCHNUMBER=" + batch, "SERIALNUMBER=" + call.Str("PI_SERIALNUMBER"));
                log.InfoFormat("batch {0} calibrated on container {1}, serial number {2}", batch, SeedData.Value(container, "BARCODE"), call.Str("PI_SERIALNUMBER"));
            }
        }
        #endregion
    }
}
