/*
 * Defines the batch entry form with info, material number and description labels, a batch box, a
 * best-before box, and OK and Cancel buttons. The label and button texts are write-only setters
 * filled by the controller. Batch and BestBeforeDate expose the two boxes, and button clicks call
 * the public OkButtonClicked and CancelButtonClicked delegates when any are attached.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
	public class TollEnterBatchView : Vallalor.Babel.Controls.BabelView
	{
		private System.ComponentModel.IContainer components;
		private Label infoLabel;
		private Label matNrLabel;
		private Label matDescrLabel;
		private Label batchLabel;
		private BabelTextBox batchBox;
		private BabelButton okButton;
		private BabelButton cancelButton;
		private Label bestBeforeLabel;
		private BabelTextBox bestBeforeTextBox;

		public OkButtonClickedEventHandler OkButtonClicked;
		public CancelButtonClickedEventHandler CancelButtonClicked;

		public delegate void CancelButtonClickedEventHandler();
		public delegate void OkButtonClickedEventHandler();

		public TollEnterBatchView() {
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.infoLabel = new Label();
			this.matNrLabel = new Label();
			this.matDescrLabel = new Label();
			this.batchLabel = new Label();
			this.batchBox = new BabelTextBox();
			this.okButton = new BabelButton();
			this.cancelButton = new BabelButton();
			this.bestBeforeLabel = new Label();
			this.bestBeforeTextBox = new BabelTextBox();
			this.SuspendLayout();
			// 
			// infoLabel
			// 
			this.infoLabel.Location = new Point(3, 5);
			this.infoLabel.Name = "infoLabel";
			this.infoLabel.Size = new Size(231, 72);
			this.infoLabel.Text = "needs batch number";
			// 
			// matNrLabel
			// 
			this.matNrLabel.Location = new Point(3, 82);
			this.matNrLabel.Name = "matNrLabel";
			this.matNrLabel.Size = new Size(231, 20);
			this.matNrLabel.Text = "100012201";
			// 
			// matDescrLabel
			// 
			this.matDescrLabel.Location = new Point(3, 102);
			this.matDescrLabel.Name = "matDescrLabel";
			this.matDescrLabel.Size = new Size(231, 50);
			this.matDescrLabel.Text = "Oxygen for med.";
			// 
			// batchLabel
			// 
			this.batchLabel.Location = new Point(3, 163);
			this.batchLabel.Name = "batchLabel";
			this.batchLabel.Size = new Size(114, 20);
			this.batchLabel.Text = "batch number";
			// 
			// batchBox
			// 
			this.batchBox.Location = new Point(120, 160);
			this.batchBox.MaxLength = 10;
			this.batchBox.Name = "batchBox";
			this.batchBox.SelectTextOnFocus = true;
			this.batchBox.Size = new Size(114, 21);
			this.batchBox.TabIndex = 1;
			this.batchBox.TextBoxType = TextBoxType.AlphaNumeric;
			// 
			// okButton
			// 
			this.okButton.Location = new Point(3, 225);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(100, 20);
			this.okButton.TabIndex = 3;
			this.okButton.Text = "OK";
			this.okButton.Click += new EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new Point(134, 225);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(100, 20);
			this.cancelButton.TabIndex = 4;
			this.cancelButton.Text = "cancel";
			this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
			// 
			// bestBeforeLabel
			// 
			this.bestBeforeLabel.Location = new Point(3, 189);
			this.bestBeforeLabel.Name = "bestBeforeLabel";
			this.bestBeforeLabel.Size = new Size(114, 20);
			this.bestBeforeLabel.Text = "best before";
			// 
			// bestBeforeTextBox
			// 
			this.bestBeforeTextBox.Location = new Point(120, 186);
			this.bestBeforeTextBox.Name = "bestBeforeTextBox";
			this.bestBeforeTextBox.SelectTextOnFocus = true;
			this.bestBeforeTextBox.Size = new Size(114, 21);
			this.bestBeforeTextBox.TabIndex = 2;
			this.bestBeforeTextBox.TextBoxType = TextBoxType.AlphaNumeric;
			// 
			// TollEnterBatchView
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Controls.Add(this.bestBeforeTextBox);
			this.Controls.Add(this.bestBeforeLabel);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.batchBox);
			this.Controls.Add(this.batchLabel);
			this.Controls.Add(this.matDescrLabel);
			this.Controls.Add(this.matNrLabel);
			this.Controls.Add(this.infoLabel);
			this.Name = "TollEnterBatchView";
			this.ResumeLayout(false);
		}

		public string Batch {
			// Reading uppercases the text, so the value the caller sees can differ from what the
			// box shows; the box accepts at most 10 characters.
			get { return batchBox.Text.ToUpper(); }
			set { batchBox.Text = value; }
		}

		public string BestBeforeDate {
			get { return bestBeforeTextBox.Text; }
			set { bestBeforeTextBox.Text = value; }
		}

		public string InfoLabelText {
			set { infoLabel.Text = value; }
		}

		public string MatNrLabelText {
			set { matNrLabel.Text = value; }
		}

		public string MatDescrLabelText {
			set { matDescrLabel.Text = value; }
		}

		public string BatchLabelText {
			set { batchLabel.Text = value; }
		}

		public string BestBeforeLabelText {
			set { bestBeforeLabel.Text = value; }
		}

		public string OkButtonText {
			set { okButton.Text = value; }
		}

		public string CancelButtonText {
			set { cancelButton.Text = value; }
		}

		private void okButton_Click(object sender, EventArgs e) {
			if (OkButtonClicked != null) {
				OkButtonClicked();
			}
		}

		private void cancelButton_Click(object sender, EventArgs e) {
			if (CancelButtonClicked != null) {
				CancelButtonClicked();
			}
		}

		public void SetInputFocus() {
			// Names the batch box, tab index 1, as the control to focus; the best-before box
			// follows at tab index 2.
			Control2Focus = batchBox;
		}
	}
}
