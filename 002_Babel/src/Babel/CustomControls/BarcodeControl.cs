using System;
using System.Drawing;
using System.Windows.Forms;

using Vallalor.Babel.Controls;

namespace Vallalor.Babel.CustomControls
{
    /// <summary>
    /// Barcode line at the top of the scan screens: a label, the barcode box and an OK button.
    /// The OK button calls <see cref="OkClicked"/>; the Enter key is left to the main form,
    /// which calls the Navigator's EnterHandler (the actions set it to the same OK handler).
    /// </summary>
    public class BarcodeControl : UserControl
    {
        /// <summary>
        /// Called when the OK button is clicked.
        /// </summary>
        public delegate void OkClickedEventHandler();

        /// <summary>
        /// Handler of the OK button.
        /// </summary>
        public OkClickedEventHandler OkClicked;

        #region Data

        /// <summary>
        /// Background color of new barcode controls.
        /// </summary>
        private static Color backColor = Color.Empty;

        private Label barcodeLabel;
        private BabelTextBox barcodeTextBox;
        private BabelButton okButton;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the barcode line.
        /// </summary>
        /// <param name="showOkButton">Show the OK button (else the barcode box takes its place)</param>
        /// <param name="flag">Second flag of the callers; all screens pass false</param>
        public BarcodeControl(bool showOkButton, bool flag)
        {
            // The child controls must exist before the settings below are applied to them.
            InitializeComponent();

            // The static color is read only here, so SetBackColor affects controls created after
            // the call and leaves existing ones as they are.
            BackColor = backColor;
            okButton.Visible = showOkButton;
            if (!showOkButton)
            {
                // Without the button, the box is stretched to the button's right edge. With the
                // designer sizes that is 189 + 48 - 66 = 171 pixels instead of 120.
                barcodeTextBox.Width = okButton.Right - barcodeTextBox.Left;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Barcode in the barcode box.
        /// </summary>
        public string Barcode
        {
            get { return barcodeTextBox.Text; }
            set { barcodeTextBox.Text = value; }
        }

        /// <summary>
        /// Text of the OK button.
        /// </summary>
        public string OkButtonText
        {
            set { okButton.Text = value; }
        }

        /// <summary>
        /// Text of the label in front of the barcode box.
        /// </summary>
        public string BarcodeLabelText
        {
            set { barcodeLabel.Text = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the background color of all barcode controls created from now on.
        /// </summary>
        /// <param name="c">Color</param>
        public static void SetBackColor(Color c)
        {
            backColor = c;
        }

        /// <summary>
        /// Makes the barcode box the view's input control and focuses it.
        /// </summary>
        /// <param name="view">View holding the control</param>
        public void SetInputFocus(BabelView view)
        {
            // Both steps are needed: the view is told which control takes the input, and the box
            // gets the focus now.
            view.Control2Focus = barcodeTextBox;
            barcodeTextBox.Focus();
        }

        #endregion

        #region Event handling

        /// <summary>
        /// Passes the click of the OK button on to <see cref="OkClicked"/>.
        /// </summary>
        /// <param name="sender">OK button</param>
        /// <param name="e">Event data</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            // The handler is a plain delegate field and may be unset; the click then does nothing.
            if (OkClicked != null)
            {
                OkClicked();
            }
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.barcodeLabel = new Label();
            this.barcodeTextBox = new BabelTextBox();
            this.okButton = new BabelButton();
            this.SuspendLayout();
            // 
            // barcodeLabel
            // 
            this.barcodeLabel.Location = new System.Drawing.Point(3, 5);
            this.barcodeLabel.Name = "barcodeLabel";
            this.barcodeLabel.Size = new System.Drawing.Size(60, 18);
            this.barcodeLabel.Text = "barcode";
            // 
            // barcodeTextBox
            // 
            this.barcodeTextBox.Location = new System.Drawing.Point(66, 3);
            this.barcodeTextBox.Name = "barcodeTextBox";
            this.barcodeTextBox.SelectTextOnFocus = true;
            this.barcodeTextBox.Size = new System.Drawing.Size(120, 21);
            this.barcodeTextBox.TabIndex = 0;
            this.barcodeTextBox.TextBoxType = TextBoxType.AlphaNumeric;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(189, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(48, 21);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // BarcodeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.barcodeTextBox);
            this.Controls.Add(this.barcodeLabel);
            this.Name = "BarcodeControl";
            this.Size = new System.Drawing.Size(240, 27);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
