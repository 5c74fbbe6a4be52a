/*
 * Shows two masked text boxes for a new password and its repetition, plus an OK button, and
 * exposes both entries through NewPasswd and ReenteredPasswd. The view does no checking of its
 * own: clicking OK only invokes the OkButtonClickedEvent delegate, which leaves any comparison of
 * the two values to the listener. Caption properties let the caller replace the designer's default
 * texts, and SetInputFocus puts the cursor in the first box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Vallalor.Babel.CustomControls;
using Vallalor.Babel.Controls;

namespace Vallalor.Babel.View {
    /// <summary>
    /// View that asks the user to replace the initial password.
    /// </summary>
    public class GlChangePasswdView : BabelView {
        public delegate void OkButtonClickedEventHandler (); 
        /// <summary>
        /// A public delegate field rather than an event, so a new assignment replaces the previous
        /// listener; while it is null, the OK click is ignored.
        /// </summary>
        public OkButtonClickedEventHandler OkButtonClickedEvent;
        private System.Windows.Forms.Label message1Label;
        private System.Windows.Forms.Label message2Label;
        private System.Windows.Forms.Label newPasswdLabel;
        private Vallalor.Babel.CustomControls.BabelTextBox newPasswdTextBox;
        private System.Windows.Forms.Label reenterPasswdLabel;
        private Vallalor.Babel.CustomControls.BabelTextBox reenterPasswdTextBox;
        private Vallalor.Babel.CustomControls.BabelButton okButton;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container only on an explicit Dispose, then always passes the call
        /// on to the base class.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.message1Label = new System.Windows.Forms.Label();
            this.message2Label = new System.Windows.Forms.Label();
            this.newPasswdLabel = new System.Windows.Forms.Label();
            this.newPasswdTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.reenterPasswdLabel = new System.Windows.Forms.Label();
            this.reenterPasswdTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            // 
            // message1Label
            // 
            this.message1Label.Location = new System.Drawing.Point(3, 5);
            this.message1Label.Name = "message1Label";
            this.message1Label.Size = new System.Drawing.Size(231, 24);
            this.message1Label.Text = "initial password.";
            this.message1Label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // message2Label
            // 
            this.message2Label.Location = new System.Drawing.Point(3, 29);
            this.message2Label.Name = "message2Label";
            this.message2Label.Size = new System.Drawing.Size(231, 60);
            this.message2Label.Text = "Please change your password";
            this.message2Label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // newPasswdLabel
            // 
            this.newPasswdLabel.Location = new System.Drawing.Point(3, 93);
            this.newPasswdLabel.Name = "newPasswdLabel";
            this.newPasswdLabel.Size = new System.Drawing.Size(231, 20);
            this.newPasswdLabel.Text = "new password";
            // 
            // newPasswdTextBox
            // 
            this.newPasswdTextBox.Location = new System.Drawing.Point(3, 113);
            this.newPasswdTextBox.MaxLength = 32;
            this.newPasswdTextBox.Name = "newPasswdTextBox";
            this.newPasswdTextBox.PasswordChar = '*';
            this.newPasswdTextBox.SelectTextOnFocus = true;
            this.newPasswdTextBox.Size = new System.Drawing.Size(231, 21);
            this.newPasswdTextBox.TabIndex = 0;
            this.newPasswdTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.NUM;
            // 
            // reenterPasswdLabel
            // 
            this.reenterPasswdLabel.Location = new System.Drawing.Point(3, 154);
            this.reenterPasswdLabel.Name = "reenterPasswdLabel";
            this.reenterPasswdLabel.Size = new System.Drawing.Size(231, 20);
            this.reenterPasswdLabel.Text = "reenter password";
            // 
            // reenterPasswdTextBox
            // 
            this.reenterPasswdTextBox.Location = new System.Drawing.Point(3, 174);
            this.reenterPasswdTextBox.MaxLength = 32;
            this.reenterPasswdTextBox.Name = "reenterPasswdTextBox";
            this.reenterPasswdTextBox.PasswordChar = '*';
            this.reenterPasswdTextBox.SelectTextOnFocus = true;
            this.reenterPasswdTextBox.Size = new System.Drawing.Size(231, 21);
            this.reenterPasswdTextBox.TabIndex = 1;
            this.reenterPasswdTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.NUM;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(3, 225);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(231, 20);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // GlChangePasswdView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.reenterPasswdTextBox);
            this.Controls.Add(this.reenterPasswdLabel);
            this.Controls.Add(this.newPasswdTextBox);
            this.Controls.Add(this.newPasswdLabel);
            this.Controls.Add(this.message2Label);
            this.Controls.Add(this.message1Label);
            this.Name = "GlChangePasswdView";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// InitializeComponent must run before any property is used, since each property
        /// dereferences a control it creates.
        /// </summary>
        public GlChangePasswdView() {
            //This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        private void okButton_Click(object sender, System.EventArgs e) {
            if (OkButtonClickedEvent != null) {
                OkButtonClickedEvent();
            }
        }

        /// <summary>
        /// Records the text box as Control2Focus and also focuses it immediately, rather than only
        /// naming it.
        /// </summary>
        internal void SetInputFocus() {
            this.Control2Focus = newPasswdTextBox;
            newPasswdTextBox.Focus();
        }

        /// <summary>
        /// Returns the raw text; the designer masks it with '*' and caps typed input at 32
        /// characters.
        /// </summary>
        public string NewPasswd {
            get {return newPasswdTextBox.Text;}
            set {newPasswdTextBox.Text = value;}
        }

        public string ReenteredPasswd {
            get {return reenterPasswdTextBox.Text;}
            set {reenterPasswdTextBox.Text = value;}
        }

        public string Message1LabelText {
            set {message1Label.Text = value;}
        }
        public string Message2LabelText {
            set {message2Label.Text = value;}
        }
        public string PasswdLabelText {
            set {newPasswdLabel.Text = value;}
        }

        public string ReenterPasswdLabelText {
            set {reenterPasswdLabel.Text = value;}
        }

        public string OkButtonText {
            set {okButton.Text = value;}
        }
    }
}
