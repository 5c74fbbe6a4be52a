/*
 * A form view for entering a new product number and showing that product's description as the user
 * types. Each text change calls the NewProductChanged delegate with the current text and puts the
 * returned string into the description label. OK hands the current text to OkButtonClicked, and
 * cancel calls CancelButtonClicked. The caller supplies all three delegates and the captions. The
 * view holds no state beyond its controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
	/// <summary>
	/// enter new product
	/// </summary>
	public class RededicEnterProductView: BabelView
	{
		public RededicEnterProductView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// needed for rededicating data (Babel.204)
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			// Passes the text as it is at click time, so the handler gets the product without
			// reading NewProduct.
			if (OkButtonClicked != null)
				OkButtonClicked(newProductTextBox.Text);			
		}
		
		/// <summary>
		/// needed for rededicating data (Babel.204)
		/// </summary>
		private void cancelButton_Click(object sender, EventArgs e)
		{
			if (CancelButtonClicked != null)
				CancelButtonClicked();
		}
	
		/// <summary>
		/// needed for rededicating data (Babel.204)
		/// </summary>
		private void newProductTextBox_TextChanged(object sender, EventArgs e)
		{
			// If no lookup delegate is assigned, the description label keeps whatever text it last
			// had.
			if (NewProductChanged != null)
			{
				string description = NewProductChanged(newProductTextBox.Text);
				// An empty result is shown as a placeholder; for example, a lookup returning ""
				// for text "123" shows "--".
				productDescriptionLabel.Text = (description.Equals(String.Empty)? "--" : description);
			}
		}
			
		/// <summary>
		/// LanguageLab Infos for new product label
		/// </summary>
		public string NewProductLabelText
		{
			set { newProductLabel.Text = value; }
		}

		/// <summary>
		/// Languages OkButton Text
		/// </summary>
		public string OkButtonText
		{
			set { okButton.Text = value; }
		}
	
		/// <summary>
		/// Languages CancelButton Text
		/// </summary>
		public string CancelButtonText
		{
			set {cancelButton.Text = value; }
		}
		
		/// <summary>
		/// rededicate enter product - new product
		/// </summary>
		public string NewProduct
		{
			get { return newProductTextBox.Text; }
			// Setting this changes the text box text, which raises TextChanged and so runs the
			// description lookup too.
			set { newProductTextBox.Text = value; }
		}
		
		/// <summary>
		/// LanguageLab Infos for product description label
		/// </summary>
		public string ProductDescritpionLabel
		{
			// The next change in the text box overwrites this label when a lookup delegate is
			// assigned.
			set { productDescriptionLabel.Text = value; }
		}
		
		/// <summary>
		/// Set the focus to the New product TextBox
		/// </summary>
		public void SetInputFocus()
		{
			base.Control2Focus = this.newProductTextBox;
		}
		
		public delegate void OkButtonClickedEventHandler(string product);	
		public OkButtonClickedEventHandler OkButtonClicked;
		
		public delegate void CancelButtonClickedEventHandler();
		public CancelButtonClickedEventHandler CancelButtonClicked;
		
		public delegate string NewProductChangedEvent(string product);
		/// <summary>
		/// The string returned by the assigned delegate becomes the label text, so this works as a
		/// callback, not a notification.
		/// </summary>
		public NewProductChangedEvent NewProductChanged;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label newProductLabel;
		private BabelTextBox newProductTextBox;
		private BabelButton okButton;
		private BabelButton cancelButton;
		private System.Windows.Forms.Label productDescriptionLabel;

		/// <summary>
		/// Only the text box has a TextChanged handler, so the description updates on every edit.
		/// </summary>
		private void InitializeComponent()
		{
			this.newProductLabel = new System.Windows.Forms.Label();
			this.newProductTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
			this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
			this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
			this.productDescriptionLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// newProductLabel
			// 
			this.newProductLabel.Location = new System.Drawing.Point(3, 35);
			this.newProductLabel.Name = "newProductLabel";
			this.newProductLabel.Size = new System.Drawing.Size(235, 20);
			this.newProductLabel.Text = "new product";
			// 
			// newProductTextBox
			// 
			this.newProductTextBox.Location = new System.Drawing.Point(3, 55);
			this.newProductTextBox.Name = "newProductTextBox";
			this.newProductTextBox.SelectTextOnFocus = true;
			this.newProductTextBox.Size = new System.Drawing.Size(231, 21);
			this.newProductTextBox.TabIndex = 1;
			this.newProductTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.Integer;
			this.newProductTextBox.TextChanged += new System.EventHandler(this.newProductTextBox_TextChanged);
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(3, 175);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(231, 20);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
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
			// productDescriptionLabel
			// 
			this.productDescriptionLabel.Location = new System.Drawing.Point(3, 83);
			this.productDescriptionLabel.Name = "productDescriptionLabel";
			this.productDescriptionLabel.Size = new System.Drawing.Size(231, 60);
			this.productDescriptionLabel.Text = "product description";
			// 
			// RededicEnterProductView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.productDescriptionLabel);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.newProductTextBox);
			this.Controls.Add(this.newProductLabel);
			this.Name = "RededicEnterProductView";
			this.ResumeLayout(false);
		}
		#endregion	
	}
}
