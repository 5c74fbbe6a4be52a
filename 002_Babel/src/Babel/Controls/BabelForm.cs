using System;
using System.Drawing;
using System.Windows.Forms;
using Vallalor.Babel.Battery;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.OS;
using Vallalor.Babel.Wireless;

namespace Vallalor.Babel.Controls
{
    /// <summary>
    /// The main frame of Babel: title, status and logo on top, the action text below,
    /// and the current view under them. Enter and Escape go to the Navigator's handlers,
    /// a tap on the logo shows the Navigator's info form, a double tap asks for the settings.
    /// </summary>
    public class BabelForm : Form
    {
        #region private members

        private Panel headerPanel;
        private Label titleLabel;
        private Label statusLabel;
        private PictureBox logoPictureBox;
        private Label actionLabel;
        private Panel viewPanel;

        #endregion

        /// <summary>
        /// The logo was tapped twice: the program shows its settings
        /// </summary>
        public event EventHandler SettingsRequested;

        #region constructor

        public BabelForm()
        {
            InitializeComponent();
            UpdateLogo(0);

            WaitCursor.SetHandler(new EventHandler(WaitCursorRequested));
            BatteryStatus.Init();
            BatteryStatus.SetStatusHandler(new EventHandler(StatusChanged));
            DbStatus.SetStatusHandler(new EventHandler(StatusChanged));
            BabelEventHandler.ButtonEventHandler = new ButtonEventHandler(ButtonClicked);
        }

        #endregion

        #region designer

        /// <summary>
        /// Lay out the frame: a handheld's 240x320 screen less its 26 pixel task bar (the views put
        /// their last buttons at 225 to 245 under the 45 pixels of title and action), scaled on a large screen
        /// </summary>
        private void InitializeComponent()
        {
            int scale = HardwareType.Instance.ScreenScaleFactor;
            headerPanel = new Panel();
            titleLabel = new Label();
            statusLabel = new Label();
            logoPictureBox = new PictureBox();
            actionLabel = new Label();
            viewPanel = new Panel();
            SuspendLayout();
            // 
            // titleLabel
            // 
            titleLabel.Dock = DockStyle.Fill;
            titleLabel.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            titleLabel.ForeColor = Color.White;
            titleLabel.Name = "titleLabel";
            // 
            // statusLabel
            // 
            statusLabel.Dock = DockStyle.Right;
            statusLabel.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            statusLabel.ForeColor = Color.White;
            statusLabel.Name = "statusLabel";
            statusLabel.Width = 80 * scale;
            // 
            // logoPictureBox
            // 
            logoPictureBox.Dock = DockStyle.Right;
            logoPictureBox.Name = "logoPictureBox";
            logoPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            logoPictureBox.Width = 26 * scale;
            logoPictureBox.Click += new EventHandler(LogoClicked);
            logoPictureBox.DoubleClick += new EventHandler(LogoDoubleClicked);
            // 
            // headerPanel
            // 
            headerPanel.BackColor = SystemColors.ActiveCaption;
            headerPanel.Controls.Add(titleLabel);
            headerPanel.Controls.Add(statusLabel);
            headerPanel.Controls.Add(logoPictureBox);
            headerPanel.Dock = DockStyle.Top;
            headerPanel.Height = 27 * scale;
            headerPanel.Name = "headerPanel";
            // 
            // actionLabel
            // 
            actionLabel.BackColor = SystemColors.Highlight;
            actionLabel.Dock = DockStyle.Top;
            actionLabel.ForeColor = SystemColors.HighlightText;
            actionLabel.Height = 18 * scale;
            actionLabel.Name = "actionLabel";
            // 
            // viewPanel
            // 
            viewPanel.Dock = DockStyle.Fill;
            viewPanel.Name = "viewPanel";
            // 
            // BabelForm
            // 
            ClientSize = new Size(240 * scale, 294 * scale);
            Controls.Add(viewPanel);
            Controls.Add(actionLabel);
            Controls.Add(headerPanel);
            KeyPreview = true;
            Name = "BabelForm";
            Text = "Babel";
            ResumeLayout(false);
        }

        #endregion

        #region public methods

        /// <summary>
        /// The logo shown in the frame, for the dialogs to show it too
        /// </summary>
        public Image GetLogoImage()
        {
            return logoPictureBox.Image;
        }

        /// <summary>
        /// Show the logo with the given index
        /// </summary>
        /// <param name="logoIndex">index of the logo (babelconfig.xml, logo)</param>
        public void UpdateLogo(int logoIndex)
        {
            logoPictureBox.Image = BabelBasicResources.GetLogo(logoIndex);
        }

        /// <summary>
        /// Start the wireless connection and show its state
        /// </summary>
        public void InitWireless()
        {
            if (WirelessConnection.IsInitial)
            {
                WirelessConnection.Init();
                WirelessConnection.SetStatusHandler(new EventHandler(StatusChanged));
            }

            UpdateStatus();
        }

        #endregion

        #region Navigator

        /// <summary>
        /// Text of the action bar
        /// </summary>
        internal string ActionText
        {
            set { actionLabel.Text = value; }
        }

        /// <summary>
        /// Title in the header
        /// </summary>
        internal string Title
        {
            set { titleLabel.Text = value; }
        }

        /// <summary>
        /// Host a view, hidden until its action shows it
        /// </summary>
        internal void AddView(BabelView view)
        {
            view.Visible = false;
            view.Dock = DockStyle.Fill;
            viewPanel.Controls.Add(view);
        }

        #endregion

        #region events

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            UpdateStatus();
        }

        /// <summary>
        /// Enter and Escape go to the handlers the current action set in the Navigator
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                Navigator.EnterActionHandler handler = Navigator.EnterHandler;
                if (handler != null)
                {
                    handler();
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                Navigator.EscapeActionHandler handler = Navigator.EscapeHandler;
                if (handler != null)
                {
                    handler();
                }
            }
        }

        /// <summary>
        /// A BabelButton was clicked: drop the key messages still waiting, so that the key
        /// that clicked it does not act again
        /// </summary>
        private void ButtonClicked(object sender, EventArgs e)
        {
            KeyEventBlocker.BlockMessages(Handle);
        }

        private void LogoClicked(object sender, EventArgs e)
        {
            if (Navigator.InfoForm != null)
            {
                Navigator.InfoForm.Show();
            }
        }

        private void LogoDoubleClicked(object sender, EventArgs e)
        {
            EventHandler handler = SettingsRequested;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// WaitCursor shown (sender true) or hidden (sender false)
        /// </summary>
        private void WaitCursorRequested(object sender, EventArgs e)
        {
            Cursor.Current = (bool)sender ? Cursors.WaitCursor : Cursors.Default;
        }

        /// <summary>
        /// Battery, database or wireless state changed, maybe on another thread
        /// </summary>
        private void StatusChanged(object sender, EventArgs e)
        {
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(UpdateStatus));
            }
        }

        private void UpdateStatus()
        {
            string status = DbStatus.IsActive ? "DB " : String.Empty;
            if (!WirelessConnection.IsInitial)
            {
                status += WirelessConnection.HasConnection() ? "W:" + WirelessConnection.Percent + "% " : "W:- ";
            }

            if (BatteryStatus.IsAvailable)
            {
                status += "B:" + BatteryStatus.Percent + "%";
            }

            statusLabel.Text = status;
        }

        #endregion
    }
}
