/*
 * Print-options form that collects a language from a combo box, a signer name and a
 * customer-absent flag. It reports button clicks through three public delegate fields. Display
 * texts are set through write-only properties, while Language, SignerName and
 * CustomerAbsentCheckBoxChecked expose the user's input. The language list is filled with
 * ClearLanguages and AddLanguage before Language can select an entry.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.Config;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    public partial class DeliverySelectPrintLanguageView : BabelView
    {
        public delegate void PrintButtonClickedEventHandler();
        public delegate void CancelButtonClickedEventHandler();
        public delegate void ESignButtonClickedEventHandler();

        public PrintButtonClickedEventHandler PrintButtonClicked;
        public CancelButtonClickedEventHandler CancelButtonClicked;
        public ESignButtonClickedEventHandler ESignButtonClicked;

        public DeliverySelectPrintLanguageView()
        {
            InitializeComponent();
            languageComboBox.KeyDown += new KeyEventHandler(comboBox_KeyDown);
            languageComboBox.KeyPress += new KeyPressEventHandler(comboBox_KeyPress);
        }

        #region button events
        private void printButton_Click(object sender, EventArgs e)
        {
            // Each click is forwarded only when a delegate is assigned; with none, the click has
            // no effect.
            if (PrintButtonClicked != null)
                PrintButtonClicked();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (CancelButtonClicked != null)
                CancelButtonClicked();
        }

        private void eSignButton_Click(object sender, EventArgs e)
        {
            if (ESignButtonClicked != null)
                ESignButtonClicked();
        }
        #endregion



        public string SelctLanguageLabelText
        {
            set { selectlanguageLabel.Text = value; }
        }
        
        public string PrintButtonText
        {
            set { printButton.Text = value; }
        }

        public string CancelButtonText
        {
            set { cancelButton.Text = value; }
        }

        public string ESignButtonText
        {
            set { eSignButton.Text = value; }
        }

        public string Language
        {
            get
            {
                // Returns the selected item's text, or an empty string when nothing is selected,
                // as after ClearLanguages.
                if (languageComboBox.SelectedItem != null)
                    return languageComboBox.SelectedItem.ToString();
                return string.Empty;
            }
            set
            {
                // A value that is not already in the list is ignored and the previous selection
                // stays, so AddLanguage must run first.
                if (languageComboBox.Items.Contains(value))
                    languageComboBox.SelectedItem = value;
            }
        }

        public string SignerName
        {
            get
            {
                return nameTextBox.Text;
            }
            set
            {
                nameTextBox.Text = value;
                // With all the text selected, the next typed input replaces a prefilled name.
                nameTextBox.SelectAll();
            }
        }

        public string EnterNameLabelText
        {
            set 
            { 
                enterNameLabel.Text = value;
                enterNameLabel.SetRequiredHeight(0);
            }
        }

        public string CustomerAbsentCheckBoxText
        {
            set 
            { 
                customerAbsentCheckBox.Text = value; 
            }
        }

        public bool CustomerAbsentCheckBoxChecked
        {
            get { return customerAbsentCheckBox.Checked; }
            set { customerAbsentCheckBox.Checked = value; }
        }

        public bool ESignButtonEnabled
        {
            set { eSignButton.Enabled = value; }
        }

        public void ClearLanguages()
        {
            // Clears the selection and then the items, so Language returns an empty string until a
            // new entry is selected.
            languageComboBox.SelectedItem = null;
            languageComboBox.Items.Clear();
        }

        public void AddLanguage(string lang)
        {
            // Duplicates are skipped, so repeated calls with the same language keep a single
            // entry.
            if (!languageComboBox.Items.Contains(lang))
                languageComboBox.Items.Add(lang);
        }

        override protected void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        internal void SetInputFocus()
        {
            // Sets the base view's focus target to the name box rather than the language list.
            Control2Focus = nameTextBox;
        }
    }
}
