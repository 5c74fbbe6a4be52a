/*
 * Lets the user enter the filled and residual quantities for the session's current fill batch and
 * then completes the filling. Perform sets up the view's labels and connects the buttons and the
 * Enter key to FillClicked. InitData loads the product's units. FillClicked converts both entries
 * into the process order's unit and stores them on the filling. It then either routes
 * batch-managed fills to batch entry or runs the CompleteFilling workflow and clears
 * session.FillBatch. The fill and prepare-only buttons share one path and differ only in the
 * consumptionOnly flag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.View;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Session;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.BO;
using Vallalor.Babel.Process;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow;

namespace Vallalor.Babel.Action
{
	internal class FillIcebinEnterQuantityAction : AbstractAction
	{
		private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;
        private FillIcebinEnterQuantityView view;
        /// <summary>
        /// Units of the batch product, refreshed by InitData. ConvertQuantity looks up the target
        /// unit in this list, so InitData must have run before any conversion.
        /// </summary>
        private List<ProductUnit> units = new List<ProductUnit>();

        /// <summary>
        /// Navigates to next view.
        /// </summary>
        public override void Navigate(string nextView)
        {
            // Hides this view before calling the next one. FillClicked leaves through here every
            // time, including when it re-enters this same view after a failed completion.
            view.Hide();
            Navigator.Call(nextView);
        }

        /// <summary>
        /// Performs this action on the given view.
        /// </summary>
        public override void Perform(BabelView view)
        {
            this.view = view as FillIcebinEnterQuantityView;

            Navigator.ActionText = manager.GetString("ENTER_QUANTITY");
            this.view.ProductLabelText = manager.GetString("PRODUCT") + ":";
            this.view.QtyLabelText = manager.GetString("AMOUNT") + ":";
            this.view.ResidualQtyLabelText = manager.GetString("RESIDUALAMOUNT") + ":";

            this.view.AddButtonText = manager.GetString("CHARGECOMPLETE");
            this.view.PreparationButtonText = manager.GetString("PREPARATIONONLY");

            this.view.BatchVisible = false;
            
            // Perform can run many times on the same view instance, and the null check stops the
            // handlers from being attached again, which would run FillClicked twice per click.
            // Only the fill event is tested, so both handlers are expected to be attached
            // together.
            if (this.view.FillButtonClicked == null)
            {
                this.view.FillButtonClicked+= new FillIcebinEnterQuantityView.FillButtonClickedEventHandler(FillClicked);
                this.view.PrepareOnlyButtonClicked += new FillIcebinEnterQuantityView.PrepareOnlyButtonClickedEventHandler(PrepareOnlyClicked);
            }

            InitData();
            this.view.Show();

            // Enter uses the texts currently typed in the view and takes the same full-fill (not
            // consumption-only) path as the fill button.
            Navigator.EnterHandler = new Navigator.EnterActionHandler(EnterClicked);
        }
        
        /// <summary>
        /// Initialize filling data.
        /// </summary>
        protected void InitData(){
            view.Product = session.FillBatch.Product.GetProductDescription().Description;
            view.Quantity = String.Empty;
            view.ResidualQty = String.Empty;
            view.ClearUnits();

            // Each unit is offered in both unit pickers. The unit matching the process order unit
            // Amein is preselected for quantity and residual, so an unchanged selection needs no
            // conversion. If several units match, the last one stays selected.
            units = session.GetProductUnits(session.FillBatch.Product.ProductNumber);
            if (units != null)
            {
                foreach (ProductUnit unit in units)
                {
                    view.AddUnit(unit);
                    if (unit.Meinh.Equals(session.FillBatch.GetFilling().ProcessOrder.Amein))
                    {
                        view.SelectedQtyUnit = view.SelectedResidualQtyUnit = unit;
                    }
                }
            }
            view.SetInputFocus();
        }

        /// <summary>
        /// Eventhandler: The enter button was clicked.
        /// </summary>
        protected void EnterClicked()
        {
            FillClicked(view.Quantity, view.ResidualQty);
        }

        /// <summary>
        /// Eventhandler: The fill button was clicked.
        /// </summary>
        /// <param name="filled">The quantity filled.</param>
        /// <param name="residual">The Residual quantity filled.</param>
        protected void FillClicked(string filled, string residual)
        {
            FillClicked(filled, residual, false);
        }

        /// <summary>
        /// Eventhandler: The fill button was clicked.
        /// </summary>
        /// <param name="filled">The quantity filled.</param>
        /// <param name="residual">The Residual quantity filled.</param>
        /// <param name="consumptionOnly">Only declare consumption of the product.</param>
        protected void FillClicked(string filled, string residual, bool consumptionOnly)
        {
            Filling filling = session.FillBatch.GetFilling();

            try
            {
                // Reset to zero before parsing so that, if Decimal.Parse or the conversion throws,
                // the catch below still sees zero and reports the filled text as invalid. Once the
                // filled value is valid and positive, a later failure is reported with the
                // residual text instead.
                filling.FilledQuantity = new Decimal(0);
                filling.FilledQuantity = ConvertQuantity(view.SelectedQtyUnit, filling.ProcessOrder.Amein, Decimal.Parse(filled));
                // An empty residual counts as zero. Any other residual text must parse as a
                // decimal and is converted with its own selected unit.
                filling.ResidualQuantity = residual.Equals(String.Empty) ? 0 : ConvertQuantity(view.SelectedResidualQtyUnit, filling.ProcessOrder.Amein, Decimal.Parse(residual));
                filling.ConsumptionOnly = consumptionOnly;

                // Completion goes ahead for a positive filled quantity, or for exactly zero when
                // the process order has a Liquid2Gas value and this is a full fill. A negative
                // amount, or zero in any other case, skips this block and ends in InitData, which
                // clears the inputs without a message.
                if (filling.FilledQuantity > new Decimal(0) || (filling.FilledQuantity == new Decimal(0) && !filling.ProcessOrder.Liquid2Gas.Equals(String.Empty) && !consumptionOnly))
                {
                    //Process: Filling
                    //Navigate to enter batch.
                    if (session.FillBatch.IsBatchManaged && !consumptionOnly)
                    {
                        Navigate("fillEnterBatchNumberView");
                        return;
                    }
                    else
                    {
                        try
                        {
                            CompleteFillingOperation operation = new CompleteFillingOperation();
                            CompleteFilling command = new CompleteFilling(operation, session.FillBatch);
                            WorkflowController wf = new WorkflowController(command);
                            wf.Process(false);

                            // Cleared only after the workflow returns without throwing, so a
                            // failed completion keeps the batch for another try on this view.
                            session.FillBatch = null;
                            Navigate("fillInputStationProductView");
                            return;
                        }
                        catch (ActionAbortedException)
                        {
                            BabelDialog.Show(manager.GetString("ERROR_COMPLETE_FILLING"));
                            Navigate("fillIcebinEnterQuantityView");
                            return;
                        }
                    }
                }
            }
            catch (ActionAbortedException)
            {
                Navigator.HistoryStepBack();
                return;
            }
            catch
            {
                BabelDialog.Show(String.Format(manager.GetString("ERROR_INVALID_QUANTITY"),(filling.FilledQuantity > new Decimal(0) ? residual : filled)));
            }

            InitData();
        }

        /// <summary>
        /// Eventhandler: The prepare only button was clicked.
        /// </summary>
        /// <param name="filled">The quantity filled.</param>
        /// <param name="residual">The Residual quantity filled.</param>
        protected void PrepareOnlyClicked(string filled, string residual)
        {
            FillClicked(filled, residual, true);
        }
        /// <summary>
        /// Converts qty from fromUnit into the first unit in the list whose Meinh equals
        /// toUnitString, using the Umrez/Umren ratios of both units, evaluated left to right. For
        /// example, 3 in a unit with Umrez 12 and Umren 1, converted to a unit with Umrez 1 and
        /// Umren 1, gives 3*12/1*1/1 = 36. If both units are the same, qty is returned unchanged.
        /// </summary>
        private Decimal ConvertQuantity(ProductUnit fromUnit, string toUnitString, Decimal qty)
        {
            if (fromUnit.Meinh.Equals(toUnitString))
            {
                return qty;
            }
            ProductUnit toUnit = new ProductUnit();
            foreach (ProductUnit unit in units)
            {
                if (unit.Meinh.Equals(toUnitString))
                {
                    toUnit = unit;
                    break;
                }
            }

            qty = qty * fromUnit.Umrez / fromUnit.Umren * toUnit.Umren / toUnit.Umrez;

            return qty;
        }
    }
}
