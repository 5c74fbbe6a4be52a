/*
 * Shows a list of delivery entries in a combo box and reports selection changes and OK clicks to
 * its owner through public delegate fields. The owner fills the list with AddDeliveryNumber, which
 * puts a displayed text into the list and maps that text to a delivery number. DeliveryNumber
 * reads the selection back through that map, and ClearDeliveries empties the list and the map
 * together.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Vallalor.Babel.Controls;

namespace Vallalor.Babel.View
{
	/// <summary>
	/// Summary description for DeliverySelectDeliveryView.
	/// </summary>
	public class DeliverySelectDeliveryView : BabelView
	{
		#region Events

		// Eventhandler für das Drücken des OK-Buttons
		public delegate void OkButtonClickedEvent();
		/// <summary>
		/// These are delegate fields rather than events; each handler method invokes its delegate
		/// only when it is non-null, so an unassigned one is skipped.
		/// </summary>
		public OkButtonClickedEvent OkButtonClicked;

		// Eventhandler für das Drücken des Löschen-Buttons
		public delegate void BlankButtonClickedEvent();
		public BlankButtonClickedEvent BlankButtonClicked;

		// Eventhandler für die Änderung der Liefernummernselektion
		public delegate void DeliveryNumberSelectionChangedEvent();
		public DeliveryNumberSelectionChangedEvent DeliveryNumberSelectionChanged;

		#endregion

		#region Fields

		/// <summary>
		/// Maps displayed text to delivery number, so keys must equal the combo box items for the
		/// lookup in DeliveryNumber to succeed.
		/// </summary>
		private System.Collections.Hashtable deliveryHash = new System.Collections.Hashtable();
		private System.ComponentModel.IContainer components;
		private Vallalor.Babel.CustomControls.BabelButton okButton;
		private System.Windows.Forms.ComboBox deliveryNumberComboBox;
		private System.Windows.Forms.Label deliveryNumberLabel;

		#endregion

		#region Initialization / Cleanup

		// Clean up any resources being used.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null) 
					components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.deliveryNumberComboBox = new System.Windows.Forms.ComboBox();
			this.deliveryNumberLabel = new System.Windows.Forms.Label();
			this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
			this.SuspendLayout();
			this.deliveryNumberComboBox.Location = new System.Drawing.Point(3, 55);
			this.deliveryNumberComboBox.Name = "deliveryNumberComboBox";
			this.deliveryNumberComboBox.Size = new System.Drawing.Size(231, 22);
			this.deliveryNumberComboBox.TabIndex = 0;
			this.deliveryNumberLabel.Location = new System.Drawing.Point(3, 35);
			this.deliveryNumberLabel.Name = "deliveryNumberLabel";
			this.deliveryNumberLabel.Size = new System.Drawing.Size(235, 20);
			this.deliveryNumberLabel.Text = "deliveryNumber";
			this.okButton.Location = new System.Drawing.Point(3, 81);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(231, 20);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "ok";
			this.okButton.Click += new System.EventHandler(this.OkButtonClick);
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.deliveryNumberComboBox);
			this.Controls.Add(this.deliveryNumberLabel);
			this.Name = "DeliverySelectDeliveryView";
			this.ResumeLayout(false);
		}

		public DeliverySelectDeliveryView()
		{
			InitializeComponent();

			// KeyDown Eventhandler registrieren
			this.deliveryNumberComboBox.KeyDown += new KeyEventHandler(this.comboBox_KeyDown);

			// KeyPress Eventhandler registrieren
			this.deliveryNumberComboBox.KeyPress += new KeyPressEventHandler(this.comboBox_KeyPress);

			// SelectedValueChanged Eventhandler registrieren
			this.deliveryNumberComboBox.SelectedValueChanged += new EventHandler(this.deliveryNumberComboBox_SelectedValueChanged);
		}

		#endregion

		#region Properties

		public string DeliveryNumberLabelText
		{
			set
			{
				this.deliveryNumberLabel.Text = value;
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
		/// Liefert die ausgewählte Liefernummer zurück - leer, falls nichts ausgewählt ist.
		/// Benutzen anstatt getSelectedItem
		/// </summary>
		public string DeliveryNumber
		{
			get
			{
				if (this.deliveryNumberComboBox.SelectedItem != null)
				{
					// Looks up the selected text in the map, e.g. an item "Hall 2" added with
					// number "4711" returns "4711"; a text that is not a key gives null.
					return this.deliveryHash[this.deliveryNumberComboBox.SelectedItem.ToString()] as string;
				}
				else
				{
					return string.Empty;
				}
			}
			// Null clears the selection; a non-null value is selected only if it equals one of the
			// displayed texts, otherwise the selection stays as it is.
			set
			{
				// wenn null, dann auswählen, lässt Auswahl null zu - order otherwise
				if (value == null)
				{
					this.deliveryNumberComboBox.SelectedItem = value;
				}
				else if (this.deliveryNumberComboBox.Items.Contains(value))
					this.deliveryNumberComboBox.SelectedItem = value;
			}
		}
		#endregion

		#region Event certain widgets
		private void OkButtonClick(object sender, System.EventArgs e)
		{
			// Ereigniss: OK-Button wurde geklickt
			if(this.OkButtonClicked != null)
				this.OkButtonClicked();
		}

		private void deliveryNumberComboBox_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// Ereigniss: Liefernummer wurde verändert
			if(this.DeliveryNumberSelectionChanged != null)
				this.DeliveryNumberSelectionChanged();
		}
		#endregion

		#region UI updates
		/// <summary>
		/// Clears the selection and the items first, then replaces the map, so no displayed text
		/// keeps a number from the old list.
		/// </summary>
		public void ClearDeliveries()
		{
			// erst die aktuell ausgewählten Einträge löschen
			this.deliveryNumberComboBox.SelectedItem = null;

			// ebenso alle angezeigten Liefernummern löschen
			this.deliveryNumberComboBox.Items.Clear();

			// ebenso den Cache aller nummerausgewählt => text wird gecacht
			deliveryHash = new Hashtable();

		}

		/// <summary>
		/// The text is listed before the map entry is added; Hashtable.Add throws on a duplicate
		/// displayed text, by which point the text is already in the combo box.
		/// </summary>
		public void AddDeliveryNumber(string number, string displayedText)
		{
			this.deliveryNumberComboBox.Items.Add(displayedText);
			this.deliveryHash.Add(displayedText, number);
		}
		#endregion

		internal void SetInputFocus()
		{
			// Only records the combo box in the inherited Control2Focus property.
			this.Control2Focus = deliveryNumberComboBox;
		}
	}
}
