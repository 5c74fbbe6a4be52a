/*
 * Shows the current session analysis's characteristics in an editable grid with a hidden Id
 * column, a "description (unit)" column and a value column. When the user confirms, it writes each
 * value back to its characteristic and finishes the analysis through a workflow command. Perform
 * wires the OK button and Enter key, then InitData rebuilds the grid and the Id-to-characteristic
 * map that OkClicked and EnterClicked use to tie rows back to objects. Enter checks every value
 * first and moves the cursor to the first invalid row, and only then falls through to OkClicked.
 * After completion, a control analysis is checked and the view reopens for the next entry; any
 * other analysis returns to the container scan view.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Vallalor.Babel.BO;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Process;
using DialogResult = Vallalor.Babel.Dialog.DialogResult;
using MessageBoxButtons = Vallalor.Babel.Dialog.MessageBoxButtons;

namespace Vallalor.Babel.Action
{
	public class AnalysisEnterValuesQmAction : AbstractAction
    {
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;

        /// <summary>
        /// Maps each characteristic Id to its AnalysisCharacteristic and is rebuilt on every
        /// InitData, so rows are resolved only against the characteristics loaded last.
        /// </summary>
        private Hashtable charHash = new Hashtable();

        private AnalysisEnterValuesQmView view;

        #region tablecolumns

        private DataTable table = new DataTable(tableName);

        private const string tableName = "AnalysisValues";
        private const string columnIdentification = "Id";
        private const string columnCharacteristic = "Characteristic";
        private const string columnValue = "Value";
        #endregion

        #region overrides

        public override void Navigate(string nextView)
        {

            ScannerFactory.GetScanner().Enable(false);
            view.Hide();
            Navigator.Call(nextView);
        }

        public override void Perform(BabelView view)
        {
            this.view = view as AnalysisEnterValuesQmView;

            Navigator.ActionText = manager.GetString("ANALYSIS_ENTER_VALUES");

            this.view.OkButtonText = manager.GetString("OK");

            // The handler is attached only when no subscriber exists yet, so calling Perform again
            // on the same view does not add OkClicked twice and submit twice.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new global::Vallalor.Babel.View.AnalysisEnterValuesQmView.OkButtonClickedEventHandler(OkClicked);
            }

            // Replaced on every Perform, so the Enter key always validates through EnterClicked
            // before reaching OkClicked.
            Navigator.EnterHandler = new Navigator.EnterActionHandler(this.EnterClicked);

            InitData();
            this.view.Show();
        }

        #endregion

        #region private methods
        private void InitData()
        {
            global::Vallalor.Babel.Process.Analysing analysing = session.Analysing;
            DataTable table = new DataTable(tableName);

            DataGridTableStyle tableStyle = new DataGridTableStyle();
            DataGridColumnStyle columnStyle;

            // Index of the first row whose value is an empty string, or -1 when every row has a
            // value.
            int firstEmptyId = -1;
            charHash = new Hashtable();

            tableStyle.MappingName = tableName;

            #region column id
            DataColumn ident = new DataColumn();
            ident.ColumnName = columnIdentification;
            ident.ReadOnly = true;
            table.Columns.Add(ident);

            columnStyle = new DataGridTextBoxColumn();
            columnStyle.MappingName = columnIdentification;
            columnStyle.HeaderText = string.Empty;
            // A width of 0 keeps the Id out of sight, but it stays in the table so OkClicked and
            // EnterClicked can look rows up in charHash.
            columnStyle.Width = 0;
            tableStyle.GridColumnStyles.Add(columnStyle);
            #endregion

            #region column characteristic
            DataColumn characteristic = new DataColumn();
            characteristic.ColumnName = columnCharacteristic;
            characteristic.ReadOnly = true;
            table.Columns.Add(characteristic);

            columnStyle = new DataGridTextBoxColumn();
            columnStyle.MappingName = columnCharacteristic;
            columnStyle.HeaderText = manager.GetString("ANALYSIS_QM_CHARACTERISTIC");
            // Widths are scaled for the device; a scale factor of 2 makes this column 316 wide.
            columnStyle.Width = 158* HardwareType.Instance.ScreenScaleFactor;
            tableStyle.GridColumnStyles.Add(columnStyle);
            #endregion

            #region column result
            DataColumn result = new DataColumn();
            result.ColumnName = columnValue;
            result.ReadOnly = false;
            table.Columns.Add(result);

            columnStyle = new DataGridTextBoxColumn();
            columnStyle.MappingName = columnValue;
            columnStyle.HeaderText = manager.GetString("ANALYSIS_QM_RESULT");
            columnStyle.Width = 64 * HardwareType.Instance.ScreenScaleFactor;
            tableStyle.GridColumnStyles.Add(columnStyle);
            #endregion

			// Sorting before filling fixes the row order, and the row indices passed to
			// SetDataGridValuesCell follow that order.
			analysing.AnalysisCharacteristics.Sort();

			foreach (AnalysisCharacteristic ac in analysing.AnalysisCharacteristics)
            {
                DataRow newRow = table.NewRow();

                newRow[columnIdentification] = ac.Id;
                newRow[columnCharacteristic] = ac.Description + " (" + ac.Unit + ")";
                // A stored mean value wins, and the default is shown only when the mean value is
                // an empty string: mean "" with default "7.0" shows "7.0".
                newRow[columnValue] = ac.MeanValue.Equals(string.Empty) ? ac.Default : ac.MeanValue;

                // Read before the Add, so Rows.Count equals the new row's index; the third row
                // records 2.
                if (firstEmptyId == -1 && newRow[columnValue].Equals(string.Empty))
                {
                    firstEmptyId = table.Rows.Count;
                }
                
                table.Rows.Add(newRow);

                // A duplicate Id still gets its own row, but the map keeps only the first
                // characteristic, so every row with that Id writes into that one object.
                if (!charHash.Contains(ac.Id))
                {
                    charHash.Add(ac.Id, ac);
                }
            }

            view.DataGridValuesSource = table;
            view.DataGridValuesStyle = tableStyle;

            view.DataGridBackgroundColor = HardwareType.Instance.BackgroundColor;
            view.ClearEditTextBox();
            
            if (firstEmptyId >= 0)
            {
                // Column 2 is the value column, so the cursor starts on the first characteristic
                // with no value.
                view.SetDataGridValuesCell(firstEmptyId, 2);
            }

            view.SetInputFocus();
        }

        /// <summary>
        /// Commits the edit in progress, then hands each row's text to its characteristic. The
        /// first rejected value shows an error naming the value and characteristic and stops;
        /// values already accepted from earlier rows stay set.
        /// </summary>
        private void OkClicked()
        {
            this.view.UpdateEditedCell();

            foreach (DataRow row in this.view.DataGridTable.Rows)
            {
                if (row[columnIdentification] != null)
                {
                    AnalysisCharacteristic ac = charHash[row[columnIdentification]] as AnalysisCharacteristic;
                    if (ac != null)
                    {
                        bool ret = ac.SetMeanValue(row[columnValue] as string);

                        if (!ret)
                        {
                            BabelDialog.Show(string.Format(manager.GetString("ERROR_INVALID_QM_RESULT"), (row[columnValue] as string), (row[columnCharacteristic] as string)));
                            return;
                        }
                    }
                }
            }

            // Completion needs the company text "ANALYSIS" and a Yes answer; if the text is
            // missing, or the user answers anything else, the method returns without finishing the
            // analysis.
            CompanyCodeSpecificText text = session.GetText("ANALYSIS");
            if (text != null)
            {
                DialogResult dr = BabelDialog.Show(text.FormattedText, string.Empty, MessageBoxButtons.YesNo);
                switch (dr)
                {
                    case DialogResult.Yes: break;
                    default: return;
                }

            }
            else
            {
                return;
            }

            // The result code is set on the session analysis before CompleteAnalysis is built from
            // it. Any exception in this block ends the method silently, with the view left open.
            try
            {
                session.Analysing.AnalysisResult = "05";
                CompleteAnalysisOperation operation = new CompleteAnalysisOperation();
                ICommand command = new CompleteAnalysis(operation, session.Analysing);
                WorkflowController wc = new WorkflowController(command);
                wc.Process(false);
            }
            catch  { return; }

            // For a control analysis, a finished check resets the values and reopens this same
            // view; an ActionAbortedException from the check leads to the container scan view
            // instead.
            if (session.Analysing.IsControlAnalysis)
            {
                try
                {

                    AnalysisCheckAnalysisCompleteOperation operation = new AnalysisCheckAnalysisCompleteOperation();
                    ICommand command = new AnalysisCheckAnalysisComplete(operation);
                    WorkflowController wc = new WorkflowController(command);
                    wc.Process(false);


					// Reset before navigating, so the InitData run for the reopened view starts
					// from the reset values rather than those just submitted.
					session.Analysing.ResetCharacteristicValues();


					Navigate("analysisEnterValuesQmView");
                }
                catch (ActionAbortedException)
                {
                    Navigate("mdmScanContainerView");
                }
            }
            else
            {
                Navigate("mdmScanContainerView");
            }
		}

        /// <summary>
        /// Runs the same write-back loop as OkClicked but shows no dialog; it puts the cursor on
        /// the first rejected row instead. Only when every row is accepted does it call OkClicked,
        /// which writes all values a second time.
        /// </summary>
        private void EnterClicked()
        {
            int rowIndex = 0;

            this.view.UpdateEditedCell();

            foreach (DataRow row in this.view.DataGridTable.Rows)
            {
                if (row[columnIdentification] != null)
                {
                    AnalysisCharacteristic ac = charHash[row[columnIdentification]] as AnalysisCharacteristic;
                    if (ac != null)
                    {
                        bool ret = ac.SetMeanValue(row[columnValue] as string);

                        if (!ret)
                        {
                            view.SetDataGridValuesCell(rowIndex, 2);
                            return;
                        }
                    }
                }
                
                // Counted for every row, including rows skipped above, so rowIndex stays equal to
                // the row's grid position.
                rowIndex++;
            }

            OkClicked();
        }

        #endregion

    }
}
