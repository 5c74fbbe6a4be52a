/*
 * Lets the user pick one of five container kinds or cancel, and each button invokes its own public
 * delegate when that delegate is set. The five kind buttons sit inside a VBabelComponentContainer,
 * while cancel is added to the view directly at the bottom. Only pallets, dry ice boxes and the
 * generic container can be hidden by the caller; bottles, bundles and cancel have no visibility
 * setter. Caption setters let the caller replace the designer's English texts.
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
	/// Summary description for MdmSelectContainerTypeView.
	/// </summary>
	public class MdmSelectContainerTypeView : BabelView
	{
		public delegate void BottlesButtonClickedEventHandler();
		public delegate void PalletsButtonClickedEventHandler();
        public delegate void BundlesButtonClickedEventHandler();
		public delegate void DryIceBoxesButtonClickedEventHandler();
        public delegate void GenericContainerButtonClickedEventHandler();
		public delegate void CancelButtonClickedEventHandler();
		/// <summary>
		/// These are plain delegate fields, so assigning with = replaces any handler set before,
		/// and a field left null makes its button a no-op.
		/// </summary>
		public BottlesButtonClickedEventHandler		BottlesButtonClicked;
		public PalletsButtonClickedEventHandler		PalletsButtonClicked;
		public BundlesButtonClickedEventHandler		BundlesButtonClicked;
		public DryIceBoxesButtonClickedEventHandler DryIceBoxesButtonClicked;
        public GenericContainerButtonClickedEventHandler GenericContainerButtonClicked;
		public CancelButtonClickedEventHandler		CancelButtonClicked;

		#region Designer
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// This is the parent of the five kind buttons, so they are placed in its 238x153 area
		/// rather than on the view itself.
		/// </summary>
		private Vallalor.Babel.CustomControls.VBabelComponentContainer vBabelComponentContainer1;
        private Vallalor.Babel.CustomControls.BabelButton bottles;
        private Vallalor.Babel.CustomControls.BabelButton pallets;
        private Vallalor.Babel.CustomControls.BabelButton bundles;
		private Vallalor.Babel.CustomControls.BabelButton dryIceBoxes;
		private Vallalor.Babel.CustomControls.BabelButton genericContainer;
        private Vallalor.Babel.CustomControls.BabelButton cancel;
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
			this.vBabelComponentContainer1 = new Vallalor.Babel.CustomControls.VBabelComponentContainer();
			this.bottles = new Vallalor.Babel.CustomControls.BabelButton();
			this.pallets = new Vallalor.Babel.CustomControls.BabelButton();
			this.bundles = new Vallalor.Babel.CustomControls.BabelButton();
			this.dryIceBoxes = new Vallalor.Babel.CustomControls.BabelButton();
			this.genericContainer = new Vallalor.Babel.CustomControls.BabelButton();
			this.cancel = new Vallalor.Babel.CustomControls.BabelButton();
			this.vBabelComponentContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// vBabelComponentContainer1
			// 
			this.vBabelComponentContainer1.Border = 5;
			this.vBabelComponentContainer1.Controls.Add(this.bottles);
			this.vBabelComponentContainer1.Controls.Add(this.pallets);
			this.vBabelComponentContainer1.Controls.Add(this.bundles);
			this.vBabelComponentContainer1.Controls.Add(this.dryIceBoxes);
			this.vBabelComponentContainer1.Controls.Add(this.genericContainer);
			this.vBabelComponentContainer1.FixedSize = true;
			this.vBabelComponentContainer1.Location = new System.Drawing.Point(0, 0);
			this.vBabelComponentContainer1.Name = "vBabelComponentContainer1";
			this.vBabelComponentContainer1.PackStart = true;
			this.vBabelComponentContainer1.Size = new System.Drawing.Size(238, 153);
			// 
			// bottles
			// 
			this.bottles.Location = new System.Drawing.Point(3, 8);
			this.bottles.Name = "bottles";
			this.bottles.Size = new System.Drawing.Size(231, 20);
			this.bottles.TabIndex = 0;
			this.bottles.Text = "Bottles";
			this.bottles.Click += new System.EventHandler(this.bottles_Click);
			// 
			// pallets
			// 
			this.pallets.Location = new System.Drawing.Point(3, 38);
			this.pallets.Name = "pallets";
			this.pallets.Size = new System.Drawing.Size(231, 20);
			this.pallets.TabIndex = 1;
			this.pallets.Text = "Pallets";
			this.pallets.Click += new System.EventHandler(this.pallets_Click);
			// 
			// bundles
			// 
			this.bundles.Location = new System.Drawing.Point(3, 68);
			this.bundles.Name = "bundles";
			this.bundles.Size = new System.Drawing.Size(231, 20);
			this.bundles.TabIndex = 2;
			this.bundles.Text = "Bundles";
			this.bundles.Click += new System.EventHandler(this.bundles_Click);
			// 
			// dryIceBoxes
			// 
			this.dryIceBoxes.Location = new System.Drawing.Point(3, 98);
			this.dryIceBoxes.Name = "dryIceBoxes";
			this.dryIceBoxes.Size = new System.Drawing.Size(231, 20);
			this.dryIceBoxes.TabIndex = 3;
			this.dryIceBoxes.Text = "Dryiceboxes";
			this.dryIceBoxes.Click += new System.EventHandler(this.dryIceBoxes_Click);
			// 
			// genericContainer
			// 
			this.genericContainer.Location = new System.Drawing.Point(3, 128);
			this.genericContainer.Name = "genericContainer";
			this.genericContainer.Size = new System.Drawing.Size(231, 20);
			this.genericContainer.TabIndex = 4;
			this.genericContainer.Text = "Customer container";
			this.genericContainer.Click += new System.EventHandler(this.customerContainer_Click);
			// 
			// cancel
			// 
			this.cancel.Location = new System.Drawing.Point(3, 225);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(231, 20);
			this.cancel.TabIndex = 5;
			this.cancel.Text = "cancel";
			this.cancel.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// MdmSelectContainerTypeView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.vBabelComponentContainer1);
			this.Name = "MdmSelectContainerTypeView";
			this.vBabelComponentContainer1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public MdmSelectContainerTypeView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Sets the text of the bottles button.
		/// </summary>
		public string BottlesButtonText
		{
			set { this.bottles.Text = value; }
		}

		/// <summary>
		/// Sets the text of the pallets button.
		/// </summary>
		public string PalletsButtonText
		{
			set { this.pallets.Text = value; }
		}

        /// <summary>
        /// Sets the text of the bundles button.
        /// </summary>
        public string BundlesButtonText
        {
            set { this.bundles.Text = value; }
        }

		/// <summary>
		/// Sets the text of the dry ice boxes button.
		/// </summary>
		public string DryIceBoxesButtonText
		{
			set { this.dryIceBoxes.Text = value; }
		}

		/// <summary>
		/// Sets the text of the generic container button.
		/// </summary>
        public string GenericContainerButtonText
		{
            set { this.genericContainer.Text = value; }
		}

		/// <summary>
		/// Sets the text of the cancel button.
		/// </summary>
		public string CancelButtonText
		{
			set { this.cancel.Text = value; }
		}

		/// <summary>
		/// Sets the visibility of the pallets button.
		/// </summary>
		public bool PalletsVisible
		{
			set { this.pallets.Visible = value; }
		}

		/// <summary>
		/// Sets the visibility of the ice boxes button.
		/// </summary>
		public bool IceBinsVisible
		{
			// Despite its name, this shows or hides the dry ice boxes button.
			set { this.dryIceBoxes.Visible = value; }
		}

		/// <summary>
		/// Sets the visibility of the generic container button.
		/// </summary>
		public bool GenericContainerVisible
		{
            // Hiding does not detach GenericContainerButtonClicked; while the button is hidden, no
            // click can reach the delegate.
            set { this.genericContainer.Visible = value; }
		}

		private void bottles_Click(object sender, System.EventArgs e)
		{
			// The null check covers a click that comes before the caller has assigned the
			// delegate.
			if (BottlesButtonClicked != null)
			{
				BottlesButtonClicked();
			}
		}

		private void pallets_Click(object sender, System.EventArgs e)
		{
			if (PalletsButtonClicked != null)
			{
				PalletsButtonClicked();
			}
		}

		private void bundles_Click(object sender, System.EventArgs e)
		{
            if (BundlesButtonClicked != null)
            {
                BundlesButtonClicked();
            }
		}

		private void dryIceBoxes_Click(object sender, System.EventArgs e)
		{
			if (DryIceBoxesButtonClicked != null)
			{
				DryIceBoxesButtonClicked();
			}
		}

		/// <summary>
		/// Handles the genericContainer button, captioned "Customer container" by default, and
		/// raises GenericContainerButtonClicked.
		/// </summary>
		private void customerContainer_Click(object sender, System.EventArgs e)
		{
            if (GenericContainerButtonClicked != null)
            {
                GenericContainerButtonClicked();
            }
		}

		/// <summary>
		/// Only raises CancelButtonClicked; this view itself neither closes nor resets anything on
		/// cancel.
		/// </summary>
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			if (CancelButtonClicked != null)
			{
				CancelButtonClicked();
			}
		}

        public void SetInputFocus()
        {
            // Chooses the bottles button for the inherited Control2Focus; it is first in tab
            // order, and no setter here can hide it.
            this.Control2Focus = this.bottles;
        }
	}
}
