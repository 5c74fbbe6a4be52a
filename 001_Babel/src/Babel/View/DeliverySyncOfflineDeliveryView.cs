/*
 * Shows a synchronization message and a progress bar that advances one step on each call to
 * StepExecuted and wraps back to the start once it is full. The constructor builds the step
 * delegate once. StepExecuted runs it through Control.Invoke, so the bar is updated on the thread
 * that owns the control even when the step event is raised on a worker thread.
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
	/// Summary description for DeliverySyncOfflineDeliveryView.
	/// </summary>
	public class DeliverySyncOfflineDeliveryView : BabelView
	{
        public delegate void ProgressSetterEventHandler();
		private ProgressSetterEventHandler progressSetterEvent;

		#region Designer
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ProgressBar uploadProgressBar;
		private System.Windows.Forms.Label messageLabel;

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
			this.uploadProgressBar = new System.Windows.Forms.ProgressBar();
			this.messageLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// uploadProgressBar
			// 
			this.uploadProgressBar.Location = new System.Drawing.Point(3, 225);
			this.uploadProgressBar.Maximum = 7;
			this.uploadProgressBar.Name = "uploadProgressBar";
			this.uploadProgressBar.Size = new System.Drawing.Size(231, 20);
			// 
			// messageLabel
			// 
			this.messageLabel.Location = new System.Drawing.Point(3, 35);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(231, 120);
			this.messageLabel.Text = "Synchronizing data";
			this.messageLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// DeliverySyncOfflineDeliveryView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.messageLabel);
			this.Controls.Add(this.uploadProgressBar);
			this.Name = "DeliverySyncOfflineDeliveryView";
			this.ResumeLayout(false);

		}
		#endregion

		public DeliverySyncOfflineDeliveryView()
		{
			InitializeComponent();
            // Example: with the designer Maximum of 7, values run 0 to 7 and the step after 7
            // resets to Minimum, which is never set here and so stays at 0.
            progressSetterEvent = new ProgressSetterEventHandler(delegate()
			    {
                    if (this.uploadProgressBar.Value < this.uploadProgressBar.Maximum)
                    {
                        this.uploadProgressBar.Value++;
                    }
                    else
                    {
                        this.uploadProgressBar.Value = this.uploadProgressBar.Minimum;
                    }
				});
		}

		/// <summary>
		/// Sets the progress maximum.
		/// </summary>
		public int ProgressMaximum
		{
			set { this.uploadProgressBar.Maximum = value; }
		}

		/// <summary>
		/// Sets the message.
		/// </summary>
		public string Message
		{
			set { this.messageLabel.Text = value; }
		}
					
		public void StepExecuted(object sender, EventArgs e)
		{
            this.Invoke(this.progressSetterEvent);
		}
	}
}
