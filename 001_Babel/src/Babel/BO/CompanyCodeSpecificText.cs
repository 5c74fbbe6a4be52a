using System;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Summary of company code specific text data.
    /// </summary>
    public class CompanyCodeSpecificText
    {
        /// <summary>
        /// Filling.
        /// </summary>
        public const string fillingMedicalTextId = "FILLING_MED";
        /// <summary>
        /// Analyising Gas.
        /// </summary>
        public const string analysingTextId = "ANALYSIS";

        private string formattedText;
        private string unformattedText;

        /// <summary>
        /// Assembles text from concatenation of numbered pieces of text.
        /// </summary>
        /// <param name="texts">Text divided into array of text pieces.</param>
        public CompanyCodeSpecificText(ZMCT_S_SOAP_BUKRS_SPEC_TEXT[] texts)
        {
            // Pieces are joined in array order. For pieces "A" and "B", FormattedText is "A\nB"
            // and UnformattedText is "A B". An empty array leaves both empty.
            formattedText = string.Empty;
            unformattedText = string.Empty;
            foreach (ZMCT_S_SOAP_BUKRS_SPEC_TEXT text in texts)
            {
                // The first piece is recognised by an empty formattedText. Leading pieces with
                // empty text therefore add no separator.
                if (formattedText.Equals(string.Empty))
                {
                    formattedText = unformattedText = text.TEXT;
                }
                else
                {
                    unformattedText = unformattedText + " " + text.TEXT;
                    formattedText = formattedText + "\n" + text.TEXT;
                }
            }
        }

        /// <summary>
        /// Text assembled with formatting characters (line breaks).
        /// </summary>
        public string FormattedText
        {
            get { return formattedText; }
        }

        /// <summary>
        /// Text assembled without formatting characters (line breaks).
        /// </summary>
        public string UnformattedText
        {
            get { return unformattedText; }
        }
    }
}
