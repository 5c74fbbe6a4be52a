/*
 * A Windows Forms view where the user enters a quantity and a batch number for a product, then
 * asks to add or remove it. Captions and the product text are set through write-only properties.
 * The Add and Remove buttons pass the quantity text unparsed and the batch text upper-cased to
 * whichever handler is assigned to the matching public delegate field. The quantity box takes
 * decimal input of up to 14 characters, and the batch box takes alphanumeric input of up to 10.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
	/// <summary>
	/// Summary description for GlEnterQuantityView.
	/// </summary>
	public class GlEnterQuantityView : BabelView
	{
		private System.Windows.Forms.Label productLabel;
		private System.Windows.Forms.Label qtyLabel;
		private Vallalor.Babel.CustomControls.BabelTextBox qtyTextBox;
		private Vallalor.Babel.CustomControls.BabelButton addButton;
		private Vallalor.Babel.CustomControls.BabelButton removeButton;
		private System.Windows.Forms.Label productValueLabel;
		private System.Windows.Forms.Label batchLabel;
		private Vallalor.Babel.CustomControls.BabelTextBox batchTextBox;
		protected System.Windows.Forms.Label unitLabel;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public GlEnterQuantityView()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
		}

		public delegate void AddButtonClickedEventHandler(string qty, string batchNumber);
		/// <summary>
		/// A public delegate field, not an event, so assigning it replaces any earlier handler;
		/// while it is null, clicks do nothing.
		/// </summary>
		public AddButtonClickedEventHandler AddButtonClicked;

		public delegate void RemoveButtonClickedEventHandler(string qty, string batchNumber);
		public RemoveButtonClickedEventHandler RemoveButtonClicked;

		protected virtual void addButton_Click(object sender, System.EventArgs e)
		{
			// The batch is upper-cased before it is passed on, so "ab12" arrives as "AB12".
			if(AddButtonClicked != null)
				AddButtonClicked(this.qtyTextBox.Text, this.batchTextBox.Text.ToUpper());
		}

		private void removeButton_Click(object sender, System.EventArgs e)
		{
			if(RemoveButtonClicked != null)
				RemoveButtonClicked(this.qtyTextBox.Text, this.batchTextBox.Text.ToUpper());
		}

		public string ProductLabelText
		{
			set
			{
				productLabel.Text = value;
			}
		}

		public string QtyLabelText
		{
			set
			{
				qtyLabel.Text = value;
			}
		}

		public string BatchLabelText
		{
			set
			{
				batchLabel.Text = value;
			}
		}

		public string AddButtonText
		{
			set
			{
				addButton.Text = value;
			}
		}

		public string RemoveButtonText
		{
			set
			{
				removeButton.Text = value;
			}
		}



		public string UnitLabelText
		{
			set
			{
				unitLabel.Text = value;
			}
		}
		
		public string Product
		{
			set
			{
				productValueLabel.Text = value;
			}
		}

		public string Quantity
		{
			get
			{
				return this.qtyTextBox.Text;
			}
			set
			{
				this.qtyTextBox.Text = value;
			}
		}

		public string BatchNumber
		{
			get
			{
				// The getter upper-cases but the setter stores the text as given, so setting "x1"
				// reads back as "X1".
				return this.batchTextBox.Text.ToUpper();
			}
			set
			{
				this.batchTextBox.Text = value;
			}
		}

		public bool BatchVisible
		{
			get
			{
				// Only the label's visibility is read back, but the setter keeps the label, the
				// text box's visibility and its Enabled state in step.
				return batchLabel.Visible;
			}
			set
			{
				batchTextBox.Visible = batchTextBox.Enabled = batchLabel.Visible = value;
			}
		}


		public bool RemoveButtonVisible
		{
			set
			{
				// Hiding the button also disables it.
				removeButton.Visible = removeButton.Enabled = value;
			}
		}

		internal void SetInputFocus()
		{
			// Only records the quantity box in the base view's Control2Focus; focus is not moved
			// here.
			Control2Focus = this.qtyTextBox;
		}
		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.productLabel = new System.Windows.Forms.Label();
			this.qtyLabel = new System.Windows.Forms.Label();
			this.qtyTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
			this.addButton = new Vallalor.Babel.CustomControls.BabelButton();
			this.removeButton = new Vallalor.Babel.CustomControls.BabelButton();
			this.productValueLabel = new System.Windows.Forms.Label();
			this.batchLabel = new System.Windows.Forms.Label();
			this.batchTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
			this.unitLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// productLabel
			// 
			this.productLabel.Location = new System.Drawing.Point(3, 5);
			this.productLabel.Name = "productLabel";
			this.productLabel.Size = new System.Drawing.Size(73, 20);
			this.productLabel.Text = "product";
			// 
			// qtyLabel
			// 
			this.qtyLabel.Location = new System.Drawing.Point(3, 88);
			this.qtyLabel.Name = "qtyLabel";
			this.qtyLabel.Size = new System.Drawing.Size(73, 20);
			this.qtyLabel.Text = "quantity";
			// 
			// qtyTextBox
			// 
			this.qtyTextBox.Location = new System.Drawing.Point(83, 85);
			this.qtyTextBox.MaxLength = 14;
			this.qtyTextBox.Name = "qtyTextBox";
			this.qtyTextBox.SelectTextOnFocus = true;
			this.qtyTextBox.Size = new System.Drawing.Size(95, 21);
			this.qtyTextBox.TabIndex = 0;
			this.qtyTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.NumericDecimal;
			// 
			// addButton
			// 
			this.addButton.Location = new System.Drawing.Point(3, 175);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(231, 20);
			this.addButton.TabIndex = 5;
			this.addButton.Text = "Add";
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// removeButton
			// 
			this.removeButton.Location = new System.Drawing.Point(3, 225);
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new System.Drawing.Size(231, 20);
			this.removeButton.TabIndex = 6;
			this.removeButton.Text = "Remove";
			this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
			// 
			// productValueLabel
			// 
			this.productValueLabel.Location = new System.Drawing.Point(83, 5);
			this.productValueLabel.Name = "productValueLabel";
			this.productValueLabel.Size = new System.Drawing.Size(151, 73);
			this.productValueLabel.Text = "oxigene";
			// 
			// batchLabel
			// 
			this.batchLabel.Location = new System.Drawing.Point(3, 123);
			this.batchLabel.Name = "batchLabel";
			this.batchLabel.Size = new System.Drawing.Size(110, 20);
			this.batchLabel.Text = "batch";
			// 
			// batchTextBox
			// 
			this.batchTextBox.Location = new System.Drawing.Point(115, 120);
			this.batchTextBox.MaxLength = 10;
			this.batchTextBox.Name = "batchTextBox";
			this.batchTextBox.SelectTextOnFocus = true;
			this.batchTextBox.Size = new System.Drawing.Size(119, 21);
			this.batchTextBox.TabIndex = 4;
			this.batchTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.AlphaNumeric;
			// 
			// unitLabel
			// 
			this.unitLabel.Location = new System.Drawing.Point(185, 88);
			this.unitLabel.Name = "unitLabel";
			this.unitLabel.Size = new System.Drawing.Size(45, 20);
			// 
			// GlEnterQuantityView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.batchTextBox);
			this.Controls.Add(this.batchLabel);
			this.Controls.Add(this.productValueLabel);
			this.Controls.Add(this.addButton);
			this.Controls.Add(this.removeButton);
			this.Controls.Add(this.qtyTextBox);
			this.Controls.Add(this.qtyLabel);
			this.Controls.Add(this.unitLabel);
			this.Controls.Add(this.productLabel);
			this.Name = "GlEnterQuantityView";
			this.ResumeLayout(false);

		}
	
		#endregion
	}
}
