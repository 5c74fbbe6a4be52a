/*
 * Builds a WinForms login panel where the user enters a user name, a password and a plant code,
 * and ticks a reload-products check box. The controls are laid out in code by InitializeComponent.
 * Callers set label texts, button text, visibility and enabled state through write-only
 * properties, and read the entered values back. Pressing the login button only invokes
 * LoginStartedEvent, and the listener then reads the values itself. Only the User property
 * marshals its access to the UI thread through Invoke; the other properties touch controls
 * directly and need the caller to be on that thread.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Vallalor.Utils.Logger;
using Vallalor.Babel.Resources;
using System.Drawing;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    public class GlLoginView : BabelView
    {
        #region private members

        private static readonly ILogger log = LogManager.GetLogger();
        private delegate string GetUserNameHandler();
        private delegate void SetUserNameHandler(string username);
        private BabelResourceManager manager = BabelResourceManager.Instance;

        private IContainer components;
        private BabelTextBox usrTextBox;
        private Label userLabel;
        private Label passwdLabel;
        private BabelTextBox pwdTextBox;
        private BabelButton okButton;
        private PictureBox pictureBox1;
        private Label plantLabel;
        private BabelTextBox plantTextBox;
        private Label reloadProductsLabel;
        private CheckBox reloadProductsCheckBox;

        /// <summary>
        /// These delegate instances exist so that User can hand them to Invoke when it is called
        /// from another thread.
        /// </summary>
        private SetUserNameHandler UserNameSetter;
        private GetUserNameHandler UserNameGetter;

        #endregion

        #region public events

        public delegate void LoginStartedEventHandler();

        /// <summary>
        /// This is a public delegate field rather than an event, so any holder can replace or call
        /// it. It is null until something is assigned.
        /// </summary>
        public LoginStartedEventHandler LoginStartedEvent;

        #endregion

        #region constructor

        public GlLoginView()
        {
            InitializeComponent();
            // These are bound once here and used only by the cross-thread branches of User.
            UserNameSetter = SetUserName;
            UserNameGetter = GetUserName;
        }

        #endregion

        #region designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GlLoginView));
            usrTextBox = new BabelTextBox();
            userLabel = new Label();
            passwdLabel = new Label();
            pwdTextBox = new BabelTextBox();
            okButton = new BabelButton();
            pictureBox1 = new PictureBox();
            plantLabel = new Label();
            plantTextBox = new BabelTextBox();
            reloadProductsLabel = new Label();
            reloadProductsCheckBox = new CheckBox();
            SuspendLayout();
            // 
            // usrTextBox
            // 
            usrTextBox.Location = new Point(120, 5);
            usrTextBox.MaxLength = 12;
            usrTextBox.Name = "usrTextBox";
            usrTextBox.SelectTextOnFocus = true;
            usrTextBox.Size = new Size(114, 21);
            usrTextBox.TabIndex = 0;
            usrTextBox.TextBoxType = (TextBoxType)3;
            // 
            // userLabel
            // 
            userLabel.Location = new Point(3, 8);
            userLabel.Name = "userLabel";
            userLabel.Size = new Size(114, 20);
            userLabel.Text = "user";
            // 
            // passwdLabel
            // 
            passwdLabel.Location = new Point(3, 34);
            passwdLabel.Name = "passwdLabel";
            passwdLabel.Size = new Size(114, 20);
            passwdLabel.Text = "passwd";
            // 
            // pwdTextBox
            // 
            pwdTextBox.Location = new Point(120, 31);
            pwdTextBox.MaxLength = 32;
            pwdTextBox.Name = "pwdTextBox";
            pwdTextBox.PasswordChar = '*';
            pwdTextBox.SelectTextOnFocus = true;
            pwdTextBox.Size = new Size(114, 21);
            pwdTextBox.TabIndex = 1;
            pwdTextBox.TextBoxType = (TextBoxType)3;
            // 
            // okButton
            // 
            okButton.Location = new Point(3, 112);
            okButton.Name = "okButton";
            okButton.Size = new Size(231, 20);
            okButton.TabIndex = 4;
            okButton.Text = "login";
            okButton.Click += OkButtonClick;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new Point(3, 137);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(231, 108);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // plantLabel
            // 
            plantLabel.Location = new Point(3, 60);
            plantLabel.Name = "plantLabel";
            plantLabel.Size = new Size(114, 20);
            plantLabel.Text = "plant";
            // 
            // plantTextBox
            // 
            plantTextBox.Location = new Point(120, 57);
            plantTextBox.MaxLength = 4;
            plantTextBox.Name = "plantTextBox";
            plantTextBox.SelectTextOnFocus = true;
            plantTextBox.Size = new Size(114, 21);
            plantTextBox.TabIndex = 2;
            plantTextBox.TextBoxType = (TextBoxType)3;
            // 
            // reloadProductsLabel
            // 
            reloadProductsLabel.Location = new Point(3, 86);
            reloadProductsLabel.Name = "reloadProductsLabel";
            reloadProductsLabel.Size = new Size(111, 20);
            reloadProductsLabel.Text = "reload all products";
            // 
            // reloadProductsCheckBox
            // 
            reloadProductsCheckBox.Location = new Point(120, 83);
            reloadProductsCheckBox.Name = "reloadProductsCheckBox";
            reloadProductsCheckBox.Size = new Size(25, 20);
            reloadProductsCheckBox.TabIndex = 3;
            // 
            // GlLoginView
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(reloadProductsCheckBox);
            Controls.Add(reloadProductsLabel);
            Controls.Add(plantTextBox);
            Controls.Add(plantLabel);
            Controls.Add(pictureBox1);
            Controls.Add(okButton);
            Controls.Add(pwdTextBox);
            Controls.Add(passwdLabel);
            Controls.Add(userLabel);
            Controls.Add(usrTextBox);
            Name = "GlLoginView";
            ResumeLayout(false);
        }

        #endregion
	
        #region public properties

        public string UserLabelText
        {
            set { userLabel.Text = value; }
        }

        public string PasswdLabelText
        {
            set { passwdLabel.Text = value; }
        }

        public string PlantLabelText
        {
            set { plantLabel.Text = value; }
        }

        public string OkButtonText
        {
            set { okButton.Text = value; }
        }

        public string User
        {
            get
            {
                // Invoke runs GetUserName on the UI thread. That method re-enters this getter,
                // where InvokeRequired is now false, so the text box is read directly.
                if (InvokeRequired)
                {
                    // user interface must be handled in main thread
                    return (string) Invoke(UserNameGetter);
                }
                else
                {
                    return usrTextBox.Text;
                }
            }

            set
            {
                // The marshalled path goes through SetUserName, which also moves the focus. The
                // direct branch below only sets the text.
                if (InvokeRequired)
                {
                    // user interface must be handled in main thread
                    Invoke(UserNameSetter, new object[] {value});
                }
                else
                {
                    usrTextBox.Text = value;
                }
            }
        }

        public string Passwd
        {
            get { return pwdTextBox.Text; }
            set { pwdTextBox.Text = value; }
        }

        public string Plant
        {
            get { return plantTextBox.Text; }
            set { plantTextBox.Text = value; }
        }

        public bool PlantVisible
        {
            set { plantLabel.Visible = plantTextBox.Visible = value; }
        }

        public bool EnabledLogin
        {
            // A single chained assignment switches every input and the button together. The labels
            // and the picture are not affected.
            set { usrTextBox.Enabled = pwdTextBox.Enabled = okButton.Enabled = plantTextBox.Enabled = reloadProductsCheckBox.Enabled = value; }
        }

        public bool ReloadProductsVisible
        {
            set { reloadProductsLabel.Visible = reloadProductsCheckBox.Visible = value; }
        }

        public bool ReloadProductsCheckboxChecked
        {
            get { return reloadProductsCheckBox.Checked; }
            set { reloadProductsCheckBox.Checked = value; }
        }

        public string ReloadProductsLabelText
        {
            set { reloadProductsLabel.Text = value; }
        }

        #endregion

        #region UI events

        private void OkButtonClick(object sender, EventArgs e)
        {
            // With no listener assigned, a click does nothing.
            if (LoginStartedEvent != null)
            {
                LoginStartedEvent();
            }
        }

        /// <summary>
        /// Focus goes to the password box whenever a user name is already present, for example
        /// after User was set to a remembered name. The chosen control is also recorded in
        /// Control2Focus.
        /// </summary>
        public void SetInputFocus()
        {
            if (usrTextBox.Text.Equals(string.Empty))
            {
                Control2Focus = usrTextBox;
                usrTextBox.Focus();
            }
            else
            {
                Control2Focus = pwdTextBox;
                pwdTextBox.Focus();
            }
        }

        private void SetUserName(string userName)
        {
            // This already runs on the UI thread, so User takes its direct branch here.
            User = userName;
            SetInputFocus();
        }

        private string GetUserName()
        {
            return User;
        }

        #endregion 
    }
}
