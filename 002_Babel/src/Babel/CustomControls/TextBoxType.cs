namespace Vallalor.Babel.CustomControls
{
    /// <summary>
    /// Kind of input a <see cref="BabelTextBox"/> accepts.
    /// The screens use several spellings of the same kind; each of them is a value here.
    /// </summary>
    public enum TextBoxType
    {
        /// <summary>Digits only.</summary>
        Numeric,
        /// <summary>Digits and the decimal separators '.' and ','.</summary>
        Decimal,
        /// <summary>Digits and the date separator '.'.</summary>
        Date,
        /// <summary>Any text (the login screen sets this value as (TextBoxType)3).</summary>
        AlphaNumeric,
        /// <summary>Digits only.</summary>
        numeric,
        /// <summary>Digits only.</summary>
        NUM,
        /// <summary>Digits only.</summary>
        Integer,
        /// <summary>Digits only.</summary>
        INTEGER,
        /// <summary>Digits and the decimal separators '.' and ','.</summary>
        NumericDecimal,
        /// <summary>Any text.</summary>
        Alphanumeric,
        /// <summary>Any text, typed in upper case.</summary>
        AlphaNumericCaps,
        /// <summary>Any text, typed in upper case.</summary>
        UpperTextBox,
        /// <summary>Any text, typed in upper case.</summary>
        OPEN_ALPHABETIC_UPPERCASE,
        /// <summary>Any text.</summary>
        NormalText,
        /// <summary>Any text.</summary>
        String,
        /// <summary>Any text, no check.</summary>
        UNCHECKED,
        /// <summary>Any text (document number of a claim).</summary>
        notendundbstnk
    }
}
