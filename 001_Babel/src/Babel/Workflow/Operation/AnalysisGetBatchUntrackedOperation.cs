/*
 * Starts an analysis for the untracked container the session last scanned. It resolves the full
 * product, fetches that product's untracked filling records, puts a new Analysing into the session
 * and fills its UntrackedInfo with the record or records chosen. Aborts throw
 * ActionAbortedException, and the abort paths taken after the Analysing is created reset it to
 * null first. On success, the batch, filling station, date and user are copied from the first
 * chosen record.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Process;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Workflow.Operation
{
    public class AnalysisGetBatchUntrackedOperation
    {
        private BabelSession session = BabelSession.Instance;
        private BabelResourceManager manager = BabelResourceManager.Instance;

        internal void Operate()
        {
            List<UntrackedFillingInfo> retUntrackedFInfoColl;
            // An empty product is mapped to its full counterpart through the ProductMapper,
            // because the analysis setting is read from the full product; GetProduct can return
            // null, which is handled next.
            Product retProduct = session.ScannedUntracked.Product.IsFull ? session.ScannedUntracked.Product : 
                session.GetProduct(session.ProductMapper.GetFull(session.ScannedUntracked.Product.ProductNumber));

            // An unresolved product, or one whose Analysis is NoAnalysis or IndividualAnalyses, is
            // refused with a dialog before anything is fetched.
            if (retProduct == null || retProduct.Analysis.Equals(Analysis.NoAnalysis) ||
                retProduct.Analysis.Equals(Analysis.IndividualAnalyses))
            {
                BabelDialog.Show(manager.GetString("ANALYSIS_PRODUCT_NOT_ANALIZABLE"));
                throw new ActionAbortedException();
            }

            try
            {
                retUntrackedFInfoColl = session.GetBatchUntracked(retProduct.ProductNumber);
            }
            catch (ActionAbortedException)
            {
                throw;
            }

            // A null list aborts without a dialog, before any Analysing has been created.
            if(retUntrackedFInfoColl == null)
            {
                throw new ActionAbortedException();
            }

            session.Analysing = new Analysing(retProduct);

            if (retUntrackedFInfoColl.Count == 0)
            {
                BabelDialog.Show(String.Format(manager.GetString("ANALYSIS_NOTHING_TO_ANALYSE_4_PRODUCT"), 
                    retProduct.ProductNumber));
                session.Analysing = null;
                throw new ActionAbortedException();
            }

            // A single record is taken without asking the user.
            if (retUntrackedFInfoColl.Count == 1)
            {
                session.Analysing.UntrackedInfo.Add(retUntrackedFInfoColl[0]);
            }
            else
            {
                List<String> batchColl = new List<string>();

                if (retProduct.Analysis.Equals(Analysis.FillingStationBatchAnalysis))
                {
                    // For filling-station batch analysis each record is offered on its own,
                    // labelled as station, batch, date and time joined by ", ". The same label is
                    // the Hashtable key that maps the user's choice back to its record.
                    Hashtable fillingStationColl = new Hashtable();
                    foreach (UntrackedFillingInfo untrackedFInfo in retUntrackedFInfoColl)
                    {
                        string textData = untrackedFInfo.FillStation + ", " + untrackedFInfo.Batchnumber + ", " +
                            untrackedFInfo.FillDate + ", " + untrackedFInfo.FillTime;
                        fillingStationColl.Add(textData, untrackedFInfo);
                        batchColl.Add(textData);
                    }

                    string choice = MultipleChoiceDialog.Show(String.Empty, manager.GetString("DIALOG_ANALYSIS_SELECT_BABEL_BATCH"),
                        batchColl, batchColl[0]);
                    // A null result from the dialog clears the analysis and aborts.
                    if (choice == null)
                    {
                        session.Analysing = null;
                        throw new ActionAbortedException();
                    }

                    session.Analysing.UntrackedInfo.Add(fillingStationColl[choice] as UntrackedFillingInfo);
                }
                else
                {
                    // Otherwise records are grouped by batch number, with distinct batches
                    // collected in first-seen order. If three records all share one batch, all
                    // three are added without a prompt; if there are two or more batches, the user
                    // picks one and every record with that batch is added.
                    foreach (UntrackedFillingInfo untrackedFInfo in retUntrackedFInfoColl)
                    {
                        if (!batchColl.Contains(untrackedFInfo.Batchnumber))
                        {
                            batchColl.Add(untrackedFInfo.Batchnumber);
                        }
                    }

                    if (batchColl.Count == 1)
                    {
                        foreach (UntrackedFillingInfo untrackedFInfo in retUntrackedFInfoColl)
                        {
                            session.Analysing.UntrackedInfo.Add(untrackedFInfo as UntrackedFillingInfo);
                        }
                    }
                    else
                    {
                        string choice = MultipleChoiceDialog.Show(String.Empty, manager.GetString("DIALOG_ANALYSIS_SELECT_R3_BATCH"),
                            batchColl, batchColl[0]);
                        if (choice == null)
                        {
                            session.Analysing = null;
                            throw new ActionAbortedException();
                        }
                        foreach (UntrackedFillingInfo untrackedFInfo in retUntrackedFInfoColl)
                        {
                            if (untrackedFInfo.Batchnumber.Equals(choice))
                            {
                                session.Analysing.UntrackedInfo.Add(untrackedFInfo as UntrackedFillingInfo);
                            }
                        }
                    }
                }
            }

            // The header fields come from the first chosen record, even when several records of
            // one batch were added.
            session.Analysing.BatchNumber = session.Analysing.UntrackedInfo[0].Batchnumber;
            session.Analysing.FillingStation = session.Analysing.UntrackedInfo[0].FillStation;
            session.Analysing.Date = session.Analysing.UntrackedInfo[0].FillDate;
            session.Analysing.User = session.Analysing.UntrackedInfo[0].FillUser;
        }
    }
}
