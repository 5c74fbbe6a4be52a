using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vallalor.Babel.CustomControls
{
    /// <summary>
    /// Button of the Babel screens and dialogs.
    /// </summary>
    public class BabelButton : Button
    {
        /// <summary>
        /// What a button's text area is lower than the button: a font higher than the text area
        /// draws no text
        /// </summary>
        private const int textMargin = 7;

        /// <summary>
        /// The small font of the handheld's buttons
        /// </summary>
        private const float smallFontSize = 7F;

        /// <summary>
        /// Creates a button in the small font of the handheld's screens, whose buttons are only
        /// 20 pixels high: in a larger font the text does not fit and is not drawn.
        /// </summary>
        public BabelButton()
        {
            // FitFont only lowers fonts larger than smallFontSize, so this 7-point font is never
            // changed by it.
            Font = new Font("Tahoma", smallFontSize, FontStyle.Regular);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            FitFont();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            FitFont();
        }

        /// <summary>
        /// A font that a screen gives its button and that is too high for it gives way to the small
        /// font, in which the text is drawn
        /// </summary>
        private void FitFont()
        {
            // Both conditions must hold. On a 20-pixel button, a font higher than 13 pixels falls
            // back to 7 points, while a small font on a tall button stays.
            if (Font.Height > Height - textMargin && Font.Size > smallFontSize)
            {
                // Setting Font raises OnFontChanged again, and that call stops because the size is
                // then no longer above smallFontSize.
                Font = new Font(Font.FontFamily, smallFontSize, Font.Style);
            }
        }

        /// <summary>
        /// Raises the Click event with the given event data, as the dialogs do
        /// when Enter, Escape or the right arrow key stands for a button.
        /// </summary>
        /// <param name="e">Event data</param>
        public void PerformClick(EventArgs e)
        {
            OnClick(e);
        }
    }
}
