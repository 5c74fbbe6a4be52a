using System.Windows.Forms;
using Vallalor.Babel.CustomControls;
using Xunit;

namespace Babel.Tests.Controls
{
    /// <summary>
    /// The box layout of the application menu and the master data screens.
    /// </summary>
    [Collection("WinForms")]
    public class ComponentContainerTests
    {
        [Fact]
        public void HiddenChildrenLeaveNoGapAndTheContainerTakesTheHeightItNeedsOnceShown()
        {
            using (Form form = new Form())
            {
                VBabelComponentContainer container = new VBabelComponentContainer();
                container.Border = 5;
                container.FixedSize = true;
                container.PackStart = true;
                container.Size = new System.Drawing.Size(206, 530);
                Button[] buttons = new Button[3];
                for (int i = 0; i < buttons.Length; i++)
                {
                    buttons[i] = new Button();
                    buttons[i].Size = new System.Drawing.Size(196, 20);
                    container.Controls.Add(buttons[i]);
                }
                UserControl view = new UserControl();
                view.Controls.Add(container);
                form.Controls.Add(view);
                form.Show();
                // The form is shown first and the view then hidden, so Recompute below runs on a
                // hidden view.
                view.Hide();

                // as a screen does it: hide a button and recompute while the view is still hidden, then show the view
                buttons[1].Visible = false;
                container.Recompute();
                view.Visible = true;

                // Border 5 puts the first button at 5; the hidden button takes no room, so the
                // third follows at 5 + 20 + 10 = 35.
                Assert.Equal(new System.Drawing.Point(5, 5), buttons[0].Location);
                Assert.Equal(new System.Drawing.Point(5, 35), buttons[2].Location);
                // 60 is the third button's bottom, 35 + 20 = 55, plus the border of 5.
                Assert.Equal(60, container.Height);
            }
        }
    }
}
