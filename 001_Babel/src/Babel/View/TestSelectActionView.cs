using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.Controls;

namespace Vallalor.Babel.View
{
	/// <summary>
	/// Summary description for TestSelectActionView.
	/// </summary>
	public class TestSelectActionView : BabelView
	{
		/// <summary>
		/// These are public delegate fields rather than events, so any caller can overwrite the
		/// whole subscriber list by plain assignment.
		/// </summary>
		public delegate void OKButtonClickedEventHandler();
		public OKButtonClickedEventHandler OKButtonClicked;

		public delegate void CancelButtonClickedEventHandler();
		public CancelButtonClickedEventHandler CancelButtonClicked;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton testOK;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton scrapContainer;
		private Vallalor.Babel.CustomControls.BabelButton okButton;
		private Vallalor.Babel.CustomControls.BabelTextBox dateTextBox;
		private System.Windows.Forms.Label testDateLabel;
		private Vallalor.Babel.CustomControls.BabelButton cancelButton;
		private System.Windows.Forms.Label scheduledDateLabel;
		private System.Windows.Forms.RadioButton assignTestDate;
		private Vallalor.Babel.CustomControls.BabelTextBox scheduledTextBox;
		private System.Windows.Forms.Label dummysuccessLabel;
		private System.Windows.Forms.Label dummyScrapLabel;
		private System.Windows.Forms.Label dummyScheduleLabel;

		public TestSelectActionView()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// panel1 only exists after InitializeComponent, so this must follow it.
			panel1.BackColor = HardwareType.Instance.LoadedBackgroundColor; 
		}


		/// <summary>
		/// Method to set focus to input control for data entry.
		/// </summary>
		public void SetInputFocus()
		{
			// if the user has to input data
			switch (this.SelectedAction)
			{
				// set the focus to the test date input control
				case 'P':
					this.Control2Focus = dateTextBox;
					break;

				// set the focus to the scheduled test date input
				case 'A':
					this.Control2Focus = scheduledTextBox;
					break;

				// set the focus to the OK button
				default:
					// Reached for 'S', which needs no date entry.
					this.Control2Focus = okButton; 
					break;
			}
		}		

		/// <summary>
		/// This property contains the localized string for the date label.
		/// </summary>
		public string TestDateLabelText
		{
			set{testDateLabel.Text = value;}
		}

		/// <summary>
		/// This property contains the localized string for the scheduled date label.
		/// </summary>
		public string ScheduledTestDateLabelText
		{
			set{scheduledDateLabel.Text = value;}
		}

		/// <summary>
		/// This property contains the localized string for the ok button.
		/// </summary>
		public string OkButtonText
		{
			set{okButton.Text = value;}
		}

		/// <summary>
		/// This property contains the localized string for the cancel button.
		/// </summary>
		public string CancelButtonText
		{
			set{cancelButton.Text = value;}
		}

		/// <summary>
		/// This property contains the localized string for the test OK.
		/// </summary>
		public string TestOKText
		{
			set{testOK.Text = value;}
		}
		
		/// <summary>
		/// This property contains the localized string for the scrapContainer.
		/// </summary>
		public string ScrapContainerText
		{
			set{scrapContainer.Text = value;}
		}

		/// <summary>
		/// This property contains the localized string for the assignTestDate.
		/// </summary>
		public string AssignTestDateText
		{
			set{assignTestDate.Text = value;}
		}

		/// <summary>
		/// This property contains the new test date string.
		/// </summary>
		public string NextImpDate
		{
			get{ return dateTextBox.Text; }
			set{ dateTextBox.Text = value; }
		}

		/// <summary>
		/// This property contains the scheduled test date string.
		/// </summary>
		public string ScheduledTestDate
		{
			get{ return scheduledTextBox.Text; }
			set{ scheduledTextBox.Text = value; }
		}

		/// <summary>
		/// This property returns the input string for the appropriate (scrap, succesful test or scheduled) date.
		/// </summary>
		public string ActionDate
		{
			get
			{
				switch (this.SelectedAction)
				{
					case 'P':
						return dateTextBox.Text;
					case 'A':
						return scheduledTextBox.Text;
					default:
						return string.Empty;
				}
			}
			// The setter always writes dateTextBox, while the getter reads by SelectedAction. A
			// value set while 'A' is selected is not returned, and 'S' always reads as empty.
			set{dateTextBox.Text = value;}
		}

		/// <summary>
		/// This property returns the value of the selected action.
		/// </summary>
		public char SelectedAction
		{
			get
			{
				// Radio buttons in the same panel are mutually exclusive, so at most one check
				// succeeds; 'A' is the fallback when neither testOK nor scrapContainer is checked.
				// testOK starts checked, so a fresh view reports 'P'.
				if (testOK.Checked) return 'P';
				if (scrapContainer.Checked) return 'S';
				return 'A';
			}
		}

		private void testOK_CheckedChanged(object sender, System.EventArgs e)
		{
			// disable the input controls used for date entry if they are not needed
			dateTextBox.Enabled = testOK.Checked;
			// This handler is wired to all three radio buttons, and switching fires it twice (old
			// one unchecked, new one checked). Both enables are recomputed from the current state,
			// so the order of those calls does not matter.
			scheduledTextBox.Enabled = assignTestDate.Checked;
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// With no subscriber the field is null, and invoking it would throw
			// NullReferenceException.
			if( OKButtonClicked != null)
				OKButtonClicked();
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			if( CancelButtonClicked != null)
				CancelButtonClicked();
		}

