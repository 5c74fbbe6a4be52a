/*
 * Checks that SetRequiredHeight sizes the label to its wrapped text but never taller than Lines
 * lines.
 */
using System.Drawing;
using Vallalor.Babel.CustomControls;
using Xunit;

namespace Babel.Tests.Controls
{
    /// <summary>
    /// The multi-line label of the info dialog and the e-signature pages.
    /// </summary>
    [Collection("WinForms")]
    public class BabelLabelTests
    {
        [Fact]
        public void RequiredHeightGrowsWithTheTextUpToLines()
        {
            using (BabelLabel label = new BabelLabel())
            {
                label.Size = new Size(80, 20);
                label.Lines = 3;
                label.Text = "Short";
                label.SetRequiredHeight(0);
                // Short text fits one line at width 80, giving the unit height.
                int oneLine = label.Height;

                label.Text = "A much longer text that needs many more lines than three at this width";
                label.SetRequiredHeight(0);

                // The long text wraps past three lines, so the height stops at three units.
                Assert.Equal(3 * oneLine, label.Height);
            }
        }
    }
}
