/*
 * A WinForms view that lists products as rows of product number and description, and lets the user
 * pick one. The owner first fills the list with ClearProducts and AddProduct, then calls
 * SetInputFocus. When OK is clicked, the owner's parameterless OkButtonClicked delegate runs, and
 * the owner reads the chosen row's number back through ProductNumber. The column titles and the
 * button text can be replaced at run time through setter-only properties.
 */
using System;
using System.ComponentModel;

using System.Windows.Forms;

using Vallalor.Babel.View;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
	/// <summary>
	/// Summary description for FillSearchProductView.
	/// </summary>
	public class FillSearchProductView : BabelView
	{
		private System.ComponentModel.IContainer components;
		private ListView productListView;
		private ColumnHeader productNoColumn;
		private BabelButton okButton;
		private ColumnHeader descriptionColumn;
		/// <summary>
		/// This is a public delegate field rather than an event, so any holder can overwrite it
		/// with a plain assignment. It stays null until the owner assigns it.
		/// </summary>
		public OkClickedEventHandler OkButtonClicked;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.productListView = new System.Windows.Forms.ListView();
			this.productNoColumn = new System.Windows.Forms.ColumnHeader();
			this.descriptionColumn = new System.Windows.Forms.ColumnHeader();
			this.okButton = new BabelButton();
			this.SuspendLayout();
			// 
			// productListView
			// 
			this.productListView.Columns.Add(this.productNoColumn);
			this.productListView.Columns.Add(this.descriptionColumn);
			this.productListView.FullRowSelect = true;
			this.productListView.Location = new System.Drawing.Point(3, 5);
			this.productListView.Name = "productListView";
			this.productListView.Size = new System.Drawing.Size(231, 215);
			this.productListView.TabIndex = 0;
			this.productListView.View = System.Windows.Forms.View.Details;
			// 
			// productNoColumn
			// 
			this.productNoColumn.Text = "product-no.";
			this.productNoColumn.Width = 74;
			// 
			// descriptionColumn
			// 
			this.descriptionColumn.Text = "Description";
			this.descriptionColumn.Width = 135;
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(3, 225);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(231, 20);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// FillSearchProductView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.productListView);
			this.Name = "FillSearchProductView";
			this.ResumeLayout(false);
		}

		#region Constructors and Destructors

		public FillSearchProductView()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// The null check lets the button be clicked before any owner has subscribed, without
			// raising an exception.
			if(OkButtonClicked != null)
				OkButtonClicked();
		}

		#endregion


		#region Getter and Setter

		/// <summary>
		/// Scans the rows in order and returns the first selected one, or null when no row is
		/// selected.
		/// </summary>
		protected ListViewItem GetSelectedItem()
		{
			foreach(ListViewItem lviCurrent in productListView.Items)
			{
				if(lviCurrent.Selected)
				{
					return lviCurrent;
				}
			}

			return null;
		}

		public string ProductNoColumnTitle
		{
			set
			{
				this.productNoColumn.Text = value;
			}
		}

		public string DescriptionColumnTitle
		{
			set
			{
				this.descriptionColumn.Text = value;
			}
		}

		public string OkButtonText
		{
			set
			{
				this.okButton.Text = value;
			}
		}

		/// <summary>
		/// A ListViewItem's Text is its first column, which AddProduct fills with the product
		/// number. The result is string.Empty, never null, when no row is selected.
		/// </summary>
		public string ProductNumber
		{
			get
			{
				ListViewItem lviCurrentSelected = GetSelectedItem();
				if(lviCurrentSelected != null)
					return lviCurrentSelected.Text;
				else
					return string.Empty;
			}
		}

		#endregion


		#region Methods

		public void ClearProducts()
		{
			productListView.Items.Clear();
		}

		public void AddProduct(string matNr, string description)
		{
			// The first array element becomes the item's Text under the product-no. column, and
			// the second becomes a subitem under Description.
			ListViewItem product = new ListViewItem(new String[]{matNr, description});

			productListView.Items.Add(product);
		}

		/// <summary>
		/// Preselects row 0 so that ProductNumber returns a value even if OK is pressed
		/// immediately. With no rows, the OK button is chosen as Control2Focus instead.
		/// </summary>
		public void SetInputFocus()
		{
			if(productListView.Items.Count > 0)
			{
				Control2Focus =	productListView;

				productListView.Items[0].Selected = true ;
			}
			else
			{
				Control2Focus = okButton;
			}
		}

		#endregion

		#region Event Delegates

		public delegate void OkClickedEventHandler();

		#endregion
	}
}
