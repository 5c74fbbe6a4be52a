/*
 * Defines the booking-date form: a label, a text box, and OK and Cancel buttons whose clicks
 * invoke the public OkButtonClickedEvent and CancelButtonClickedEvent delegates when set. The
 * controller sets the button texts, reads and writes BookingDate, and calls SetInputFocus to name
 * the text box as the control to focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
	public class SortAreaEnterBookingDateView : Vallalor.Babel.Controls.BabelView
	{
		/// <summary>
		/// These are public delegate fields rather than events, so subscribers combine into them
		/// directly; a click with none attached does nothing.
		/// </summary>
		public OkButtonClickedEventHandler OkButtonClickedEvent;
		public CancelButtonClickedEventHandler CancelButtonClickedEvent;

		private System.ComponentModel.IContainer components;
		private BabelButton okButton;
		private BabelButton cancelButton;
		private BabelTextBox bookingDateTextBox;
		private Label bookingDateLabel;

		public delegate void CancelButtonClickedEventHandler();
		public delegate void OkButtonClickedEventHandler();

		public SortAreaEnterBookingDateView()
		{
			InitializeComponent();
		}

		public string OkButtonText
		{
			set { okButton.Text = value; }
		}

		public string CancelButtonText
		{
			set { cancelButton.Text = value; }
		}

		public string BookingDateLabelText
		{
			set { bookingDateLabel.Text = value; }
		}

		public string BookingDate
		{
			get { return bookingDateTextBox.Text; }
			set { bookingDateTextBox.Text = value; }
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			if (OkButtonClickedEvent != null)
			{
				OkButtonClickedEvent();
			}
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			if (CancelButtonClickedEvent != null)
			{
				CancelButtonClickedEvent();
			}
		}

		public void SetInputFocus()
		{
			// Only records the text box in Control2Focus on the base view.
			Control2Focus = bookingDateTextBox;
		}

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
			this.bookingDateLabel = new Label();
			this.bookingDateTextBox = new BabelTextBox();
			this.cancelButton = new BabelButton();
			this.okButton = new BabelButton();
			this.SuspendLayout();
			// 
			// bookingDateLabel
			// 
			this.bookingDateLabel.Location = new Point(3, 35);
			this.bookingDateLabel.Name = "bookingDateLabel";
			this.bookingDateLabel.Size = new Size(231, 20);
			this.bookingDateLabel.Text = "Booking date:";
			// 
			// bookingDateTextBox
			// 
			this.bookingDateTextBox.Location = new Point(3, 55);
			this.bookingDateTextBox.Name = "bookingDateTextBox";
			this.bookingDateTextBox.SelectTextOnFocus = true;
			this.bookingDateTextBox.Size = new Size(231, 21);
			this.bookingDateTextBox.TabIndex = 1;
			this.bookingDateTextBox.TextBoxType = TextBoxType.AlphaNumeric;
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new Point(3, 225);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(231, 20);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "cancel";
			this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
			// 
			// okButton
			// 
			this.okButton.Location = new Point(3, 175);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(231, 20);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			this.okButton.Click += new EventHandler(this.okButton_Click);
			// 
			// SortAreaEnterBookingDateView
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Controls.Add(this.bookingDateLabel);
			this.Controls.Add(this.bookingDateTextBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Name = "SortAreaEnterBookingDateView";
			this.ResumeLayout(false);
		}
	}
}
