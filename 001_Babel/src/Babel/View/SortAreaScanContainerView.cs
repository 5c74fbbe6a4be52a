/*
 * A screen with a barcode box at the top, a container list, a fulls/empties radio pair, a
 * scanned-count display and complete and cancel buttons. Callers set its display texts through
 * write-only properties and can read or write the barcode and the fulls/empties choice. User
 * actions reach callers through public delegate fields, each raised only when it is assigned. The
 * barcode box is created in a field initializer and added to the view only after
 * InitializeComponent. The radio buttons get their SelectionItemType tags in the constructor,
 * before any code reads them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.View
{
	public class SortAreaScanContainerView : BabelView, IView
	{
		#region Private Members

		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Not built by the designer code: AddBarcodeBox adds it to Controls and routes its OK
        /// click to OkButtonClickedEvent.
        /// </summary>
        private BarcodeControl bc = new BarcodeControl(true, false);
		private BabelButton completeButton;
		private BabelButton cancelButton;
		private ContainerList containerList1;
		private RadioButton fullsRadioButton;
		private RadioButton emptiesRadioButton;
		private Label scannedContainersLabel;
		private Label scannedContainersValueLabel;

		#endregion
        
        #region Constructor

        public SortAreaScanContainerView()
		{
			InitializeComponent();

            // Runs after InitializeComponent, so the barcode box is added after the controls the
            // designer code has already built.
            AddBarcodeBox();

			// The SelectionItemType getter and the CheckedChanged handler unbox these tags, so
			// each radio button must carry a SelectionItemType before its state is read or
			// changed.
			this.emptiesRadioButton.Tag = SelectionItemType.Empties;
			this.fullsRadioButton.Tag = SelectionItemType.Fulls;
        }

        #endregion
        
        #region Properties

        public string OkButtonText
        {
            set
            {
                this.bc.OkButtonText = value;
            }
        }
        
        public string CompleteButtonText
        {
            set { this.completeButton.Text = value; }
        }

        public string CancelButtonText
        {
            set { this.cancelButton.Text = value; }
        }

        public string FullsLabelText
        {
            set { this.fullsRadioButton.Text = value; }
        }

        public string EmptiesLabelText
        {
            set { this.emptiesRadioButton.Text = value; }
        }

        public string Barcode
        {
            get
            {
                return this.bc.Barcode;
            }

            set
            {
                this.bc.Barcode = value;
            }
        }

        public ContainerList ContainerList
        {
            get
            {
                return this.containerList1;
            }
        }

        public bool CompleteEnabled
        {
            set
            {
                this.completeButton.Enabled = value;
            }
        }

        /// <summary>
        /// Maps the checked radio button back to its tag. Empties is tested first, and None comes
        /// back when neither button is checked.
        /// </summary>
        public SelectionItemType SelectionItemType
        {
            get
            {
                if (this.emptiesRadioButton.Checked)
                {
                    return (SelectionItemType)this.emptiesRadioButton.Tag;
                }
                else if (this.fullsRadioButton.Checked)
                {
                    return (SelectionItemType)this.fullsRadioButton.Tag;
                }
                else
                {
                    return SelectionItemType.None;
                }
            }

            set
            {
                // Only Empties and Fulls check a button. None or any other value leaves the
                // current selection as it is, so this setter cannot clear a choice.
                switch (value)
                {
                    case SelectionItemType.Empties:
                        this.emptiesRadioButton.Checked = true;
                        break;
                    case SelectionItemType.Fulls:
                        this.fullsRadioButton.Checked = true;
                        break;
                    default:
                        break;
                }
            }
        }

        public string ScannedContainersText
        {
            set
            {
                this.scannedContainersLabel.Text = value;
            }
        }

        public string ScannedContainers
        {
            set
            {
                this.scannedContainersValueLabel.Text = value;
            }
        }
 
        public string BarcodeLabelText
	    {
            set
            {
                this.bc.BarcodeLabelText = value;
            }
		}

        #endregion

        #region Public Methods

        protected void AddBarcodeBox()
        {
            this.bc.Location = new Point(0, 0);

            this.Controls.Add(this.bc);

            this.bc.ResumeLayout(false);
            this.ResumeLayout(false);

            // The handler is attached only while OkClicked has none, so calling this method again
            // does not make one OK click raise the event twice.
            if (bc.OkClicked == null)
            {
                bc.OkClicked += new BarcodeControl.OkClickedEventHandler(BarcodeOkClicked);
            }
        }

        public void SetInputFocus()
        {
            this.bc.SetInputFocus(this);
        }
        
        /// <summary>
        /// Explicit IView implementation that only forwards the given control to BabelView's
        /// Control2Focus.
        /// </summary>
        System.Windows.Forms.Control IView.Control2Focus
        {
            set { base.Control2Focus = value; }
        }

        #endregion
        
        #region EventHandlers

        public delegate void OkButtonClickedEventHandler();
        /// <summary>
        /// These events are plain public delegate fields, so a caller assigning with = replaces any
        /// earlier handler. Each one is raised only when it is not null.
        /// </summary>
        public OkButtonClickedEventHandler OkButtonClickedEvent;
        protected void BarcodeOkClicked()
        {
            if (this.OkButtonClickedEvent != null)
            {
                this.OkButtonClickedEvent();
            }
        }

        public delegate void CompleteButtonClickedEventHandler();
        public CompleteButtonClickedEventHandler CompleteButtonClickedEvent;
        private void completeButton_Click(object sender, EventArgs e)
        {
            if (this.CompleteButtonClickedEvent != null)
            {
                this.CompleteButtonClickedEvent();
            }
        }

        public delegate void CancelButtonClickedEventHandler();
        public CancelButtonClickedEventHandler CancelButtonClickedEvent;
        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (this.CancelButtonClickedEvent != null)
            {
                this.CancelButtonClickedEvent();
            }
        }

        public delegate void SelectionItemChangedEventHandler(SelectionItemType type);
        public SelectionItemChangedEventHandler SelectionItemChangedEvent;
        /// <summary>
        /// Shared by both radio buttons. Switching from Fulls to Empties fires CheckedChanged
        /// twice, once for the button losing its check and once for the button gaining it. The
        /// Checked test lets only the second one raise the event, passing that button's tag.
        /// </summary>
        private void selectionRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;

            if (this.SelectionItemChangedEvent != null && radioButton.Checked)
            {
                this.SelectionItemChangedEvent((SelectionItemType)radioButton.Tag);
            }
        }

        #endregion

        /// <summary>
        /// Disposes the designer component container, if one was created, before the base view's
        /// own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.completeButton = new BabelButton();
            this.cancelButton = new BabelButton();
            this.containerList1 = new ContainerList();
            this.fullsRadioButton = new System.Windows.Forms.RadioButton();
            this.emptiesRadioButton = new System.Windows.Forms.RadioButton();
            this.scannedContainersLabel = new System.Windows.Forms.Label();
            this.scannedContainersValueLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // completeButton
            // 
            this.completeButton.Location = new System.Drawing.Point(3, 225);
            this.completeButton.Name = "completeButton";
            this.completeButton.Size = new System.Drawing.Size(100, 20);
            this.completeButton.TabIndex = 6;
            this.completeButton.Text = "complete";
            this.completeButton.Click += new System.EventHandler(this.completeButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(134, 225);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(100, 20);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // containerList1
            // 
            this.containerList1.Location = new System.Drawing.Point(3, 55);
            this.containerList1.Name = "containerList1";
            this.containerList1.Size = new System.Drawing.Size(231, 141);
            this.containerList1.TabIndex = 3;
            this.containerList1.View = System.Windows.Forms.View.Details;
            // 
            // fullsRadioButton
            // 
            this.fullsRadioButton.Location = new System.Drawing.Point(3, 199);
            this.fullsRadioButton.Name = "fullsRadioButton";
            this.fullsRadioButton.Size = new System.Drawing.Size(100, 20);
            this.fullsRadioButton.TabIndex = 4;
            this.fullsRadioButton.Text = "Fulls";
            this.fullsRadioButton.CheckedChanged += new System.EventHandler(this.selectionRadioButton_CheckedChanged);
            // 
            // emptiesRadioButton
            // 
            this.emptiesRadioButton.Location = new System.Drawing.Point(134, 199);
            this.emptiesRadioButton.Name = "emptiesRadioButton";
            this.emptiesRadioButton.Size = new System.Drawing.Size(100, 20);
            this.emptiesRadioButton.TabIndex = 5;
            this.emptiesRadioButton.Text = "Empties";
            this.emptiesRadioButton.CheckedChanged += new System.EventHandler(this.selectionRadioButton_CheckedChanged);
            // 
            // scannedContainersLabel
            // 
            this.scannedContainersLabel.Location = new System.Drawing.Point(3, 32);
            this.scannedContainersLabel.Name = "scannedContainersLabel";
            this.scannedContainersLabel.Size = new System.Drawing.Size(164, 20);
            this.scannedContainersLabel.Text = "Containers scanned:";
            // 
            // scannedContainersValueLabel
            // 
            this.scannedContainersValueLabel.Location = new System.Drawing.Point(173, 32);
            this.scannedContainersValueLabel.Name = "scannedContainersValueLabel";
            this.scannedContainersValueLabel.Size = new System.Drawing.Size(61, 20);
            this.scannedContainersValueLabel.Text = "-1";
            this.scannedContainersValueLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // SortAreaScanContainerView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.scannedContainersValueLabel);
            this.Controls.Add(this.scannedContainersLabel);
            this.Controls.Add(this.emptiesRadioButton);
            this.Controls.Add(this.fullsRadioButton);
            this.Controls.Add(this.containerList1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.completeButton);
            this.Name = "SortAreaScanContainerView";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