		#region Vom Forms Designer generierter Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.testOK = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.scheduledTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
			this.scheduledDateLabel = new System.Windows.Forms.Label();
			this.assignTestDate = new System.Windows.Forms.RadioButton();
			this.testDateLabel = new System.Windows.Forms.Label();
			this.dateTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
			this.scrapContainer = new System.Windows.Forms.RadioButton();
			this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
			this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
			this.dummysuccessLabel = new System.Windows.Forms.Label();
			this.dummyScrapLabel = new System.Windows.Forms.Label();
			this.dummyScheduleLabel = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// testOK
			// 
			this.testOK.BackColor = System.Drawing.SystemColors.Highlight;
			this.testOK.Checked = true;
			this.testOK.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.testOK.Location = new System.Drawing.Point(3, 0);
			this.testOK.Name = "testOK";
			this.testOK.Size = new System.Drawing.Size(234, 20);
			this.testOK.TabIndex = 1;
			this.testOK.Text = "confirm successful test";
			this.testOK.CheckedChanged += new System.EventHandler(this.testOK_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.dummyScheduleLabel);
			this.panel1.Controls.Add(this.dummyScrapLabel);
			this.panel1.Controls.Add(this.dummysuccessLabel);
			this.panel1.Controls.Add(this.scheduledTextBox);
			this.panel1.Controls.Add(this.scheduledDateLabel);
			this.panel1.Controls.Add(this.assignTestDate);
			this.panel1.Controls.Add(this.testDateLabel);
			this.panel1.Controls.Add(this.dateTextBox);
			this.panel1.Controls.Add(this.scrapContainer);
			this.panel1.Controls.Add(this.testOK);
			this.panel1.Location = new System.Drawing.Point(0, 2);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(238, 185);
			// 
			// scheduledTextBox
			// 
			this.scheduledTextBox.Location = new System.Drawing.Point(23, 155);
			this.scheduledTextBox.Name = "scheduledTextBox";
			this.scheduledTextBox.SelectTextOnFocus = true;
			this.scheduledTextBox.Size = new System.Drawing.Size(191, 21);
			this.scheduledTextBox.TabIndex = 5;
			this.scheduledTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.Date;
			this.scheduledTextBox.Enabled = false;
			// 
			// scheduledDateLabel
			// 
			this.scheduledDateLabel.Location = new System.Drawing.Point(3, 135);
			this.scheduledDateLabel.Name = "scheduledDateLabel";
			this.scheduledDateLabel.Size = new System.Drawing.Size(231, 20);
			this.scheduledDateLabel.Text = "scheduled test date";
			this.scheduledDateLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// assignTestDate
			// 
			this.assignTestDate.BackColor = System.Drawing.SystemColors.Highlight;
			this.assignTestDate.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.assignTestDate.Location = new System.Drawing.Point(3, 111);
			this.assignTestDate.Name = "assignTestDate";
			this.assignTestDate.Size = new System.Drawing.Size(234, 20);
			this.assignTestDate.TabIndex = 4;
			this.assignTestDate.Text = "assign test date";
			this.assignTestDate.CheckedChanged += new System.EventHandler(this.testOK_CheckedChanged);
			// 
			// testDateLabel
			// 
			this.testDateLabel.Location = new System.Drawing.Point(3, 24);
			this.testDateLabel.Name = "testDateLabel";
			this.testDateLabel.Size = new System.Drawing.Size(231, 20);
			this.testDateLabel.Text = "new test date";
			this.testDateLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// dateTextBox
			// 
			this.dateTextBox.Location = new System.Drawing.Point(23, 44);
			this.dateTextBox.Name = "dateTextBox";
			this.dateTextBox.SelectTextOnFocus = true;
			this.dateTextBox.Size = new System.Drawing.Size(191, 21);
			this.dateTextBox.TabIndex = 2;
			this.dateTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.Date;
			// 
			// scrapContainer
			// 
			this.scrapContainer.BackColor = System.Drawing.SystemColors.Highlight;
			this.scrapContainer.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.scrapContainer.Location = new System.Drawing.Point(3, 74);
			this.scrapContainer.Name = "scrapContainer";
			this.scrapContainer.Size = new System.Drawing.Size(234, 20);
			this.scrapContainer.TabIndex = 3;
			this.scrapContainer.Text = "scrap container";
			this.scrapContainer.CheckedChanged += new System.EventHandler(this.testOK_CheckedChanged);
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(3, 199);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(231, 20);
			this.okButton.TabIndex = 6;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(3, 225);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(231, 20);
			this.cancelButton.TabIndex = 7;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// dummysuccessLabel
			// 
			this.dummysuccessLabel.BackColor = System.Drawing.SystemColors.Highlight;
			this.dummysuccessLabel.Location = new System.Drawing.Point(0, 0);
			this.dummysuccessLabel.Name = "dummysuccessLabel";
			this.dummysuccessLabel.Size = new System.Drawing.Size(4, 20);
			// 
			// dummyScrapLabel
			// 
			this.dummyScrapLabel.BackColor = System.Drawing.SystemColors.Highlight;
			this.dummyScrapLabel.Location = new System.Drawing.Point(0, 74);
			this.dummyScrapLabel.Name = "dummyScrapLabel";
			this.dummyScrapLabel.Size = new System.Drawing.Size(4, 20);
			// 
			// dummyScheduleLabel
			// 
			this.dummyScheduleLabel.BackColor = System.Drawing.SystemColors.Highlight;
			this.dummyScheduleLabel.Location = new System.Drawing.Point(0, 111);
			this.dummyScheduleLabel.Name = "dummyScheduleLabel";
			this.dummyScheduleLabel.Size = new System.Drawing.Size(4, 20);
			// 
			// TestSelectActionView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.panel1);
			this.Name = "TestSelectActionView";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
	}
}
