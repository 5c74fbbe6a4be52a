/*
 * Collects an owner number and a manufacturer number and hands them to whoever assigns the public
 * delegate fields. Write-only properties let callers set the captions, and ManufacturerVisible
 * shows or hides the manufacturer label and box together. Continue passes both box texts to
 * ContinueButtonClicked and then clears both boxes; Cancel just forwards to CancelButtonClicked.
 */
using System;
using Vallalor.Babel.Controls;
using System.Windows.Forms;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    public partial class MdmSearchContainerView : BabelView
    {
        #region EventHandling

        /// <summary>
        /// These are plain public delegate fields, not events, so assigning one with = replaces any
        /// handler set earlier.
        /// </summary>
        public delegate void ContinueButtonClickedEventHandler(string ownerNo, string manufacturerNo);
        /// <summary>Event wird geworfen, wenn der Continue-Button geklickt wurde</summary>
        public ContinueButtonClickedEventHandler ContinueButtonClicked = null;

        public delegate void CancelButtonClickedEventHandler();
        /// <summary>Event wird geworfen, wenn der Cancel-Button geklickt wurde</summary>
        public CancelButtonClickedEventHandler CancelButtonClicked = null;

        #endregion

        #region Constructor

        public MdmSearchContainerView()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        public string ContainerNumbLabelText
        {
            set { containerNumbLabel.Text = value; }
        }

        public string ManufCylNumberLabelText
        {
            set { manufCylNumberLabel.Text = value; }
        }

        public string ContinueButtonText
        {
            set { continueButton.Text = value; }
        }

        public string CancelButtonText
        {
            set { cancelButton.Text = value; }
        }

        public string ContainerNumb
        {
            get { return containerNumbTextBox.Text; }
            set { containerNumbTextBox.Text = value; }
        }

        public string ManufCylNumber
        {
            get { return manufCylNumberTextBox.Text; }
            set { manufCylNumberTextBox.Text = value; }
        }

        public bool ManufacturerVisible
        {
            set
            {
                // The chained assignment gives the label and the text box the same visibility.
                manufCylNumberLabel.Visible = manufCylNumberTextBox.Visible = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Setzt den Eingabefokus auf das Feld für die Eigentümer-Nummer.
        /// </summary>
        public void SetInputFocus()
        {
            this.Control2Focus = this.containerNumbTextBox;
        }

        #endregion

        #region Event Handlers

        private void continueButton_Click(object sender, EventArgs e)
        {
            if (ContinueButtonClicked != null)
            {
                // The handler must receive the texts before they are cleared on the next line;
                // reversing the steps would pass two empty strings.
                ContinueButtonClicked(containerNumbTextBox.Text, manufCylNumberTextBox.Text);
                // Clearing happens only when a handler is attached, so with none the entered
                // values stay in the boxes.
                containerNumbTextBox.Text = manufCylNumberTextBox.Text = string.Empty;
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // With no handler attached, clicking cancel does nothing.
            if (CancelButtonClicked != null)
                CancelButtonClicked();
        }

        #endregion
    }
}
