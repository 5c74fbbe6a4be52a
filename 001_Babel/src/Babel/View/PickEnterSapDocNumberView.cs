/*
 * A form view for entering a delivery number of up to 10 characters. The caller sets the captions
 * through the write-only text properties and assigns the OkClicked and CancelClicked delegate
 * fields. It then reads Number once OK fires. The button click handlers only forward to those
 * delegates; the view itself does nothing with the entered value.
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
	/// enter delivery document number
	/// </summary>
	public class PickEnterSapDocNumberView : BabelView
	{
		public PickEnterSapDocNumberView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// LanguageLab Infos for entering delivery number
		/// </summary>
		public string TourDeliveryLabelText
		{
			set { tourDeliveryLabel.Text = value; }
		}

		/// <summary>
		/// LanguageLab Infos for the ok button
		/// </summary>
		public string OkButtonText
		{
			set { okButton.Text = value; }
		}
	
		/// <summary>
		/// LanguageLab Infos for the cancel button
		/// </summary>
		public string CancelButtonText
		{
			set {cancelButton.Text = value; }
		}
		
		/// <summary>
		/// delivery number 
		/// </summary>
		public string Number
		{
			get { return tourDeliveryTextBox.Text; }
			// Writes straight into the text box, so a caller can prefill or clear the entry before
			// showing the view.
			set { tourDeliveryTextBox.Text = value; }
		}
		
		/// <summary>
		/// Ok button was pressed
		/// </summary>
		public delegate void OkClickedEventHandler();
		/// <summary>
		/// This is a public delegate field, not an event, so assigning with = replaces any earlier
		/// handler.
		/// </summary>
		public OkClickedEventHandler OkClicked;
		
		/// <summary>
		/// Cancel button was pressed
		/// </summary>
		public delegate void CancelClickedEventHandler();
		public CancelClickedEventHandler CancelClicked;
		
		#region UI
		private void okButton_Click (object sender, EventArgs e)
		{
			// With no handler assigned, a click does nothing.
			if (OkClicked != null)
				OkClicked();
		}

		private void cancelButton_Click (object sender, EventArgs e)
		{
			if (CancelClicked != null)
				CancelClicked();
		}
		#endregion
		
		/// <summary>
		/// Set the focus to the tourDeliveryTextBox
		/// </summary>
		public void SetInputFocus()
		{
			// Only stores the text box in the inherited Control2Focus property; no focus call is
			// made here.
			base.Control2Focus = this.tourDeliveryTextBox;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on the disposing path, not from a finalizer.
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
		private System.Windows.Forms.Label tourDeliveryLabel;
		private BabelTextBox tourDeliveryTextBox;
		private BabelButton okButton;
		private BabelButton cancelButton;

		/// <summary>
		/// MaxLength caps typed input at 10 characters, and the tab order runs text box, OK, then
		/// cancel.
		/// </summary>
		private void InitializeComponent()
		{
			this.tourDeliveryLabel = new System.Windows.Forms.Label();
			this.tourDeliveryTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
			this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
			this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
			this.SuspendLayout();
			// 
			// tourDeliveryLabel
			// 
			this.tourDeliveryLabel.Location = new System.Drawing.Point(3, 35);
			this.tourDeliveryLabel.Name = "tourDeliveryLabel";
			this.tourDeliveryLabel.Size = new System.Drawing.Size(231, 20);
			this.tourDeliveryLabel.Text = "delivery:";
			// 
			// tourDeliveryTextBox
			// 
			this.tourDeliveryTextBox.Location = new System.Drawing.Point(3, 55);
			this.tourDeliveryTextBox.MaxLength = 10;
			this.tourDeliveryTextBox.Name = "tourDeliveryTextBox";
			this.tourDeliveryTextBox.SelectTextOnFocus = true;
			this.tourDeliveryTextBox.Size = new System.Drawing.Size(231, 21);
			this.tourDeliveryTextBox.TabIndex = 0;
			this.tourDeliveryTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.Integer;
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(3, 175);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(231, 20);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "ok";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(3, 225);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(231, 20);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// PickEnterSapDocNumberView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.tourDeliveryTextBox);
			this.Controls.Add(this.tourDeliveryLabel);
			this.Name = "PickEnterSapDocNumberView";
			this.ResumeLayout(false);
		}
		#endregion	
	}
}
