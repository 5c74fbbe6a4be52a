/*
 * Drives the settings dialog end to end. A double click on the login view's logo raises
 * SettingsRequested, whose handler opens the dialog, and a timer polling the open forms fills the
 * dialog in. The test checks that the colour fields and OK start disabled, that typing the
 * password enables them, and that OK writes the new colour to HardwareConfig.xml. The file text
 * and the in-memory colour are saved first and restored in finally.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Session;
using Xunit;

namespace Babel.Tests.UI
{
    /// <summary>
    /// The settings dialog, opened from the main window as Program.Main joins it.
    /// </summary>
    [Collection("Session")]
    public class SettingsDialogTests
    {
        /// <summary>
        /// The file is looked up in the Hardware subfolder beside the assembly that holds
        /// HardwareType.
        /// </summary>
        private static readonly string configFile = Path.Combine(Vallalor.Utils.Path.GetDirectoryName(typeof(HardwareType).Assembly.CodeBase), "Hardware", "HardwareConfig.xml");

        [Fact]
        public void ADoubleTapOnTheLogoOpensTheSettingsWhichSaveANewBackgroundColourOnlyAfterTheMasterPassword()
        {
            Color colour = HardwareType.Instance.BackgroundColor;
            string config = File.ReadAllText(configFile);
            bool closedBeforePassword = false;
            bool openAfterPassword = false;
            try
            {
                using (BabelForm form = UITestSupport.StartNavigator("<view name=\"glLoginView\" class=\"Vallalor.Babel.View.GlLoginView\" action=\"Vallalor.Babel.Action.GlLoginAction\"/>"))
                {
                    // The form only raises the request; this handler is what opens the dialog.
                    form.SettingsRequested += delegate { BabelSession.Instance.DisplaySettingsForm(); };
                    PictureBox logo = (PictureBox)form.Controls.Find("logoPictureBox", true)[0];
                    // The dialog is answered from timer ticks every 200 ms, because the test
                    // expects the double click below to return only after the dialog has closed.
                    Timer timer = new Timer();
                    timer.Interval = 200;
                    timer.Tick += delegate
                    {
                        foreach (Form open in Application.OpenForms)
                        {
                            if (open is SettingsDialog)
                            {
                                // Stopping first keeps a later tick from filling in the dialog
                                // again while it closes.
                                timer.Stop();
                                // This is read before the password is set, and both the red field
                                // and OK must be disabled.
                                closedBeforePassword = !open.Controls.Find("bgRedTextBox", true)[0].Enabled && !open.Controls.Find("okButton", true)[0].Enabled;
                                open.Controls.Find("passWordTextBox", true)[0].Text = "0815";
                                // Setting the text alone must enable the colour field; no key or
                                // button press comes between.
                                openAfterPassword = open.Controls.Find("bgRedTextBox", true)[0].Enabled;
                                open.Controls.Find("bgRedTextBox", true)[0].Text = "10";
                                open.Controls.Find("bgGreenTextBox", true)[0].Text = "20";
                                open.Controls.Find("bgBlueTextBox", true)[0].Text = "30";
                                ((Button)open.Controls.Find("okButton", true)[0]).PerformClick();
                                return;
                            }
                        }
                    };
                    timer.Start();
                    // OnDoubleClick is protected, so it is called by reflection to raise the
                    // logo's DoubleClick without mouse input.
                    typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(logo, new object[] { EventArgs.Empty });
                    timer.Dispose();
                }

                Assert.True(closedBeforePassword);
                Assert.True(openAfterPassword);
                // The match is on exact text, so the attribute order and the space before />
                // matter.
                Assert.Contains("<backgroundColor R=\"10\" G=\"20\" B=\"30\" />", File.ReadAllText(configFile));
            }
            finally
            {
                // Runs even when an assertion fails, so later tests read the original
                // configuration.
                File.WriteAllText(configFile, config);
                HardwareType.Instance.BackgroundColor = colour;
            }
        }
    }
}
