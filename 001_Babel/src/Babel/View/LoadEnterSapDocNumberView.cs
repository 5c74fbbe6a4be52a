/*
 * Lets the user enter tour or delivery numbers and shows what is loaded in a tree with two roots:
 * root 0 holds the deliveries of a shipment and root 1 holds single deliveries. The add button
 * hands the typed text to the AddButtonClicked delegate and empties the box. The caller reports
 * results back through SetShipment and AddDelivery, and each of these refreshes the count label.
 * The tour root's base caption is remembered so that Clear can undo the shipment number
 * SetShipment appends.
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
	/// Summary description for LoadEnterSapDocNumberView.
	/// </summary>
	public class LoadEnterSapDocNumberView : BabelView
	{
		public delegate void AddButtonClickedEventHandler(string number);
		public delegate void OkButtonClickedEventHandler();
		/// <summary>
		/// These are plain delegate fields rather than events, so assigning with = replaces any
		/// earlier handler, and a null field makes the matching button do nothing.
		/// </summary>
		public AddButtonClickedEventHandler	AddButtonClicked;
		public OkButtonClickedEventHandler	OkButtonClicked;

        #region Designer
        /// <summary>
        /// Holds the last caption given through TourNodeText, without the shipment suffix; Clear
        /// writes it back to root 0.
        /// </summary>
        private string tourNodeText;
		private System.ComponentModel.IContainer components = null;
        private Vallalor.Babel.CustomControls.BabelButton okButton;
		private System.Windows.Forms.Label loadedLabel;
		private System.Windows.Forms.TreeView tourDeliveryTreeView;
		private Vallalor.Babel.CustomControls.BabelTextBox numberTextBox;
        private Vallalor.Babel.CustomControls.BabelButton addButton;
		private System.Windows.Forms.Label deliveryTourNumberLabel;
		private System.Windows.Forms.Label qtyLabel;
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
			System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("tour");
			System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("deliveries");
			this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
			this.loadedLabel = new System.Windows.Forms.Label();
			this.tourDeliveryTreeView = new System.Windows.Forms.TreeView();
			this.numberTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
			this.addButton = new Vallalor.Babel.CustomControls.BabelButton();
			this.deliveryTourNumberLabel = new System.Windows.Forms.Label();
			this.qtyLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(3, 225);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(231, 20);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// loadedLabel
			// 
			this.loadedLabel.Location = new System.Drawing.Point(3, 8);
			this.loadedLabel.Name = "loadedLabel";
			this.loadedLabel.Size = new System.Drawing.Size(187, 20);
			this.loadedLabel.Text = "loaded";
			// 
			// tourDeliveryTreeView
			// 
			this.tourDeliveryTreeView.Location = new System.Drawing.Point(3, 30);
			this.tourDeliveryTreeView.Name = "tourDeliveryTreeView";
			treeNode1.Text = "tour";
			treeNode2.Text = "deliveries";
			this.tourDeliveryTreeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
                                                                                              treeNode1,
                                                                                              treeNode2});
			this.tourDeliveryTreeView.Size = new System.Drawing.Size(231, 145);
			this.tourDeliveryTreeView.TabIndex = 4;
			this.tourDeliveryTreeView.TabStop = false;
			// 
			// numberTextBox
			// 
			this.numberTextBox.Location = new System.Drawing.Point(95, 200);
			this.numberTextBox.MaxLength = 10;
			this.numberTextBox.Name = "numberTextBox";
			this.numberTextBox.SelectTextOnFocus = true;
			this.numberTextBox.Size = new System.Drawing.Size(139, 21);
			this.numberTextBox.TabIndex = 0;
			this.numberTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.AlphaNumericCaps;
			// 
			// addButton
			// 
			this.addButton.Location = new System.Drawing.Point(3, 200);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(88, 20);
			this.addButton.TabIndex = 1;
			this.addButton.Text = "add";
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// deliveryTourNumberLabel
			// 
			this.deliveryTourNumberLabel.Location = new System.Drawing.Point(95, 180);
			this.deliveryTourNumberLabel.Name = "deliveryTourNumberLabel";
			this.deliveryTourNumberLabel.Size = new System.Drawing.Size(136, 20);
			this.deliveryTourNumberLabel.Text = "tour/delivery";
			// 
			// qtyLabel
			// 
			this.qtyLabel.Location = new System.Drawing.Point(190, 8);
			this.qtyLabel.Name = "qtyLabel";
			this.qtyLabel.Size = new System.Drawing.Size(44, 20);
			this.qtyLabel.Text = "0";
			this.qtyLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LoadEnterSapDocNumberView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.deliveryTourNumberLabel);
			this.Controls.Add(this.addButton);
			this.Controls.Add(this.numberTextBox);
			this.Controls.Add(this.tourDeliveryTreeView);
			this.Controls.Add(this.loadedLabel);
			this.Controls.Add(this.qtyLabel);
			this.Controls.Add(this.okButton);
			this.Name = "LoadEnterSapDocNumberView";
			this.ResumeLayout(false);

        }
		#endregion

		public LoadEnterSapDocNumberView()
		{
			InitializeComponent();
		}

		private void addButton_Click(object sender, System.EventArgs e)
		{
			// The box is emptied only when a handler is attached, and only after the handler has
			// read the text.
			if (AddButtonClicked != null)
			{
				AddButtonClicked(this.numberTextBox.Text);
				this.numberTextBox.Text = string.Empty;
            }
        }

		private void okButton_Click(object sender, System.EventArgs e)
		{
			if (OkButtonClicked != null)
			{
				OkButtonClicked();
            }
        }

		/// <summary>
		/// Sets the text of the loaded label.
		/// </summary>
		public string LoadedLabelText
		{
			set { this.loadedLabel.Text = value; }
		}

		/// <summary>
		/// Sets the text of the delivery tour number label.
		/// </summary>
		public string DeliveryTourNumberLabelText
		{
			set { this.deliveryTourNumberLabel.Text = value; }
		}

		/// <summary>
		/// Sets the text of the tour node.
		/// </summary>
		public string TourNodeText
		{
			set
			{
				// Nodes[0] and Nodes[1] are the two roots added in InitializeComponent, so these
				// index lookups throw if either root is ever removed.
				this.tourDeliveryTreeView.Nodes[0].Text = value;
				tourNodeText = value;
            }
		}

		/// <summary>
		/// Sets the text of the delivery node.
		/// </summary>
		public string DeliveryNodeText
		{
			set { this.tourDeliveryTreeView.Nodes[1].Text = value; }
		}

		/// <summary>
		/// Sets the text of the add button.
		/// </summary>
		public string AddButtonText
		{
			set { this.addButton.Text = value; }
		}

		/// <summary>
		/// Sets the text of the ok button.
		/// </summary>
		public string OkButtonText
		{
			set { this.okButton.Text = value; }
		}

		/// <summary>
		/// Gets/Sets the number.
		/// </summary>
		public string Number
		{
			get { return this.numberTextBox.Text; }
			set { this.numberTextBox.Text = value; }
		}

		/// <summary>
		/// Adds the delivery to the list.
		/// </summary>
		public void AddDelivery(Delivery delivery)
		{
			if (delivery != null)
			{
				// Adds under root 1 only; a null delivery adds nothing, but the count is still
				// refreshed below.
				this.tourDeliveryTreeView.Nodes[1].Nodes.Add(delivery.Number);
				this.tourDeliveryTreeView.Nodes[1].ExpandAll();
			}
			this.qtyLabel.Text = GetNodeQty();
		}

		/// <summary>
		/// Clears the list.
		/// </summary>
		public void Clear()
		{
			this.tourDeliveryTreeView.Nodes[0].Nodes.Clear();
			this.tourDeliveryTreeView.Nodes[1].Nodes.Clear();
			this.tourDeliveryTreeView.Nodes[0].Text  = tourNodeText;
		}

		/// <summary>
		/// Sets the shipment to the list.
		/// </summary>
		public void SetShipment(Shipment shipment)
		{
			if (shipment != null)
			{
				this.tourDeliveryTreeView.Nodes[0].Nodes.Clear();
				// Example: with TourNodeText "Tour" and shipment number 42, the caption becomes
				// "Tour (42)", and root 0's children are replaced by that shipment's delivery
				// numbers.
				this.tourDeliveryTreeView.Nodes[0].Text += " (" +  shipment.Number + ")";
				foreach (Delivery del in shipment.Deliveries)
				{
					this.tourDeliveryTreeView.Nodes[0].Nodes.Add(del.Number);
				}
				this.tourDeliveryTreeView.Nodes[0].ExpandAll();
			}
			this.qtyLabel.Text = GetNodeQty();
		}

		/// <summary>
		/// Gets the qty of nodes as string.
		/// </summary>
		private string GetNodeQty()
		{
			// Counts only the direct children of both roots; for example, 3 shipment deliveries
			// plus 2 single ones gives "5".
			return (this.tourDeliveryTreeView.Nodes[0].Nodes.Count + this.tourDeliveryTreeView.Nodes[1].Nodes.Count).ToString();
		}

		internal void SetInputFocus()
		{
			this.Control2Focus = this.numberTextBox;
        }
    }
}
