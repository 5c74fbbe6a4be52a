/*
 * Checks two behaviours of BarcodeControl: pressing its button passes the text already in the box
 * to OkClicked subscribers, and SetInputFocus makes the barcode box the given view's
 * Control2Focus, carrying the entered text with it.
 */
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;
using Xunit;

namespace Babel.Tests.Controls
{
    /// <summary>
    /// The barcode line of the scan screens.
    /// </summary>
    [Collection("WinForms")]
    public class BarcodeControlTests
    {
        [Fact]
        public void OkButtonCallsOkClickedWithTheEnteredBarcode()
        {
            using (BarcodeControl bc = new BarcodeControl(true, false))
            {
                string handed = null;
                // The handler reads bc.Barcode only when the event fires, so the assertion proves
                // the text is still in place while OkClicked runs.
                bc.OkClicked += delegate { handed = bc.Barcode; };
                bc.Barcode = "4711000123";

                // The button is found by type, not by name, so every BabelButton child is clicked.
                foreach (Control control in bc.Controls)
                {
                    if (control is BabelButton)
                    {
                        ((BabelButton)control).PerformClick(new System.EventArgs());
                    }
                }

                Assert.Equal("4711000123", handed);
            }
        }

        [Fact]
        public void SetInputFocusMakesTheBarcodeBoxTheViewsInputControl()
        {
            using (BabelView view = new BabelView())
            using (BarcodeControl bc = new BarcodeControl(true, false))
            {
                view.Controls.Add(bc);
                bc.Barcode = "4711";

                bc.SetInputFocus(view);

                Assert.IsType<BabelTextBox>(view.Control2Focus);
                Assert.Equal("4711", view.Control2Focus.Text);
            }
        }
    }
}
