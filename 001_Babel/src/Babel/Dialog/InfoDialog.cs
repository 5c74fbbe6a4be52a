/*
 * Shows an InfoContent as a borderless dialog of label and value rows inside a scrolling panel.
 * After construction, Init must be called with the host form to size the dialog and add one row
 * per Info. Any key press or the ok button hides the dialog rather than closing it. The window
 * state comes from a static setting read by each newly built dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Vallalor.Babel.Navigation;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.Configuration;

namespace Vallalor.Babel.Dialog
{
	/// <summary>
	/// Summary description for InfoDialog.
	/// </summary>
	public class InfoDialog : Form, IBabelInfoForm
	{
		/// <summary>
		/// Shared by all instances; a change through the FormWindowState setter affects only
		/// dialogs constructed afterwards.
		/// </summary>
		static FormWindowState windowState = FormWindowState.Maximized;
		private InfoContent content;
		private System.Windows.Forms.Label labelTop;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel dataPanel;

		/// <summary>
		/// Row positions multiply these by the screen scale factor, while the column width
		/// subtracts borderX unscaled.
		/// </summary>
		private static int borderX = 10;
		private static int borderY = 10;
		private static int scrollBarWidth = 16;

		#region Constructors

		public InfoDialog(InfoContent content)
		{
			this.content = content;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			pictureBox1.Image = Navigator.Form.GetLogoImage();
			WindowState = windowState;
			KeyPreview = true;
		}
		#endregion

		#region Interface
		public BabelLabel InitBabelLabel(int width)
		{
			BabelLabel label = new BabelLabel();
			label.BackColor = BackColor;
			label.Lines = 10;
			label.Size = new System.Drawing.Size(width, 20);
			return label;
		}

		public void Init(BabelForm form)
		{
			Size = new System.Drawing.Size(form.Width, form.Height);
			int scale = HardwareType.Instance.ScreenScaleFactor;
			// The usable width is split 2:5 for labels and 3:5 for values with integer division;
			// for example a 238-wide panel gives 238-10-16=212, so labels get 84 and values 127.
			int labelWidth = dataPanel.Width - borderX - scrollBarWidth;
			int ypos = borderY * scale;
			foreach(Info info in content.Infos)
			{
				BabelLabel label = InitBabelLabel(labelWidth *2 /5);
				label.Text = info.Label;
				label.Location = new Point(borderX * scale, ypos);
				label.SetRequiredHeight(0);
				dataPanel.Controls.Add(label);
				BabelLabel value = InitBabelLabel(labelWidth * 3 /5);
				value.Text = info.Value;
				value.Location = new Point(borderX * scale + (labelWidth *2 /5), ypos);
				value.SetRequiredHeight(0);
				dataPanel.Controls.Add(value);
				// Each row advances by the taller of its two labels, so wrapped text in either
				// column does not overlap the next row.
				ypos = ypos + (label.Height > value.Height ? label.Height : value.Height);
			}
		}

		#endregion

		#region Properties
		public InfoContent Content
		{
			get
			{
				return content;
			}
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelTop = new System.Windows.Forms.Label();
			this.okButton = new BabelButton();
			this.titleLabel = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.dataPanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// labelTop
			// 
			this.labelTop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelTop.Location = new System.Drawing.Point(4, 3);
			this.labelTop.Name = "labelTop";
			this.labelTop.Size = new System.Drawing.Size(201, 20);
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(6, 287);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(230, 30);
			this.okButton.TabIndex = 2;
			this.okButton.TabStop = true;
			this.okButton.Text = "ok";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// titleLabel
			// 
			this.titleLabel.BackColor = System.Drawing.SystemColors.Highlight;
			this.titleLabel.ForeColor = System.Drawing.SystemColors.Window;
			this.titleLabel.Location = new System.Drawing.Point(0, 27);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new System.Drawing.Size(240, 18);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(210, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(26, 26);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// dataPanel
			// 
			this.dataPanel.AutoScroll = true;
			this.dataPanel.Location = new System.Drawing.Point(1, 45);
			this.dataPanel.Name = "dataPanel";
			this.dataPanel.Size = new System.Drawing.Size(238, 235);
			// 
			// InfoDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = false;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.titleLabel);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.labelTop);
			this.Controls.Add(this.dataPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "InfoDialog";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InfoDialog_KeyPress);
			this.ResumeLayout(false);

		}
		#endregion

		private void InfoDialog_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Marks the key as handled so it is not processed further before the dialog hides.
			e.Handled = true;
			Hide();
		}

		public static FormWindowState FormWindowState
		{
			set
			{
				windowState = value;
			}
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}

		#region IBabelInfoForm Members

		/// <summary>
		/// Explicit interface implementation that forwards to Form.Show, so callers holding only
		/// IBabelInfoForm can display the dialog.
		/// </summary>
		void IBabelInfoForm.Show()
		{
			Show();
		}

		#endregion
	}


}
