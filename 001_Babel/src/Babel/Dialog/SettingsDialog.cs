/*
 * Full-screen settings dialog for the serial port and an RGB background color, with its inputs
 * locked until a password is entered. Show localizes the labels, lists the available serial ports,
 * preselects one, loads the current color and then blocks in ShowDialog. OK writes the chosen
 * values to the HardwareType singleton and rewrites its configuration file only if something was
 * taken. With KeyPreview on, a form-level key handler maps End/Escape, Enter and the arrow keys to
 * button clicks and focus moves.
 */
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;

using Vallalor.Babel.BO;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Session;
using Vallalor.Utils.Logger;
using Vallalor.Babel.Resources;

using System.Drawing;

namespace Vallalor.Babel.Dialog
{
    public class SettingsDialog : System.Windows.Forms.Form
    {
        private static BabelResourceManager manager = BabelResourceManager.Instance;
        private static readonly ILogger log = LogManager.GetLogger();
        /// <summary>
        /// The password box text must equal this constant exactly, by ordinal comparison, before
        /// the inputs are enabled.
        /// </summary>
        private const string masterPassword = "0815";
        /// <summary>
        /// Static, so it is shared by every instance; it is set through the static FormWindowState
        /// property and applied on each call to Show.
        /// </summary>
        private static System.Windows.Forms.FormWindowState windowState = System.Windows.Forms.FormWindowState.Maximized;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label dummyLabel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label labelActionDummy;
        private Vallalor.Babel.CustomControls.BabelButton okButton;
        private Vallalor.Babel.CustomControls.BabelButton cancelButton;
        private System.Windows.Forms.Label passWordLabel;
        private Vallalor.Babel.CustomControls.BabelTextBox passWordTextBox;
        private Label comportLabel;
        private BabelTextBox bgRedTextBox;
        private Label bgColorLabel;
        private Label bgColor;
        private ComboBox comPortComboBox;
        private BabelTextBox bgBlueTextBox;
        private BabelTextBox bgGreenTextBox;

        public SettingsDialog()
        {
            //
            // Required for Windows Form Designer support
            //

            this.InitializeComponent();

            this.pictureBox1.Image = Vallalor.Babel.Navigation.Navigator.Form.GetLogoImage();

            this.passWordTextBox.Text = string.Empty;

            // OK and all the settings inputs start disabled; the cancel button stays usable.
            this.InputEnabled = false;
            // KeyPreview routes key presses to KeyPressed at form level, whichever child has
            // focus.
            this.KeyDown += this.KeyPressed;
            this.KeyPreview = true;
        }

        #region WindowState

        public static FormWindowState FormWindowState
        {
            set { windowState = value; }
        }

        #endregion //WindowState

        #region InputEnabled

        /// <summary>
        /// Reads back only the OK button's state, but the setter switches OK, the port box and the
        /// three color boxes together.
        /// </summary>
        bool InputEnabled
        {
            get { return okButton.Enabled; }
            set
            {
                okButton.Enabled = comPortComboBox.Enabled = bgRedTextBox.Enabled = bgGreenTextBox.Enabled = bgBlueTextBox.Enabled = value;
            }
        }

        #endregion //InputEnabled

        /// <summary>
        /// Refreshes the texts, ports and color on every call, then opens modally and returns only
        /// after the dialog closes.
        /// </summary>
        public void Show()
        {
            titleLabel.Text = manager.GetString("SETTINGS");
            okButton.Text = manager.GetString("OK");
            cancelButton.Text = manager.GetString("CANCEL");
            passWordLabel.Text = manager.GetString("PASSWORD");
            comportLabel.Text = manager.GetString("COMPORT");
            bgColorLabel.Text = manager.GetString("BG_COLOR");

            this.WindowState = windowState;


            string[] ports = SerialPort.GetPortNames();
            this.comPortComboBox.Items.Clear();

            BO.User user = Vallalor.Babel.Session.BabelSession.Instance.User;
            foreach (string port in ports)
            {
                this.comPortComboBox.Items.Add(port);
                // The port matching HardwareType's ComPort always wins, while the user's COM_PORT
                // parameter applies only if nothing is selected yet. For example, with ports COM1
                // and COM3, hardware COM3 and user COM1, COM1 is selected first and then replaced
                // by COM3.
                if (port.Equals(HardwareType.Instance.ComPort) || (user != null && port.Equals(user.GetParameterValue("COM_PORT")) && this.comPortComboBox.SelectedItem == null))
                {
                    this.comPortComboBox.SelectedItem = port;
                }
            }

            Color bg = HardwareType.Instance.BackgroundColor;
            // Setting these texts fires bgTextBox_TextChanged, so the preview updates as each
            // channel is filled.
            this.bgRedTextBox.Text = bg.R.ToString();
            this.bgGreenTextBox.Text = bg.G.ToString();
            this.bgBlueTextBox.Text = bg.B.ToString();
            this.bgColor.BackColor = bg;

            this.passWordTextBox.Focus();

            ShowDialog();
        }

