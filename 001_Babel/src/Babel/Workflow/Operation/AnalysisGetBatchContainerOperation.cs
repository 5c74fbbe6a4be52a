/*
 * Starts or extends an analysis for the scanned container's batch. Operate rejects empty,
 * non-analysable or non-batchable containers, then asks the session for every container of the
 * batch along with filling station, date, user, material number and control-analysis flag. The
 * first scan stores all of this in a new session.Analysing; later scans only check that product
 * and batch match the open analysis. Rejections end with ActionAbortedException, most after
 * showing a dialog.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Process;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Session;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Action;
using Vallalor.Utils.Logger;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation {
    class AnalysisGetBatchContainerOperation {

        private BabelSession session = Vallalor.Babel.Session.BabelSession.Instance;
        private BabelResourceManager manager = BabelResourceManager.Instance;

        internal void Operate() {
            if (session.ScannedContainer.IsEmpty) {
                BabelDialog.Show(manager.GetString("ANALYSIS_CONTAINER_NOT_FULL"));
                throw new ActionAbortedException();
            }
            // Ice bins are judged by their content's product, other containers by their full
            // product.
            Product prd = session.ScannedContainer is IceBin ? (session.ScannedContainer as IceBin).Content.Product : session.ScannedContainer.FullProduct;
            if (prd.Analysis == Analysis.NoAnalysis) {
                BabelDialog.Show(manager.GetString("ANALYSIS_CONTAINER_NOT_ANALIZABLE"));
                throw new ActionAbortedException();
            }
            IBatchable batchable = session.ScannedContainer as IBatchable;
            if (batchable == null) {
                BabelDialog.Show(manager.GetString("ANALYSIS_CONTAINER_NOT_ANALIZABLE"));
                throw new ActionAbortedException();
            }
            string fillingStation = string.Empty;
            string date = string.Empty;
            string user = string.Empty;
            string matNr = string.Empty;
            bool isControlAnalysis = false;
            string parentBarcode = string.Empty;
            // The ref arguments return the batch details; a null list aborts without a dialog of
            // its own.
            List<IBatchable> allContainers = session.GetBatchContainer(batchable, ref fillingStation, ref date, ref user, ref matNr, ref isControlAnalysis);            
            if (allContainers == null) {
                throw new ActionAbortedException();
            }
            Product analysisProduct = null;
            // The analysis product comes from the material number returned by the batch query, not
            // from the scanned container.
            analysisProduct = session.GetProduct(matNr);
            if (analysisProduct == null) {
                BabelDialog.Show(manager.GetString("ANALYSIS_CONTAINER_NOT_ANALIZABLE"));
                throw new ActionAbortedException();
            }
            // The new Analysing is stored in the session before the checks below, so each failing
            // check sets it back to null to leave no partial analysis behind.
            if (session.Analysing == null) {
                session.Analysing = new Analysing(analysisProduct);
                session.Analysing.Container = allContainers;
                session.Analysing.ScannedContainer = session.ScannedContainer;
                session.Analysing.BatchNumber = batchable.BatchNumber;
                session.Analysing.FillingStation = fillingStation;
                session.Analysing.Date = date;
                session.Analysing.User = user;
                session.Analysing.IsControlAnalysis = isControlAnalysis;
				if (session.User.ParameterActive("ANALYSIS_ENTER_VALUES")) {
					// Characteristics are loaded only with ANALYSIS_ENTER_VALUES; the call also
					// returns the parent barcode.
					session.Analysing.AnalysisCharacteristics = session.GetAnalysisValues(matNr, batchable.BatchNumber, ref parentBarcode, true);
					if (session.Analysing.AnalysisCharacteristics == null) {
						session.Analysing = null;
						throw new ActionAbortedException();
					}
					// A control analysis on a product not analysed individually must be started
					// from the container whose barcode equals the parent barcode; any other
					// container is rejected.
					if (session.Analysing.IsControlAnalysis && !session.Analysing.Product.Analysis.Equals(Analysis.IndividualAnalyses) && !parentBarcode.Equals(batchable.Barcode)) {
						BabelDialog.Show(string.Format(manager.GetString("ERROR_ANALYSIS_WRONG_CONTAINER"), parentBarcode));
						session.Analysing = null;
						throw new ActionAbortedException(); 
					}
				}
            } else {
                // Later scans leave session.Analysing unchanged and abort only when product or
                // batch number differ from the open analysis.
                if (!prd.Equals(session.Analysing.Product)) {
                    BabelDialog.Show(string.Format(manager.GetString("ANALYSIS_INDIVIDUAL_PRODUCT_MISMATCH"), prd.ProductNumber, session.Analysing.Product.ProductNumber));
                    throw new ActionAbortedException();
                }
                if (!batchable.BatchNumber.Equals(session.Analysing.BatchNumber)) {
                    BabelDialog.Show(string.Format(manager.GetString("ANALYSIS_INDIVIDUAL_BATCH_MISMATCH"), batchable.BatchNumber, session.Analysing.BatchNumber));
                    throw new ActionAbortedException();
                }
            }
        }
    }
}
