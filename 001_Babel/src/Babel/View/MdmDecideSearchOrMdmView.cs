/*
 * Offers three choices (create, search or cancel) under a message, plus two optional check boxes
 * that the caller reads back when it handles the choice. Each button calls one public delegate if
 * that delegate is set; a null delegate makes the click do nothing. The visibility setters also
 * uncheck a box they hide, so its Checked getter reports false and a tick on a hidden box cannot
 * reach the caller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using Vallalor.Babel.BO;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.View
{
	/// <summary>
	/// Summary description for MdmDecideSearchOrMdmView.
	/// </summary>
	public class MdmDecideSearchOrMdmView : BabelView
	{
		public delegate void CreateButtonClickedEventHandler();
		public delegate void SearchButtonClickedEventHandler();
		public delegate void CancelButtonClickedEventHandler();
		/// <summary>
		/// These are plain delegate fields rather than events, so assigning with = replaces any
		/// earlier handler instead of adding one.
		/// </summary>
		public CreateButtonClickedEventHandler CreateButtonClicked;
		public SearchButtonClickedEventHandler SearchButtonClicked;
		public CancelButtonClickedEventHandler CancelButtonClicked;

		#region Designer
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label messageLabel;
        private Vallalor.Babel.CustomControls.BabelButton createButton;
        private Vallalor.Babel.CustomControls.BabelButton searchButton;
		private Vallalor.Babel.CustomControls.BabelButton cancelButton;
		private System.Windows.Forms.CheckBox withTemplateCheckBox;
		private System.Windows.Forms.CheckBox bookSapCheckBox;

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if( components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.messageLabel = new System.Windows.Forms.Label();
			this.createButton = new Vallalor.Babel.CustomControls.BabelButton();
			this.searchButton = new Vallalor.Babel.CustomControls.BabelButton();
			this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
			this.withTemplateCheckBox = new System.Windows.Forms.CheckBox();
			this.bookSapCheckBox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// messageLabel
			// 
			this.messageLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.messageLabel.Location = new System.Drawing.Point(3, 5);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(231, 80);
			this.messageLabel.Text = "not exists";
			this.messageLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// createButton
			// 
			this.createButton.Location = new System.Drawing.Point(3, 150);
			this.createButton.Name = "createButton";
			this.createButton.Size = new System.Drawing.Size(231, 20);
			this.createButton.TabIndex = 1;
			this.createButton.Text = "create a new container";
			this.createButton.Click += new System.EventHandler(this.yesButton_Click);
			// 
			// searchButton
			// 
			this.searchButton.Location = new System.Drawing.Point(3, 187);
			this.searchButton.Name = "searchButton";
			this.searchButton.Size = new System.Drawing.Size(231, 20);
			this.searchButton.TabIndex = 2;
			this.searchButton.Text = "search";
            this.searchButton.Click += new System.EventHandler(this.noButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(3, 225);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(231, 20);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// withTemplateCheckBox
			// 
			this.withTemplateCheckBox.Location = new System.Drawing.Point(3, 90);
			this.withTemplateCheckBox.Name = "withTemplateCheckBox";
			this.withTemplateCheckBox.Size = new System.Drawing.Size(231, 20);
			this.withTemplateCheckBox.TabIndex = 4;
			this.withTemplateCheckBox.Text = "checkBox1";
			// 
			// bookSapCheckBox
			// 
			this.bookSapCheckBox.Location = new System.Drawing.Point(3, 115);
			this.bookSapCheckBox.Name = "bookSapCheckBox";
			this.bookSapCheckBox.Size = new System.Drawing.Size(231, 20);
			this.bookSapCheckBox.TabIndex = 5;
			this.bookSapCheckBox.Text = "checkBox1";
			// 
			// MdmDecideSearchOrMdmView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.bookSapCheckBox);
			this.Controls.Add(this.withTemplateCheckBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.searchButton);
			this.Controls.Add(this.createButton);
			this.Controls.Add(this.messageLabel);
			this.Name = "MdmDecideSearchOrMdmView";
			this.ResumeLayout(false);

		}
		#endregion

		public MdmDecideSearchOrMdmView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Raised by createButton, whose Click is wired to this handler in InitializeComponent
		/// despite the handler's name.
		/// </summary>
		private void yesButton_Click(object sender, System.EventArgs e)
		{
			if (CreateButtonClicked != null)
			{
				CreateButtonClicked();
			}

		}

		/// <summary>
		/// Raised by searchButton, whose Click is wired to this handler in InitializeComponent.
		/// </summary>
		private void noButton_Click(object sender, System.EventArgs e)
		{
			if (SearchButtonClicked != null)
			{
				SearchButtonClicked();
			}
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			if (CancelButtonClicked != null)
			{
				CancelButtonClicked();
			}
		}

		public void SetInputFocus()
		{
			// Hands the create button to the inherited Control2Focus property.
			this.Control2Focus = this.createButton;
		}

		/// <summary>
		/// Sets the text of the create button.
		/// </summary>
		public string CreateButtonText
		{
			set { this.createButton.Text = value; }
		}

		/// <summary>
		/// Sets the text of the search button.
		/// </summary>
		public string SearchButtonText
		{
			set { this.searchButton.Text = value; }
		}

		/// <summary>
		/// Sets the text of the cancel button.
		/// </summary>
		public string CancelButtonText
		{
			set { this.cancelButton.Text = value; }
		}

		/// <summary>
		/// Sets the text of the message label.
		/// </summary>
		public string MessageLabelText
		{
			set { this.messageLabel.Text = value; }
		}

		/// <summary>
		/// Sets the text of the WithTemplateCheckBox
		/// </summary>
		public string WithTemplateCheckBoxText
		{
			set { this.withTemplateCheckBox.Text = value; }
		}

        /// <summary>
        /// Sets the text of the BookSapCheckBox
        /// </summary>
        public string BookSapCheckBoxText
        {
            set { this.bookSapCheckBox.Text = value; }
        }

		/// <summary>
		/// Gets if the WithTemplateCheckBox is checked.
		/// </summary>
		public bool WithTemplateCheckBoxChecked
		{
			// Reads the live box state, which is false after WithTemplateCheckBoxVisible is set to
			// false, until the box is shown and ticked again.
			get { return this.withTemplateCheckBox.Checked; }
		}

        /// <summary>
        /// Gets if the BookSapCheckBox is checked.
        /// </summary>
        public bool BookSapCheckBoxChecked
        {
            get { return this.bookSapCheckBox.Checked; }
        }

		/// <summary>
		/// Sets the visibility of the WithTemplateCheckBox.
		/// </summary>
		public bool WithTemplateCheckBoxVisible
		{
			set
			{
				this.withTemplateCheckBox.Visible = value;
				if(!value)
				{
					// Unchecking on hide keeps WithTemplateCheckBoxChecked from reporting a tick
					// the user can no longer see; showing the box again does not restore the tick.
					this.withTemplateCheckBox.Checked = false;
				}
			}
		}

        /// <summary>
        /// Sets the visibility of the BookSapCheckBox.
        /// </summary>
        public bool BookSapCheckBoxVisible
        {
            set
            {
                this.bookSapCheckBox.Visible = value;
                if (!value)
                {
                    // Follows the same rule as the template box: hiding clears the tick, so
                    // BookSapCheckBoxChecked returns false.
                    this.bookSapCheckBox.Checked = false;
                }
            }
        }
	}
}
