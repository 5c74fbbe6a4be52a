using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vallalor.Babel.CustomControls
{
    /// <summary>
    /// Label that wraps its text over up to <see cref="Lines"/> lines and can take
    /// the height its text needs.
    /// </summary>
    public class BabelLabel : Label
    {
        #region Data

        /// <summary>
        /// Background color of new labels.
        /// </summary>
        private static Color backColor = Color.Empty;

        /// <summary>
        /// Maximum number of lines the label grows to.
        /// </summary>
        private int lines = 1;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates an empty label.
        /// </summary>
        public BabelLabel()
        {
            // Reads the shared color now, so SetBackColor affects only labels created later.
            BackColor = backColor;
        }

        /// <summary>
        /// Creates a label of the given width with the given text and font.
        /// </summary>
        /// <param name="text">Text</param>
        /// <param name="font">Font</param>
        /// <param name="lines">Maximum number of lines</param>
        /// <param name="maxSize">Width of the label and the height it may not exceed</param>
        /// <param name="computeHeight">Take the height the text needs (else the height of maxSize)</param>
        public BabelLabel(string text, Font font, int lines, Size maxSize, bool computeHeight)
            : this()
        {
            Text = text;
            Font = font;
            // Text, font, lines and width must all be set before SetRequiredHeight, which measures
            // with them.
            this.lines = lines;
            Size = maxSize;
            if (computeHeight)
            {
                SetRequiredHeight(0);
                // maxSize.Height caps the computed height. Three 14-pixel lines give 42, which is
                // cut to 30 when 30 is the maximum.
                if (Height > maxSize.Height)
                {
                    Height = maxSize.Height;
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Maximum number of lines the label grows to.
        /// </summary>
        public int Lines
        {
            get { return lines; }
            set { lines = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the background color of all labels created from now on.
        /// </summary>
        /// <param name="c">Color</param>
        public static void SetBackColor(Color c)
        {
            backColor = c;
        }

        /// <summary>
        /// Sets the height to the lines the text needs at the current width,
        /// at most <see cref="Lines"/> lines and at least minHeight.
        /// </summary>
        /// <param name="minHeight">Minimum height</param>
        public void SetRequiredHeight(int minHeight)
        {
            // The height of one line in this font, used as the unit for rounding.
            int lineHeight = TextRenderer.MeasureText("X", Font).Height;
            // Measured at the current width with no height limit, so the result covers every
            // wrapped line before the line limit applies.
            int textHeight = TextRenderer.MeasureText(Text, Font, new Size(Width, Int32.MaxValue), TextFormatFlags.WordBreak).Height;
            // Rounds up to whole lines, so text 30 pixels high with 14-pixel lines needs
            // (30+13)/14 = 3 lines. Even empty text counts as one line.
            int neededLines = Math.Max(1, (textHeight + lineHeight - 1) / lineHeight);
            // A Lines value of 0 or less still allows one line, and minHeight wins over the line
            // limit. For example, minHeight 50 with one 14-pixel line gives 50.
            Height = Math.Max(minHeight, Math.Min(neededLines, Math.Max(1, lines)) * lineHeight);
        }

        #endregion
    }
}
