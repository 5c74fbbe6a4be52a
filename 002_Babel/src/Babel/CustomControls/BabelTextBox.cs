using System;
using System.Windows.Forms;

namespace Vallalor.Babel.CustomControls
{
    /// <summary>
    /// Text box of the Babel screens: lets in only the characters its <see cref="TextBoxType"/>
    /// allows and can select its text when it gets the focus.
    /// </summary>
    public class BabelTextBox : TextBox
    {
        #region Data

        /// <summary>
        /// Select the whole text when the box gets the focus?
        /// </summary>
        private bool selectTextOnFocus = false;

        /// <summary>
        /// Kind of input the box accepts.
        /// </summary>
        private TextBoxType textBoxType = TextBoxType.AlphaNumeric;

        #endregion

        #region Properties

        /// <summary>
        /// Select the whole text when the box gets the focus, so that the next input replaces it.
        /// </summary>
        public bool SelectTextOnFocus
        {
            get { return selectTextOnFocus; }
            set { selectTextOnFocus = value; }
        }

        /// <summary>
        /// Kind of input the box accepts.
        /// </summary>
        public TextBoxType TextBoxType
        {
            get { return textBoxType; }
            set { textBoxType = value; }
        }

        #endregion

        #region Event handling

        /// <summary>
        /// Selects the text if <see cref="SelectTextOnFocus"/> is set.
        /// </summary>
        /// <param name="e">Event data</param>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // The base handler runs first, so the text is selected once the box already has the
            // focus.
            if (selectTextOnFocus)
            {
                SelectAll();
            }
        }

        /// <summary>
        /// Drops the characters the <see cref="TextBoxType"/> does not allow and
        /// turns letters to upper case for the upper-case types.
        /// </summary>
        /// <param name="e">Event data</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            // Control characters such as Backspace, Enter and Tab always pass, so a box of any
            // type can still be edited and confirmed.
            if (!Char.IsControl(c))
            {
                switch (textBoxType)
                {
                    case TextBoxType.Numeric:
                    case TextBoxType.numeric:
                    case TextBoxType.NUM:
                    case TextBoxType.Integer:
                    case TextBoxType.INTEGER:
                        // Setting Handled drops the key. All five spellings of the digit-only kind
                        // share this rule.
                        e.Handled = !Char.IsDigit(c);
                        break;
                    case TextBoxType.Decimal:
                    case TextBoxType.NumericDecimal:
                        // Both '.' and ',' pass because either can be the decimal separator. How
                        // many separators are typed is not checked here.
                        e.Handled = !(Char.IsDigit(c) || c == '.' || c == ',');
                        break;
                    case TextBoxType.Date:
                        e.Handled = !(Char.IsDigit(c) || c == '.');
                        break;
                    case TextBoxType.AlphaNumericCaps:
                    case TextBoxType.UpperTextBox:
                    case TextBoxType.OPEN_ALPHABETIC_UPPERCASE:
                        // The key is replaced before the base class sees it, so the box receives
                        // the upper-case letter. Text set from code does not pass through here and
                        // is not changed.
                        e.KeyChar = Char.ToUpper(c);
                        break;
                    // All other types, the alphanumeric ones included, accept every character
                    // unchanged.
                    default:
                        break;
                }
            }
            // The base call comes after the filter, so KeyPress handlers see the changed character
            // and the Handled flag.
            base.OnKeyPress(e);
        }

        #endregion
    }
}
