/*
 * Collects a date, a time, a mileage and its unit before a tour starts, with a single OK button.
 * Captions are written through setters, and the three text fields are read and preset as plain
 * strings. The caller fills the unit combo box through ClearDistanceUnits and AddDistanceUnit
 * before DistanceUnit can select from it. OK only calls the OkButtonClickedEvent delegate, so
 * checking the entries is up to its subscriber.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// Entry of the date, time and mileage at the start of a tour.
    /// </summary>
    public class DeliveryStartPerformanceDataView : BabelView
    {
        public delegate void OkButtonClickedEventHandler();
        public OkButtonClickedEventHandler OkButtonClickedEvent;

        private System.ComponentModel.IContainer components;
        private Label dateLabel;
        private BabelTextBox dateTextBox;
        private Label timeLabel;
        private BabelTextBox timeTextBox;
        private Label distanceLabel;
        private BabelTextBox distanceTextBox;
        private Label distanceUnitLabel;
        private ComboBox distanceUnitComboBox;
        private BabelButton okButton;

        public DeliveryStartPerformanceDataView()
        {
            InitializeComponent();

            // Hooks the inherited combo box key handlers. This must come after
            // InitializeComponent, because before it the combo box field is still null and the +=
            // would throw a NullReferenceException.
            this.distanceUnitComboBox.KeyDown += new KeyEventHandler(this.comboBox_KeyDown);
            this.distanceUnitComboBox.KeyPress += new KeyPressEventHandler(this.comboBox_KeyPress);
        }

        public string DateLabelText
        {
            set { dateLabel.Text = value; }
        }

        public string TimeLabelText
        {
            set { timeLabel.Text = value; }
        }

        public string DistanceLabelText
        {
            set { distanceLabel.Text = value; }
        }

        public string DistanceUnitLabelText
        {
            set { distanceUnitLabel.Text = value; }
        }

        public string OkButtonText
        {
            set { okButton.Text = value; }
        }

        public string Date
        {
            get { return dateTextBox.Text; }
            set { dateTextBox.Text = value; }
        }

        public string Time
        {
            get { return timeTextBox.Text; }
            set { timeTextBox.Text = value; }
        }

        public string Distance
        {
            get { return distanceTextBox.Text; }
            set { distanceTextBox.Text = value; }
        }

        public string DistanceUnit
        {
            get
            {
                // With no selection the getter returns an empty string rather than null, so a
                // missing unit shows up as length 0.
                if (distanceUnitComboBox.SelectedItem != null)
                    return distanceUnitComboBox.SelectedItem.ToString();
                return string.Empty;
            }
            set
            {
                // A unit not in the list is ignored and the previous selection stays; for example,
                // setting "km" before AddDistanceUnit("km") has run leaves the box as it was.
                if (distanceUnitComboBox.Items.Contains(value))
                    distanceUnitComboBox.SelectedItem = value;
            }
        }

        public void ClearDistanceUnits()
        {
            // Clearing the items also drops the selection, so DistanceUnit reads empty until a
            // unit is added and set again.
            distanceUnitComboBox.Items.Clear();
        }

        public void AddDistanceUnit(string unit)
        {
            // Duplicates are skipped by string equality, so adding "km" twice leaves one entry.
            if (!distanceUnitComboBox.Items.Contains(unit))
                distanceUnitComboBox.Items.Add(unit);
        }

        public void SetInputFocus()
        {
            Control2Focus = distanceTextBox;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (OkButtonClickedEvent != null)
                OkButtonClickedEvent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.dateLabel = new System.Windows.Forms.Label();
            this.dateTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.timeLabel = new System.Windows.Forms.Label();
            this.timeTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.distanceLabel = new System.Windows.Forms.Label();
            this.distanceTextBox = new Vallalor.Babel.CustomControls.BabelTextBox();
            this.distanceUnitLabel = new System.Windows.Forms.Label();
            this.distanceUnitComboBox = new System.Windows.Forms.ComboBox();
            this.okButton = new Vallalor.Babel.CustomControls.BabelButton();
            this.SuspendLayout();
            this.dateLabel.Location = new System.Drawing.Point(3, 8);
            this.dateLabel.Name = "dateLabel";
            this.dateLabel.Size = new System.Drawing.Size(114, 20);
            this.dateLabel.Text = "date";
            this.dateTextBox.Location = new System.Drawing.Point(120, 5);
            this.dateTextBox.Name = "dateTextBox";
            this.dateTextBox.SelectTextOnFocus = true;
            this.dateTextBox.Size = new System.Drawing.Size(114, 21);
            this.dateTextBox.TabIndex = 0;
            this.dateTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.Date;
            this.timeLabel.Location = new System.Drawing.Point(3, 34);
            this.timeLabel.Name = "timeLabel";
            this.timeLabel.Size = new System.Drawing.Size(114, 20);
            this.timeLabel.Text = "time";
            this.timeTextBox.Location = new System.Drawing.Point(120, 31);
            this.timeTextBox.Name = "timeTextBox";
            this.timeTextBox.SelectTextOnFocus = true;
            this.timeTextBox.Size = new System.Drawing.Size(114, 21);
            this.timeTextBox.TabIndex = 1;
            this.timeTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.UNCHECKED;
            this.distanceLabel.Location = new System.Drawing.Point(3, 60);
            this.distanceLabel.Name = "distanceLabel";
            this.distanceLabel.Size = new System.Drawing.Size(114, 20);
            this.distanceLabel.Text = "mileage";
            this.distanceTextBox.Location = new System.Drawing.Point(120, 57);
            this.distanceTextBox.Name = "distanceTextBox";
            this.distanceTextBox.SelectTextOnFocus = true;
            this.distanceTextBox.Size = new System.Drawing.Size(114, 21);
            this.distanceTextBox.TabIndex = 2;
            this.distanceTextBox.TextBoxType = Vallalor.Babel.CustomControls.TextBoxType.Decimal;
            this.distanceUnitLabel.Location = new System.Drawing.Point(3, 86);
            this.distanceUnitLabel.Name = "distanceUnitLabel";
            this.distanceUnitLabel.Size = new System.Drawing.Size(114, 20);
            this.distanceUnitLabel.Text = "unit";
            this.distanceUnitComboBox.Location = new System.Drawing.Point(120, 83);
            this.distanceUnitComboBox.Name = "distanceUnitComboBox";
            this.distanceUnitComboBox.Size = new System.Drawing.Size(114, 22);
            this.distanceUnitComboBox.TabIndex = 3;
            this.okButton.Location = new System.Drawing.Point(3, 225);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(231, 20);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.distanceUnitComboBox);
            this.Controls.Add(this.distanceUnitLabel);
            this.Controls.Add(this.distanceTextBox);
            this.Controls.Add(this.distanceLabel);
            this.Controls.Add(this.timeTextBox);
            this.Controls.Add(this.timeLabel);
            this.Controls.Add(this.dateTextBox);
            this.Controls.Add(this.dateLabel);
            this.Name = "DeliveryStartPerformanceDataView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
