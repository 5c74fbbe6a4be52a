/*
 * Shows analysis values in a grid and edits column 2 through a text box laid over the current
 * cell. When the current cell changes, any pending edit is written back to its cell. If the new
 * cell is in column 2, the box is then placed over it and shown. inEditMode marks a pending edit,
 * and inUpdateMode stops the handler from re-entering while the write-back moves CurrentCell. With
 * a Babel PC configuration, the handler does nothing.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Config;
using Vallalor.Babel.Configuration;
using System.Data;
using System.Drawing;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    public partial class AnalysisEnterValuesQmView : BabelView
    {

        public delegate void OkButtonClickedEventHandler();

        /// <summary>
        /// Ok button clicked
        /// </summary>
        public OkButtonClickedEventHandler OkButtonClicked;

        /// <summary>
        /// The cell whose value the text box holds; it is meaningful only while inEditMode is true.
        /// </summary>
        private DataGridCell editCell;
        private bool inEditMode = false;
        private bool inUpdateMode = false;
        /// <summary>
        /// Multiplier applied to the pixel offsets used to place the text box over a cell.
        /// </summary>
        int screenScaleFactor = HardwareType.Instance.ScreenScaleFactor;
        /// <summary>
        /// Constructor
        /// </summary>
        public AnalysisEnterValuesQmView()
        {
            InitializeComponent();
        }

        #region button events

        /// <summary>
        /// Method is called, when <b>okButton</b> is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OkButton_Click(object sender, EventArgs e)
        {
            if (OkButtonClicked != null)
            {
                OkButtonClicked();
            }
        }
        #endregion

        public string OkButtonText
        {
            set { okButton.Text = value; }
        }


        

        public DataTable DataGridValuesSource
        {
            set { dataGridValues.DataSource = value; }
        }

        public DataGridTableStyle DataGridValuesStyle
        {
            set { dataGridValues.TableStyles.Clear(); dataGridValues.TableStyles.Add(value); }
        }

        public Color DataGridBackgroundColor
        {
            set { dataGridValues.BackgroundColor = value; }
        }

        public DataTable DataGridTable
        {
            get { return dataGridValues.DataSource as DataTable; }
        }

  

        private void dataGridValues_CurrentCellChanged(object sender, EventArgs e)
        {
            if (!BabelConfig.Configuration.IsBabelPc && !inUpdateMode)
            {
                if (inEditMode)
                {
                    // Restoring CurrentCell can raise CurrentCellChanged again, and this flag
                    // makes that nested call return at once.
                    inUpdateMode = true;
                    dataGridValues.Visible = false;
                    DataGridCell SaveCell = dataGridValues.CurrentCell;


                    dataGridValues[editCell.RowNumber, editCell.ColumnNumber] = textBoxEdit.Text;
                    dataGridValues.CurrentCell = SaveCell;

                    dataGridValues.Visible = true;
                    inUpdateMode = false;

                    textBoxEdit.Visible = false;
                    inEditMode = false;
                }
                // Only column index 2 opens the editor. Moving to column 1, for example, just
                // commits any pending edit.
                if (dataGridValues.CurrentCell.ColumnNumber.Equals(2))
                {
                    editCell = dataGridValues.CurrentCell;
                    textBoxEdit.Text = (string)dataGridValues[editCell.RowNumber, editCell.ColumnNumber];
                    Rectangle r = dataGridValues.GetCellBounds(editCell.RowNumber, editCell.ColumnNumber);
                    // Cell bounds are relative to the grid, so Top adds the grid's own Top. The
                    // box is inset 5 from the left and 2 from the top, and is 4 narrower and 2
                    // shorter than the cell, each value scaled. With a factor of 2, for example,
                    // the box starts 10 pixels right of the cell's left edge.
                    textBoxEdit.Left = r.Left  + 5 * screenScaleFactor;
                    textBoxEdit.Top = r.Top +  dataGridValues.Top + 2 * screenScaleFactor;
                    textBoxEdit.Width = r.Width - 4 * screenScaleFactor;
                    textBoxEdit.Height = r.Height - 2 * screenScaleFactor;
                    textBoxEdit.Focus();
                    textBoxEdit.Visible = true;
                    inEditMode = true;
                }
            }
        }

        /// <summary>
        /// Commits a pending edit by calling the cell-change handler directly. Because the current
        /// cell is unchanged, the editor reopens on it if it is in column 2.
        /// </summary>
        public void UpdateEditedCell()
        {
            this.dataGridValues_CurrentCellChanged(null, null);
        }

        /// <summary>
        /// Moves the current cell only when the indexer returns a non-null value. Any exception is
        /// swallowed, and the selection is left as it was.
        /// </summary>
        public void SetDataGridValuesCell(int rowNumber,int columnNumber)
        {
            try
            {
                if (dataGridValues[rowNumber, columnNumber] != null)
                {
                    dataGridValues.CurrentCell = new DataGridCell(rowNumber, columnNumber);
                }
            }
            catch 
            {
            }
        }

        public void SetInputFocus()
        {
            Control2Focus = textBoxEdit;
        }

        public void ClearEditTextBox()
        {
            textBoxEdit.Text = String.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) 
                components.Dispose();
            base.Dispose(disposing);
        }

     
    }
}
