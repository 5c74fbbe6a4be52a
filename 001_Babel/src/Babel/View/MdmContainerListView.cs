/*
 * Shows two caption/value label pairs, a checkbox list of up to five columns, a numeric index box
 * and OK/cancel buttons, and reports user actions through public delegate fields that the caller
 * assigns. The list acts as a single choice: checking a row unchecks the others and passes that
 * row's first-column text to ItemCheckedEvent. VisibleColumns hides trailing columns by zeroing
 * their widths and restores the widths saved in the constructor. It also sets how many strings
 * AddItem requires per row, so it should be called before rows are added.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Vallalor.Babel.View
{
	public class MdmContainerListView : Vallalor.Babel.Controls.BabelView
	{
		public enum Columns
		{
			FirstColumn = 0,
			SecondColumn,
			ThirdColumn,
			FourthColumn,
			FifthColumn,
		}

		public delegate void CancelButtonClickedEventHandler();
		/// <summary>
		/// Callers assign these delegate fields directly. Each click or change handler checks for
		/// null before invoking, so an unassigned field means the action is ignored.
		/// </summary>
		public MdmContainerListView.CancelButtonClickedEventHandler CancelButtonClickedEvent = null;

		public delegate void OkButtonClickedEventHandler();
		public MdmContainerListView.OkButtonClickedEventHandler OkButtonClickedEvent = null;

        public delegate void IndexTextBoxValueChangedEventHandler(string val);
		public MdmContainerListView.IndexTextBoxValueChangedEventHandler IndexChangedEvent = null;

		// Container List
		public delegate void ItemCheckedEventHandler(string index);
		public MdmContainerListView.ItemCheckedEventHandler ItemCheckedEvent = null;

		/// <summary>
		/// This is the exact number of strings AddItem needs per row. It starts at 5 to match all
		/// columns shown, and VisibleColumns sets it to a value from 1 to 5.
		/// </summary>
		private int columnListCount = 5;

		// width definition for column 
		private int firstColumnWidth;
		private int secondColumnWidth;
		private int thirdColumnWidth;
		private int fourthColumnWidth;
		private int fifthColumnWidth;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label manufCylNumberLabel;
		private System.Windows.Forms.Label manufCylNumberValueLabel;
		private System.Windows.Forms.Label containerNumbLabel;
		private System.Windows.Forms.Label containerNumbValueLabel;

		private System.Windows.Forms.ListView containerListView;
		private System.Windows.Forms.ColumnHeader secondColumn;
		private System.Windows.Forms.ColumnHeader thirdColumn;
		private System.Windows.Forms.ColumnHeader fourthColumn;
		private System.Windows.Forms.ColumnHeader fifthColumn;

		private Vallalor.Babel.CustomControls.BabelTextBox indexTextBox;
		private Vallalor.Babel.CustomControls.BabelButton okButton;
		private Vallalor.Babel.CustomControls.BabelButton cancelButton;
		private System.Windows.Forms.ColumnHeader firstColumn;


		public MdmContainerListView() : base()
		{
			// InitializeComponent must run first because it creates the column headers and gives
			// them their widths (25, 60, 56, 41, 33). Those widths are saved here so
			// VisibleColumns can bring a column back after setting its width to 0.
			InitializeComponent();

			// store column width
			this.firstColumnWidth = this.firstColumn.Width;
			this.secondColumnWidth = this.secondColumn.Width;
			this.thirdColumnWidth = this.thirdColumn.Width;
            this.fourthColumnWidth = this.fourthColumn.Width;
			this.fifthColumnWidth = this.fifthColumn.Width;
        }

		public string ManufCylNumberLabelText
		{
			set {this.manufCylNumberLabel.Text = value;}
		}

		public string ManufCylNumber
		{
			set
			{
				this.manufCylNumberValueLabel.Text = value;
				// Both labels are shown first and hidden again only for an empty string. The value
				// must not be null, since calling Equals on it would throw.
				this.manufCylNumberLabel.Visible = this.manufCylNumberValueLabel.Visible = true;
				if (value.Equals(string.Empty)) this.manufCylNumberLabel.Visible = this.manufCylNumberValueLabel.Visible = false;
            }
		}

		public string ContainerNumbLabelText
		{
			set {this.containerNumbLabel.Text = value;}
		}

		public string ContainerNumb
		{
			set 
			{
				this.containerNumbValueLabel.Text = value;
				this.containerNumbValueLabel.Visible = this.containerNumbLabel.Visible = true;
				if (value.Equals(string.Empty)) this.containerNumbValueLabel.Visible = this.containerNumbLabel.Visible = false;
			}
		}

		//Container List
		public string FirstColumnTitle
		{
			set {this.firstColumn.Text = value;}
		}

		public string SecondColumnTitle
		{
			set {this.secondColumn.Text = value;}
		}

		public string ThirdColumnTitle
		{
			set {this.thirdColumn.Text = value;}
		}

		public string FourthColumnTitle
		{
			set {this.fourthColumn.Text = value;}
		}

		public string FifthColumnTitle
		{
			set {this.fifthColumn.Text = value;}
		}

		public string OkButtonText
		{
			set {this.okButton.Text = value;}
		}

		public string CancelButtonText
		{
			set {this.cancelButton.Text = value;}
		}

		public string Index
		{
			// This is the raw text of the numeric box; it is not parsed or validated here.
			get {return this.indexTextBox.Text;}
			set {this.indexTextBox.Text = value;}
		}

		public bool ItemIsSelected
		{
			get
			{
				// Returns true as soon as any row is checked; an empty list gives false.
				foreach (ListViewItem item in this.containerListView.Items)
				{
					if (item.Checked) return true;
				}

				return false;
			}
		}

		public bool OkEnabled
		{
			set {this.okButton.Enabled = value;}
		}

		public bool ManufacturerVisible
		{
			set 
			{
				this.manufCylNumberLabel.Visible = this.manufCylNumberValueLabel.Visible = value;
			}
		}

		public void AddItem(string[] arr)
		{
			// The array length must match columnListCount exactly. For example, after
			// VisibleColumns(ThirdColumn) a five-string array throws, while a three-string array
			// is accepted. Rows added earlier are not checked again.
			if (arr.Length != columnListCount)
			{
				throw new IndexOutOfRangeException(string.Format("AddItem - arraysize {0} expected {1}", arr.Length, this.columnListCount));
			}

			ListViewItem item = new ListViewItem(arr);
			this.containerListView.Items.Add(item);
		}

		public void ClearContainer()
		{
			this.containerListView.Items.Clear();
		}

		public void SelectItem(string index)
		{
			// Rows whose first-column text equals index are checked and all others are unchecked,
			// so an unmatched index clears every check. Setting Checked raises ItemCheck, so
			// containerListView_ItemCheck runs for these changes too.
			foreach (ListViewItem item in this.containerListView.Items)
			{
				if (item.Text.Equals(index))
				{
					item.Checked = true;
				}
				else 
				{
					item.Checked = false;
				}
			}
		}

		public void VisibleColumns(Columns columns)
		{
			// Each case names the last column that stays visible. Columns up to it get their saved
			// widths, and later ones get width 0. For example, ThirdColumn gives widths 25, 60,
			// 56, 0, 0 and a row length of 3. An undefined enum value reaches default and changes
			// nothing.
			switch (columns)
			{
				case Columns.FifthColumn:
					this.firstColumn.Width = this.firstColumnWidth;
					this.secondColumn.Width = this.secondColumnWidth;
					this.thirdColumn.Width = this.thirdColumnWidth;
					this.fourthColumn.Width = this.fourthColumnWidth;
                    this.fifthColumn.Width = this.fifthColumnWidth;
					this.columnListCount = 5;
					break;
				
				case Columns.FourthColumn:
					this.firstColumn.Width = this.firstColumnWidth;
					this.secondColumn.Width = this.secondColumnWidth;
					this.thirdColumn.Width = this.thirdColumnWidth;
                    this.fourthColumn.Width = this.fourthColumnWidth;
					this.fifthColumn.Width = 0;
					this.columnListCount = 4;
					break;
				
				case Columns.ThirdColumn:
					this.firstColumn.Width = this.firstColumnWidth;
					this.secondColumn.Width = this.secondColumnWidth;
                    this.thirdColumn.Width = this.thirdColumnWidth;
					this.fourthColumn.Width = 0;
					this.fifthColumn.Width = 0;
					this.columnListCount = 3;
					break;
				
				case Columns.SecondColumn:
					this.firstColumn.Width = this.firstColumnWidth;
					this.secondColumn.Width = this.secondColumnWidth;
					this.thirdColumn.Width = 0;
					this.fourthColumn.Width = 0;
					this.fifthColumn.Width = 0;
					this.columnListCount = 2;
					break;
				
				case Columns.FirstColumn:
					this.firstColumn.Width = this.firstColumnWidth;
					this.secondColumn.Width = 0;
					this.thirdColumn.Width = 0;
					this.fourthColumn.Width = 0;
					this.fifthColumn.Width = 0;
					this.columnListCount = 1;
					break;

				default:
					break;
			}
		}

		public void SetInputFocus()
		{
			base.Control2Focus = this.indexTextBox;
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			if (this.OkButtonClickedEvent != null)
			{
				// The box is cleared only when a handler is assigned and after it returns, so the
				// handler can still read Index. Clearing raises TextChanged, so IndexChangedEvent
				// then receives an empty string.
				this.OkButtonClickedEvent();

				this.indexTextBox.Text = string.Empty;
			}
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			if (this.CancelButtonClickedEvent != null)
			{
				this.CancelButtonClickedEvent();
			}
		}

		private void indexTextBox_TextChanged(object sender, System.EventArgs e)
		{
            if (this.IndexChangedEvent != null) 
			{
				// This fires on every text change, including changes made through the Index
				// setter.
				this.IndexChangedEvent(this.indexTextBox.Text);
			}
		}

		private void containerListView_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// ItemCheck runs before the state changes, so e.NewValue holds the incoming state.
			// Unchecking the other rows raises ItemCheck for each of them, and each of those
			// reports an empty string. After that, the newly checked row's first-column text is
			// reported. Unchecking a row reports an empty string.
			int currentItem = e.Index;
			string item = string.Empty;
		
			if (e.NewValue == CheckState.Checked)
			{
				for(int i = 0; i < this.containerListView.Items.Count; i++)
				{
					if (i != currentItem) this.containerListView.Items[i].Checked = false;
				}

				item = this.containerListView.Items[currentItem].Text;
			}

			if (this.ItemCheckedEvent != null)
			{
				this.ItemCheckedEvent(item);
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base view is disposed last, after the component container.
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.manufCylNumberLabel = new System.Windows.Forms.Label();
			this.manufCylNumberValueLabel = new System.Windows.Forms.Label();
			this.containerNumbLabel = new System.Windows.Forms.Label();
			this.containerNumbValueLabel = new System.Windows.Forms.Label();
			this.containerListView = new System.Windows.Forms.ListView();
			this.firstColumn = new System.Windows.Forms.ColumnHeader();
			this.secondColumn = new System.Windows.Forms.ColumnHeader();
			this.thirdColumn = new System.Windows.Forms.ColumnHeader();
			this.fourthColumn = new System.Windows.Forms.ColumnHeader();
			this.fifthColumn = new System.Windows.Forms.ColumnHeader();
			this.indexTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
			this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
			this.cancelButton = new Vallalor.Babel.CustomControls.BabelButton();
			this.SuspendLayout();
			// 
			// manufCylNumberLabel
			// 
			this.manufCylNumberLabel.Location = new System.Drawing.Point(3, 8);
			this.manufCylNumberLabel.Name = "manufCylNumberLabel";
			this.manufCylNumberLabel.Size = new System.Drawing.Size(122, 20);
			this.manufCylNumberLabel.Text = "manufacturer-no.:";
			// 
			// manufCylNumberValueLabel
			// 
			this.manufCylNumberValueLabel.Location = new System.Drawing.Point(134, 8);
			this.manufCylNumberValueLabel.Name = "manufCylNumberValueLabel";
			this.manufCylNumberValueLabel.Size = new System.Drawing.Size(100, 20);
			this.manufCylNumberValueLabel.Text = "1234";
			// 
			// containerNumbLabel
			// 
			this.containerNumbLabel.Location = new System.Drawing.Point(3, 29);
			this.containerNumbLabel.Name = "containerNumbLabel";
			this.containerNumbLabel.Size = new System.Drawing.Size(122, 20);
			this.containerNumbLabel.Text = "owner-no.:";
			// 
			// containerNumbValueLabel
			// 
			this.containerNumbValueLabel.Location = new System.Drawing.Point(134, 29);
			this.containerNumbValueLabel.Name = "containerNumbValueLabel";
			this.containerNumbValueLabel.Size = new System.Drawing.Size(100, 20);
			this.containerNumbValueLabel.Text = "1234";
			// 
			// containerListView
			// 
			this.containerListView.CheckBoxes = true;
			this.containerListView.Columns.Add(this.firstColumn);
			this.containerListView.Columns.Add(this.secondColumn);
			this.containerListView.Columns.Add(this.thirdColumn);
			this.containerListView.Columns.Add(this.fourthColumn);
			this.containerListView.Columns.Add(this.fifthColumn);
			this.containerListView.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.containerListView.Location = new System.Drawing.Point(3, 52);
			this.containerListView.Name = "containerListView";
			this.containerListView.Size = new System.Drawing.Size(231, 170);
			this.containerListView.TabIndex = 3;
			this.containerListView.TabStop = false;
			this.containerListView.View = System.Windows.Forms.View.Details;
			this.containerListView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.containerListView_ItemCheck);
			// 
			// firstColumn
			// 
			this.firstColumn.Text = "No.";
			this.firstColumn.Width = 25;
			// 
			// secondColumn
			// 
			this.secondColumn.Text = "manufacturer";
			this.secondColumn.Width = 60;
			// 
			// thirdColumn
			// 
			this.thirdColumn.Text = "owner-no.";
			this.thirdColumn.Width = 56;
			// 
			// fourthColumn
			// 
			this.fourthColumn.Text = "estimated";
			this.fourthColumn.Width = 41;
			// 
			// fifthColumn
			// 
			this.fifthColumn.Text = "weight";
			this.fifthColumn.Width = 33;
			// 
			// indexTextBox
			// 
			this.indexTextBox.Location = new System.Drawing.Point(3, 225);
			this.indexTextBox.Name = "indexTextBox";
			this.indexTextBox.SelectTextOnFocus = true;
			this.indexTextBox.Size = new System.Drawing.Size(45, 21);
			this.indexTextBox.TabIndex = 0;
			this.indexTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.numeric;
			this.indexTextBox.TextChanged += new System.EventHandler(this.indexTextBox_TextChanged);
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(51, 225);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(90, 20);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(144, 225);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(90, 20);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// MdmContainerListView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.indexTextBox);
			this.Controls.Add(this.containerListView);
			this.Controls.Add(this.containerNumbValueLabel);
			this.Controls.Add(this.containerNumbLabel);
			this.Controls.Add(this.manufCylNumberValueLabel);
			this.Controls.Add(this.manufCylNumberLabel);
			this.Name = "MdmContainerListView";
			this.ResumeLayout(false);
		}

	}
}
