/*
 * Finds the process order for a filling and stores it in filling.ProcessOrder, which stays null
 * whenever no order is chosen or accepted. With no orders found, one of two messages is shown,
 * picked by the best-before date. Always-batched products need a best-before date. A single order
 * is taken if its inspection plan matches. With several, the order matching the filling's process
 * order number is used, or else the user picks one from a list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Process;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Workflow.Operation
{
    public class ReadProcessOrderOperation
    {
        private BabelSession session = BabelSession.Instance;
        private BabelResourceManager manager = BabelResourceManager.Instance;

        public void Operate(Filling filling, string inspectionPlan)
        {
            // Resetting first means a run that ends early, for example with no orders or no
            // best-before date, leaves ProcessOrder null.
            filling.ProcessOrder = null;
            List<ProcessOrder> processOrders = session.GetProcessOrders(filling);
            if (processOrders.Count == 0)
            {
                // string.Empty.Equals(null) is false, so a null best-before date gets the
                // calibration message, not the read error.
                if (string.Empty.Equals(filling.BestBeforeDate))
                {
                    BabelDialog.Show(manager.GetString("FILLING_ERROR_READ_PROCESSORDER"));
                }
                else
                {
                    BabelDialog.Show(manager.GetString("FILLING_ERROR_NO_CALIBRATION"));
                }
            }
            else
            {
                if (filling.Product.IsAlwaysBatched)
                {
                    if (filling.BestBeforeDate == null || filling.BestBeforeDate.Equals(string.Empty))
                    {
                        BabelDialog.Show(string.Format(manager.GetString("FILLING_ERROR_BEST_BEFORE_DATE"),filling.Product.ProductNumber));
                        return;
                    }
                }
                if (processOrders.Count > 1)
                {
                    if (filling.ProcessOrderNumber.Equals(string.Empty))
                    {
                        HandleMultipleProcessOrders(processOrders, filling, inspectionPlan);
                    }
                    else
                    {
                        // found is set even when the inspection plan check fails, so a matching
                        // number with the wrong plan does not bring up the choice dialog.
                        bool found = false;
                        foreach (ProcessOrder processOrder in processOrders)
                        {
                            if (processOrder.ProcessOrderNumber.Equals(filling.ProcessOrderNumber))
                            {
                                if (CheckInspectionPlan(processOrder, inspectionPlan))
                                {
                                    filling.ProcessOrder = processOrder;
                                }
                                found = true;
                                break;
                            }
                        }
                        if (!found && filling.ProcessOrder == null)
                        {
                            HandleMultipleProcessOrders(processOrders, filling, inspectionPlan);
                        }
                    }
                }
                else
                {
                    if (CheckInspectionPlan(processOrders[0], inspectionPlan))
                    {
                        filling.ProcessOrder = processOrders[0];
                    }
                }
            }
        }

        public void HandleMultipleProcessOrders(List<ProcessOrder> processOrders, Filling filling, string inspectionPlan)
        {
            List<string> choiceList = new List<string>();
            foreach (ProcessOrder processOrder in processOrders)
            {
                choiceList.Add(processOrder.ProcessOrderNumber);
            }
            // Sorting then reversing gives descending order, with the highest number as the
            // default. Example: "099", "101", "100" become "101", "100", "099".
            choiceList.Sort();
            choiceList.Reverse();
            string chosenKey = MultipleChoiceDialog.Show(string.Empty,
                manager.GetString("FILLING_NOT_UNIQUE_PROCESSORDER"), choiceList, choiceList[0]);

            // A null choice leaves ProcessOrder null.
            if (Equals(null, chosenKey))
            {
                return;
            }
            foreach (ProcessOrder processOrder in processOrders)
            {
                if (processOrder.ProcessOrderNumber.Equals(chosenKey))
                {
                    // Both branches break, so the first order with the chosen number decides,
                    // whether or not its plan matches.
                    if (CheckInspectionPlan(processOrder, inspectionPlan))
                    {
                        filling.ProcessOrder = processOrder;
                        break;
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        public bool CheckInspectionPlan(ProcessOrder processOrder, string inspectionPlan)
        {
            // A null inspection plan accepts any order. A mismatch shows the order number, its
            // plan and the expected plan, and returns false.
            if ((null != inspectionPlan) && ! processOrder.InspectionPlan.Equals(inspectionPlan))
            {
                BabelDialog.Show(String.Format(manager.GetString("ERROR_WRONG_INSPECTION_PLAN"),
                    processOrder.ProcessOrderNumber, processOrder.InspectionPlan, inspectionPlan));
                return false;
            }
            return true;
        }
    }
}