        #region cancel-Btn

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        #endregion // cancel-Btn

        #region ok-Btn

        /// <summary>
        /// Reached only while the password matches, since that enables OK. A selected port is
        /// always taken. An unparsable or out-of-range color is silently skipped and the stored
        /// color is kept. The config file is written only if at least one value was taken.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            bool changed = false;
            if (this.comPortComboBox.SelectedItem != null)
            {
                HardwareType.Instance.ComPort = (string)this.comPortComboBox.SelectedItem;
                changed = true;
            }

            try
            {
                HardwareType.Instance.BackgroundColor = GetActualColor();
                changed = true;
            }
            catch { }

            if (changed)
                HardwareType.Instance.CreateConfigFile();

            Close();
        }

        #endregion //ok-Btn

        #region passWordTextbox

        private void passWordTextBox_TextChanged(object sender, System.EventArgs e)
        {
            // Checked on every edit, so deleting a single character locks the inputs again.
            this.InputEnabled = this.passWordTextBox.Text.Equals(masterPassword);
        }

        #endregion //passWordTextBox

        #region bgTextBox

        /// <summary>
        /// Intermediate input that cannot form a color, such as an empty box or "300", leaves the
        /// previous preview color in place.
        /// </summary>
        private void bgTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.bgColor.BackColor = GetActualColor();
            }
            catch { }
        }

        private Color GetActualColor()
        {
            // int.Parse throws on non-numeric text, and Color.FromArgb throws ArgumentException
            // for values above 255, which the three-digit MaxLength still allows; callers catch
            // both. Alpha is 255.
            Color bg = Color.FromArgb(int.Parse(this.bgRedTextBox.Text), int.Parse(this.bgGreenTextBox.Text), int.Parse(this.bgBlueTextBox.Text));

            return bg;
        }

        #endregion //bgTextbox

        # region controlsKeyDown

        private void comboBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Marks these keys as handled so the combo box itself does not act on them; the
            // form-level handler decides what they do.
            if (e.KeyCode.Equals(Keys.Enter) ||
                e.KeyCode.Equals(Keys.End) ||
                e.KeyCode.Equals(Keys.Escape))
            {
                e.Handled = true;
            }
        }
        #endregion //controlsKeyDown

        #region pageKeys
        private void KeyPressed(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The focus is found by a recursive search of the child controls, because focus may
            // sit inside panel1.
            Control focusedControl = this.GetFocusedControl(this.Controls);
            switch (e.KeyCode)
            {
                // End and Escape click a focused BabelButton if there is one, and otherwise fall
                // back to Cancel; Enter below falls back to OK instead.
                case Keys.End:
                case Keys.Escape:
                    {
                        e.Handled = true;
                        if (focusedControl != null && focusedControl is BabelButton)
                        {
                            (focusedControl as BabelButton).PerformClick(new EventArgs());
                        }
                        else
                        {
                            cancelButton.PerformClick(new EventArgs());
                        }
                        break;
                    }
                case Keys.Enter:
                    {
                        e.Handled = true;
                        if (focusedControl != null && focusedControl is BabelButton)
                        {
                            (focusedControl as BabelButton).PerformClick(new EventArgs());
                        }
                        else
                        {
                            okButton.PerformClick(new EventArgs());
                        }
                        break;
                    }
                case Keys.Up:
                    {
                        e.Handled = true;
                        this.StepToNextControl(this.Controls, false);
                        break;
                    }
                case Keys.Down:
                    {
                        e.Handled = true;
                        this.StepToNextControl(this.Controls, true);
                        break;
                    }
                case Keys.Left:
                    {
                        // On a focused button, Left is swallowed and does nothing; on other
                        // controls it passes through, for example to move the text cursor.
                        if (focusedControl != null && focusedControl is BabelButton)
                        {
                            e.Handled = true;
                        }
                        break;
                    }
                case Keys.Right:
                    {
                        if (focusedControl != null && focusedControl is BabelButton)
                        {
                            e.Handled = true;
                            (focusedControl as BabelButton).PerformClick(new EventArgs());
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Depth-first search for the focused control, then moves focus to the next or previous tab
        /// stop, searching nested controls and wrapping around at the ends. It returns false,
        /// without moving focus, if nothing is focused.
        /// </summary>
        protected bool StepToNextControl(Control.ControlCollection controls, bool forward)
        {
            foreach (Control control in controls)
            {
                if (control.Focused)
                {
                    SelectNextControl(control, forward, true, true, true);
                    return true;
                }
                else if (control.Controls.Count > 0 && this.StepToNextControl(control.Controls, forward))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first focused control in depth-first order, or null if no control in the
        /// tree has focus.
        /// </summary>
        private Control GetFocusedControl(Control.ControlCollection controls)
        {
            Control focusedControl = null;
            foreach (Control control in controls)
            {
                if (control.Focused)
                {
                    focusedControl = control;
                    break;
                }
                else if (control.Controls.Count > 0)
                {
                    Control innerControl = this.GetFocusedControl(control.Controls);
                    if (innerControl != null)
                    {
                        focusedControl = innerControl;
                        break;
                    }

                }
            }
            return focusedControl;
        }

        #endregion //pageKeys

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only disposing of the designer component container is done here; the base form
            // disposes of its child controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.bgBlueTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.bgGreenTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.bgRedTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.bgColorLabel = new System.Windows.Forms.Label();
            this.bgColor = new System.Windows.Forms.Label();
            this.comPortComboBox = new System.Windows.Forms.ComboBox();
            this.comportLabel = new System.Windows.Forms.Label();
            this.passWordLabel = new System.Windows.Forms.Label();
            this.passWordTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.dummyLabel = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.titleLabel = new System.Windows.Forms.Label();
            this.labelActionDummy = new System.Windows.Forms.Label();
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.bgBlueTextBox);
            this.panel1.Controls.Add(this.bgGreenTextBox);
            this.panel1.Controls.Add(this.bgRedTextBox);
            this.panel1.Controls.Add(this.bgColorLabel);
            this.panel1.Controls.Add(this.bgColor);
            this.panel1.Controls.Add(this.comPortComboBox);
            this.panel1.Controls.Add(this.comportLabel);
            this.panel1.Controls.Add(this.passWordLabel);
            this.panel1.Controls.Add(this.passWordTextBox);
            this.panel1.Location = new System.Drawing.Point(6, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(230, 200);
            // 
            // bgBlueTextBox
            // 
            this.bgBlueTextBox.Location = new System.Drawing.Point(197, 52);
            this.bgBlueTextBox.MaxLength = 3;
            this.bgBlueTextBox.Name = "bgBlueTextBox";
            this.bgBlueTextBox.SelectTextOnFocus = true;
            this.bgBlueTextBox.Size = new System.Drawing.Size(33, 21);
            this.bgBlueTextBox.TabIndex = 7;
            this.bgBlueTextBox.Text = "255";
            this.bgBlueTextBox.TextChanged += this.bgTextBox_TextChanged;
            // 
            // bgGreenTextBox
            // 
            this.bgGreenTextBox.Location = new System.Drawing.Point(156, 52);
            this.bgGreenTextBox.MaxLength = 3;
            this.bgGreenTextBox.Name = "bgGreenTextBox";
            this.bgGreenTextBox.SelectTextOnFocus = true;
            this.bgGreenTextBox.Size = new System.Drawing.Size(33, 21);
            this.bgGreenTextBox.TabIndex = 6;
            this.bgGreenTextBox.Text = "255";
            this.bgGreenTextBox.TextChanged += this.bgTextBox_TextChanged;
            // 
            // bgRedTextBox
            // 
            this.bgRedTextBox.Location = new System.Drawing.Point(115, 52);
            this.bgRedTextBox.MaxLength = 3;
            this.bgRedTextBox.Name = "bgRedTextBox";
            this.bgRedTextBox.SelectTextOnFocus = true;
            this.bgRedTextBox.Size = new System.Drawing.Size(33, 21);
            this.bgRedTextBox.TabIndex = 5;
            this.bgRedTextBox.Text = "255";
            this.bgRedTextBox.TextChanged += this.bgTextBox_TextChanged;
            // 
            // bgColorLabel
            // 
            this.bgColorLabel.Location = new System.Drawing.Point(0, 55);
            this.bgColorLabel.Name = "bgColorLabel";
            this.bgColorLabel.Size = new System.Drawing.Size(114, 30);
            this.bgColorLabel.Text = "Hintergrundfarbe (RGB)";
            // 
            // bgColor
            // 
            this.bgColor.Location = new System.Drawing.Point(115, 78);
            this.bgColor.Name = "bgColor";
            this.bgColor.Size = new System.Drawing.Size(114, 20);
            this.bgColor.Text = string.Empty;
            // 
            // comPortComboBox
            // 
            this.comPortComboBox.Location = new System.Drawing.Point(115, 26);
            this.comPortComboBox.Name = "comPortComboBox";
            this.comPortComboBox.Size = new System.Drawing.Size(114, 22);
            this.comPortComboBox.TabIndex = 4;
            this.comPortComboBox.KeyDown += new KeyEventHandler(this.comboBox_KeyDown);
            // 
            // comportLabel
            // 
            this.comportLabel.Location = new System.Drawing.Point(0, 29);
            this.comportLabel.Name = "comportLabel";
            this.comportLabel.Size = new System.Drawing.Size(114, 20);
            this.comportLabel.Text = "comport";
            // 
            // passWordLabel
            // 
            this.passWordLabel.Location = new System.Drawing.Point(0, 3);
            this.passWordLabel.Name = "passWordLabel";
            this.passWordLabel.Size = new System.Drawing.Size(114, 20);
            this.passWordLabel.Text = "PW";
            // 
            // passWordTextBox
            // 
            this.passWordTextBox.Location = new System.Drawing.Point(115, 0);
            this.passWordTextBox.Name = "passWordTextBox";
            this.passWordTextBox.PasswordChar = '*';
            this.passWordTextBox.SelectTextOnFocus = true;
            this.passWordTextBox.Size = new System.Drawing.Size(114, 21);
            this.passWordTextBox.TabIndex = 3;
            this.passWordTextBox.TextChanged += this.passWordTextBox_TextChanged;
            // 
            // dummyLabel
            // 
            this.dummyLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.dummyLabel.ForeColor = System.Drawing.Color.White;
            this.dummyLabel.Location = new System.Drawing.Point(3, 0);
            this.dummyLabel.Name = "dummyLabel";
            this.dummyLabel.Size = new System.Drawing.Size(201, 20);
            this.dummyLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(210, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(26, 26);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // titleLabel
            // 
            this.titleLabel.BackColor = System.Drawing.SystemColors.Highlight;
            this.titleLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.titleLabel.Location = new System.Drawing.Point(4, 27);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(236, 18);
            this.titleLabel.Text = "label2";
            // 
            // labelActionDummy
            // 
            this.labelActionDummy.BackColor = System.Drawing.SystemColors.Highlight;
            this.labelActionDummy.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelActionDummy.Location = new System.Drawing.Point(0, 27);
            this.labelActionDummy.Name = "labelActionDummy";
            this.labelActionDummy.Size = new System.Drawing.Size(4, 18);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(6, 256);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(230, 30);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "ok";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(6, 287);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(230, 30);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // SettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.labelActionDummy);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.dummyLabel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "SettingsDialog";
            this.Text = "LocalSettingsDialog";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
