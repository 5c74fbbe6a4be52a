/*
 * Shows containers in a five-column details list that is sorted by clicking a column header and
 * searched by typing a prefix into a filter box. The backing items array is sorted by the current
 * filter column and then added row by row to the list. Array positions and list positions
 * therefore stay equal, which the prefix search relies on. Typing selects the matching row.
 * Selection changes paint the new row sky blue and the previous one white. OK and Cancel clicks
 * are passed on to delegates that the owner sets.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.Controls;

namespace Vallalor.Babel.View {
	public class TestContainerListView : BabelView {
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Row currently painted as selected, or -1 for none; the selection-change handler compares
		/// against it to decide whether to repaint.
		/// </summary>
		private int selectedIndex = -1;

		private BabelListView containerListView;
		private ColumnHeader firstColumn;
		private ColumnHeader secondColumn;
		private ColumnHeader thirdColumn;
		private ColumnHeader fourthColumn;
		private ColumnHeader fifthColumn;
		private BabelButton cancelButton;
		private BabelButton okButton;
		private Label sortingFieldLabel;
		/// <summary>
		/// Rows behind the list in their current sort order; it starts empty rather than null, so
		/// sorting and searching work before Items is set.
		/// </summary>
		private ListViewItem[] items = new ListViewItem[0];
		private BabelTextBox filterTextBox;

		public delegate void OKButtonClickedEventHandler();

		public delegate void CancelButtonClickedEventHandler();

		/// <summary>
		/// These are public delegate fields, so the owner assigns handlers directly; either one may
		/// stay null.
		/// </summary>
		public OKButtonClickedEventHandler OKButtonClicked;
		public CancelButtonClickedEventHandler CancelButtonClicked;

		private int firstColumnWidth;
		private int secondColumnWidth;
		private int thirdColumnWidth;
		private int fourthColumnWidth;
		private int fifthColumnWidth;

		/// <summary>
		/// Column used both for sorting and for the prefix search; its default is FirstColumn (0),
		/// which matches the label's initial text.
		/// </summary>
		private Columns filterCol;

		protected override void Dispose (bool disposing) {
			if (disposing && components != null) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent () {
			this.containerListView = new BabelListView ();
			this.firstColumn = new ColumnHeader ();
			this.secondColumn = new ColumnHeader ();
			this.thirdColumn = new ColumnHeader ();
			this.fourthColumn = new ColumnHeader ();
			this.fifthColumn = new ColumnHeader ();
			this.cancelButton = new BabelButton ();
			this.okButton = new BabelButton ();
			this.sortingFieldLabel = new Label ();
			this.filterTextBox = new BabelTextBox ();
			// Layout is suspended while the controls are configured and resumed at the end without
			// forcing an immediate layout pass.
			this.SuspendLayout ();
			// 
			// containerListView
			// 
			this.containerListView.Columns.Add (this.firstColumn);
			// Columns are added from first to fifth, so their indices match the Columns enum
			// values used for SubItems lookups.
			this.containerListView.Columns.Add (this.secondColumn);
			this.containerListView.Columns.Add (this.thirdColumn);
			this.containerListView.Columns.Add (this.fourthColumn);
			this.containerListView.Columns.Add (this.fifthColumn);
			this.containerListView.Font = new Font ("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.containerListView.FullRowSelect = true;
			this.containerListView.Location = new Point (3, 5);
			this.containerListView.Name = "containerListView";
			this.containerListView.Size = new Size (231, 189);
			this.containerListView.TabIndex = 0;
			this.containerListView.View = System.Windows.Forms.View.Details;
			this.containerListView.SelectedIndexChanged += new EventHandler (this.containerListView_SelectedIndexChanged);
			this.containerListView.ColumnClick += new ColumnClickEventHandler (this.containerListView_ColumnClick);
			// 
			// firstColumn
			// 
			this.firstColumn.Text = "manuf-no";
			this.firstColumn.Width = 56;
			// 
			// secondColumn
			// 
			this.secondColumn.Text = "owner-no";
			this.secondColumn.Width = 56;
			// 
			// thirdColumn
			// 
			this.thirdColumn.Text = "customer";
			this.thirdColumn.Width = 40;
			// 
			// fourthColumn
			// 
			this.fourthColumn.Text = "barcode";
			this.fourthColumn.Width = 43;
			// 
			// fifthColumn
			// 
			this.fifthColumn.Text = "mf";
			this.fifthColumn.Width = 20;
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new Point (134, 225);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size (100, 20);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "cancel";
			this.cancelButton.Click += new EventHandler (this.cancelButton_Click);
			// 
			// okButton
			// 
			this.okButton.Location = new Point (134, 200);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size (100, 20);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			this.okButton.Click += new EventHandler (this.okButton_Click);
			// 
			// sortingFieldLabel
			// 
			this.sortingFieldLabel.Location = new Point (3, 204);
			this.sortingFieldLabel.Name = "sortingFieldLabel";
			this.sortingFieldLabel.Size = new Size (120, 20);
			this.sortingFieldLabel.Text = "manuf-no";
			// 
			// filterTextBox
			// 
			this.filterTextBox.Location = new Point (3, 224);
			this.filterTextBox.Name = "filterTextBox";
			this.filterTextBox.SelectTextOnFocus = true;
			this.filterTextBox.Size = new Size (100, 21);
			this.filterTextBox.TabIndex = 1;
			this.filterTextBox.TextBoxType = TextBoxType.AlphaNumeric;
			this.filterTextBox.TextChanged += new EventHandler (this.filterTextBox_TextChanged);
			// 
			// TestContainerListView
			// 
			this.AutoScaleDimensions = new SizeF (96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Controls.Add (this.filterTextBox);
			this.Controls.Add (this.sortingFieldLabel);
			this.Controls.Add (this.cancelButton);
			this.Controls.Add (this.okButton);
			this.Controls.Add (this.containerListView);
			this.Name = "TestContainerListView";
			this.ResumeLayout (false);
		}

		public TestContainerListView () {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent ();
			firstColumnWidth = this.firstColumn.Width;
			secondColumnWidth = this.secondColumn.Width;
			thirdColumnWidth = this.thirdColumn.Width;
			fourthColumnWidth = this.fourthColumn.Width;
			fifthColumnWidth = this.fifthColumn.Width;
		}

		/// <summary>
		/// Switches sorting and searching to the barcode column, clears the filter and re-sorts; if
		/// barcode is already the filter column nothing changes and typed text is kept.
		/// </summary>
		public void ActivateBarcode () {
			if (!Columns.FourthColumn.Equals (this.filterCol)) {
				this.SortingFieldLabel = this.fourthColumn.Text;
				this.selectedIndex = -1;
				this.filterCol = Columns.FourthColumn;
				// Clearing the box fires TextChanged, which ignores empty text.
				this.filterTextBox.Text = string.Empty;
				this.ResetView ((int) this.filterCol);
			}
		}

		/// <summary>
		/// Scrolls to the first selected row if there is one; otherwise the filter box is emptied.
		/// In both cases the filter box is passed to the base view as Control2Focus.
		/// </summary>
		public void SetInputFocus () {
			if (this.containerListView.SelectedIndices.Count > 0) {
				this.containerListView.EnsureVisible (this.containerListView.SelectedIndices[0]);
			} else {
				this.filterTextBox.Text = string.Empty;
			}
			this.Control2Focus = this.filterTextBox;
		}

		/// <summary>
		/// A header click sorts by that column and makes it the search column; indices outside 0 to
		/// 4 return early and change nothing.
		/// </summary>
		private void containerListView_ColumnClick (object sender, ColumnClickEventArgs e) {
			switch (e.Column) {
				case (int) Columns.FirstColumn:
					this.SortingFieldLabel = firstColumn.Text;
					break;
				case (int) Columns.SecondColumn:
					this.SortingFieldLabel = secondColumn.Text;
					break;
				case (int) Columns.ThirdColumn:
					this.SortingFieldLabel = thirdColumn.Text;
					break;
				case (int) Columns.FourthColumn:
					this.SortingFieldLabel = fourthColumn.Text;
					break;
				case (int) Columns.FifthColumn:
					this.SortingFieldLabel = fifthColumn.Text;
					break;
				default:
					return;
			}
			// The tracked row index is dropped because re-sorting moves rows.
			this.selectedIndex = -1;
			this.filterCol = (Columns) e.Column;
			this.filterTextBox.Text = string.Empty;
			this.ResetView (e.Column);
		}

		/// <summary>
		/// Each value equals its column index, so casting to int gives the SubItems index.
		/// </summary>
		public enum Columns {
			FirstColumn = 0,
			SecondColumn = 1,
			ThirdColumn = 2,
			FourthColumn = 3,
			FifthColumn = 4
		}

		/// <summary>
		/// Sorts the items array in place by the column's text, then rebuilds the list in that
		/// order, so index i in the array is row i in the list.
		/// </summary>
		private void ResetView (int col) {
			Array.Sort (this.items, new ListViewItemComparer (col));
			this.containerListView.Items.Clear ();
			foreach (ListViewItem item in this.items) {
				this.containerListView.Items.Add (item);
			}
		}

		#region public properties

		public string SortingFieldLabel {
			set {
				this.sortingFieldLabel.Text = value;
			}
		}

		public string OkButtonText {
			set {
				this.okButton.Text = value;
			}
		}

		public string CancelButtonText {
			set {
				this.cancelButton.Text = value;
			}
		}

		public string ManufColumnText {
			set {
				this.fifthColumn.Text = value;
			}
		}

		public string ManufCylNumberColumnText {
			set {
				this.firstColumn.Text = value;
			}
		}

		public string OwnerCylNumberColumnText {
			set {
				this.secondColumn.Text = value;
			}
		}

		public string CustomerNumberColumnText {
			set {
				this.thirdColumn.Text = value;
			}
		}

		public string BarcodeColumnText {
			set {
				this.fourthColumn.Text = value;
			}
		}

		public string FilterText {
			get {
				return this.filterTextBox.Text;
			}
			// Input is uppercased, and a null value throws; setting the text runs the prefix
			// search through TextChanged.
			set {
				this.filterTextBox.Text = value.ToUpper ();
			}
		}

		/// <summary>
		/// Returns null unless exactly one row is selected.
		/// </summary>
		public ListViewItem Selected {
			get {
				ListViewItem selected = null;
				if (this.containerListView.SelectedIndices.Count == 1) {
					selected = this.containerListView.Items[this.containerListView.SelectedIndices[0]];
				}
				return selected;
			}
		}

		public ListViewItem[] Items {
			set {
				// The caller's array itself is kept and sorted in place, so its order changes; a
				// null value makes Array.Sort throw.
				this.items = value;
				this.ResetView ((int) this.filterCol);
			}
		}

		#endregion

		#region event handlers

		/// <summary>
		/// Handlers run only when the owner has assigned one.
		/// </summary>
		private void okButton_Click (object sender, EventArgs e) {
			if (this.OKButtonClicked != null) {
				this.OKButtonClicked ();
			}
		}

		private void cancelButton_Click (object sender, EventArgs e) {
			if (this.CancelButtonClicked != null) {
				this.CancelButtonClicked ();
			}
		}

		/// <summary>
		/// Scans the sorted array for the first row whose filter-column text is not less than the
		/// uppercased input, and selects that row only if its text starts with the input. Example:
		/// with rows A10, B20, B35 and input b3, the search text B3 passes A10 and B20 and stops at
		/// B35 (index 2); B35 starts with B3, so row 2 is scrolled to and selected.
		/// </summary>
		private void filterTextBox_TextChanged (object sender, EventArgs e) {
			if (this.filterTextBox.Text.Length > 0) {
				if (this.items.Length > 0) {
					int i;
					for (i = 0; i < this.items.Length
						&& this.filterTextBox.Text.ToUpper ().CompareTo (this.items[i].SubItems[(int) this.filterCol].Text) > 0; i++) {
					}
					// Input that sorts above every row falls back to the last row, which is still
					// selected only if it starts with the input.
					if (i == this.items.Length) {
						i = i - 1;
					}
					if (this.items[i].SubItems[(int) this.filterCol].Text.StartsWith (this.filterTextBox.Text.ToUpper ())) {
						this.containerListView.EnsureVisible (i);

						// Earlier selections are cleared and repainted white before the match is
						// highlighted.
						foreach (int j in this.containerListView.SelectedIndices) {
							this.containerListView.Items[j].Selected = false;
							this.containerListView.Items[j].BackColor = System.Drawing.Color.White;
						}

						// selectedIndex is set before Selected, so the selection-change handler
						// sees an unchanged index and skips its own repaint.
						this.selectedIndex = i;
						this.containerListView.Items[i].Selected = true;
						this.containerListView.Items[i].BackColor = System.Drawing.Color.SkyBlue;
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// Empties both the backing array and the list; the filter column and the tracked index
		/// keep their values.
		/// </summary>
		internal void Clear () {
			this.items = new ListViewItem[0];
			this.containerListView.Items.Clear ();
		}

		/// <summary>
		/// Does nothing when the selection is empty, the first selected row is already tracked, or
		/// its index is out of range. Otherwise it whites the previously tracked row if it still
		/// exists and paints the new row sky blue.
		/// </summary>
		private void containerListView_SelectedIndexChanged (object sender, EventArgs e) {
			if (this.containerListView.SelectedIndices.Count > 0
				&& this.containerListView.SelectedIndices[0] != this.selectedIndex
				&& this.containerListView.SelectedIndices[0] < this.containerListView.Items.Count) {

				if (this.selectedIndex > -1 && this.selectedIndex < this.containerListView.Items.Count) {
					this.containerListView.Items[this.selectedIndex].BackColor = System.Drawing.Color.White;
				}
				this.selectedIndex = this.containerListView.SelectedIndices[0];
				this.containerListView.Items[this.selectedIndex].BackColor = System.Drawing.Color.SkyBlue;
			}
		}
	}
}
