/*
 * A WinForms view built on BabelView shows read-only processing details in three stacked sections:
 * initial work data (a "from" name and date), movement data (plant, last movement, storage
 * location, stock type) and change data (another name and date). Callers fill it only through
 * write-only string properties, each of which overwrites the Text of one or two labels. The close
 * button is the only interactive control, and it forwards its click to whatever handler is stored
 * in CloseButtonClicked.
 */
using System.Windows.Forms;

namespace Vallalor.Babel.View
{
	public class MdmShowProcessingInfoView : Vallalor.Babel.Controls.BabelView
	{
		/// <summary>
		/// A public delegate field rather than an event, so any caller can replace or clear it;
		/// when it is null, clicking close does nothing.
		/// </summary>
		public CloseButtonClickedEventHandler CloseButtonClicked = null;

		#region Windows Component Designer generated code

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Every property setter dereferences these label fields, so this method must run before
		/// any of them is used; the constructor calls it first.
		/// </summary>
		private void InitializeComponent()
		{
			this.initialWorkDataLabel = new System.Windows.Forms.Label();
			this.fromInitalLabel = new System.Windows.Forms.Label();
			this.dateInitialLabel = new System.Windows.Forms.Label();
			this.fromInitialValueLabel = new System.Windows.Forms.Label();
			this.dateInitialValueLabel = new System.Windows.Forms.Label();
			this.plantLabel = new System.Windows.Forms.Label();
			this.plantValueLabel = new System.Windows.Forms.Label();
			this.changeDataLabel = new System.Windows.Forms.Label();
			this.fromChangeDataLabel = new System.Windows.Forms.Label();
			this.dateChangeDataLabel = new System.Windows.Forms.Label();
			this.fromChangeDataValueLabel = new System.Windows.Forms.Label();
			this.dateChangeDataValueLabel = new System.Windows.Forms.Label();
			this.closeButton = new Vallalor.Babel.CustomControls.BabelButton();
			this.movementDataLabel = new System.Windows.Forms.Label();
			this.lastMvtLabel = new System.Windows.Forms.Label();
			this.lastMvtValueLabel = new System.Windows.Forms.Label();
			this.storagelocationLabel = new System.Windows.Forms.Label();
			this.stocktypeLabel = new System.Windows.Forms.Label();
			this.storageLocationValueLabel = new System.Windows.Forms.Label();
			this.stocktypeValueLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// initialWorkDataLabel
			// 
			this.initialWorkDataLabel.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)));
			this.initialWorkDataLabel.Location = new System.Drawing.Point(3, 5);
			this.initialWorkDataLabel.Name = "initialWorkDataLabel";
			this.initialWorkDataLabel.Size = new System.Drawing.Size(228, 20);
			this.initialWorkDataLabel.Text = "initial workdata";
			// 
			// fromInitalLabel
			// 
			this.fromInitalLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.fromInitalLabel.Location = new System.Drawing.Point(3, 24);
			this.fromInitalLabel.Name = "fromInitalLabel";
			this.fromInitalLabel.Size = new System.Drawing.Size(100, 20);
			this.fromInitalLabel.Text = "from:";
			// 
			// dateInitialLabel
			// 
			this.dateInitialLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.dateInitialLabel.Location = new System.Drawing.Point(120, 24);
			this.dateInitialLabel.Name = "dateInitialLabel";
			this.dateInitialLabel.Size = new System.Drawing.Size(111, 20);
			this.dateInitialLabel.Text = "date:";
			// 
			// fromInitialValueLabel
			// 
			this.fromInitialValueLabel.Location = new System.Drawing.Point(3, 41);
			this.fromInitialValueLabel.Name = "fromInitialValueLabel";
			this.fromInitialValueLabel.Size = new System.Drawing.Size(100, 20);
			this.fromInitialValueLabel.Text = "from";
			// 
			// dateInitialValueLabel
			// 
			this.dateInitialValueLabel.Location = new System.Drawing.Point(120, 41);
			this.dateInitialValueLabel.Name = "dateInitialValueLabel";
			this.dateInitialValueLabel.Size = new System.Drawing.Size(111, 20);
			this.dateInitialValueLabel.Text = "20.01.1819";
			// 
			// plantLabel
			// 
			this.plantLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.plantLabel.Location = new System.Drawing.Point(3, 86);
			this.plantLabel.Name = "plantLabel";
			this.plantLabel.Size = new System.Drawing.Size(100, 20);
			this.plantLabel.Text = "plant:";
			// 
			// plantValueLabel
			// 
			this.plantValueLabel.Location = new System.Drawing.Point(3, 103);
			this.plantValueLabel.Name = "plantValueLabel";
			this.plantValueLabel.Size = new System.Drawing.Size(100, 20);
			this.plantValueLabel.Text = "plant";
			// 
			// changeDataLabel
			// 
			this.changeDataLabel.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)));
			this.changeDataLabel.Location = new System.Drawing.Point(3, 168);
			this.changeDataLabel.Name = "changeDataLabel";
			this.changeDataLabel.Size = new System.Drawing.Size(228, 20);
			this.changeDataLabel.Text = "change data";
			// 
			// fromChangeDataLabel
			// 
			this.fromChangeDataLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.fromChangeDataLabel.Location = new System.Drawing.Point(3, 187);
			this.fromChangeDataLabel.Name = "fromChangeDataLabel";
			this.fromChangeDataLabel.Size = new System.Drawing.Size(100, 20);
			this.fromChangeDataLabel.Text = "from:";
			// 
			// dateChangeDataLabel
			// 
			this.dateChangeDataLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.dateChangeDataLabel.Location = new System.Drawing.Point(120, 187);
			this.dateChangeDataLabel.Name = "dateChangeDataLabel";
			this.dateChangeDataLabel.Size = new System.Drawing.Size(111, 20);
			this.dateChangeDataLabel.Text = "date:";
			// 
			// fromChangeDataValueLabel
			// 
			this.fromChangeDataValueLabel.Location = new System.Drawing.Point(3, 204);
			this.fromChangeDataValueLabel.Name = "fromChangeDataValueLabel";
			this.fromChangeDataValueLabel.Size = new System.Drawing.Size(100, 20);
			this.fromChangeDataValueLabel.Text = "from";
			// 
			// dateChangeDataValueLabel
			// 
			this.dateChangeDataValueLabel.Location = new System.Drawing.Point(120, 204);
			this.dateChangeDataValueLabel.Name = "dateChangeDataValueLabel";
			this.dateChangeDataValueLabel.Size = new System.Drawing.Size(111, 20);
			this.dateChangeDataValueLabel.Text = "20.01.1817";
			// 
			// closeButton
			// 
			this.closeButton.Location = new System.Drawing.Point(3, 225);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(231, 20);
			this.closeButton.TabIndex = 0;
			this.closeButton.Text = "close";
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// movementDataLabel
			// 
			this.movementDataLabel.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)));
			this.movementDataLabel.Location = new System.Drawing.Point(3, 67);
			this.movementDataLabel.Name = "movementDataLabel";
			this.movementDataLabel.Size = new System.Drawing.Size(227, 20);
			this.movementDataLabel.Text = "movement data";
			// 
			// lastMvtLabel
			// 
			this.lastMvtLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lastMvtLabel.Location = new System.Drawing.Point(120, 86);
			this.lastMvtLabel.Name = "lastMvtLabel";
			this.lastMvtLabel.Size = new System.Drawing.Size(100, 20);
			this.lastMvtLabel.Text = "last Mvt:";
			// 
			// lastMvtValueLabel
			// 
			this.lastMvtValueLabel.Location = new System.Drawing.Point(120, 103);
			this.lastMvtValueLabel.Name = "lastMvtValueLabel";
			this.lastMvtValueLabel.Size = new System.Drawing.Size(100, 20);
			this.lastMvtValueLabel.Text = "filling";
			// 
			// storagelocationLabel
			// 
			this.storagelocationLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.storagelocationLabel.Location = new System.Drawing.Point(3, 125);
			this.storagelocationLabel.Name = "storagelocationLabel";
			this.storagelocationLabel.Size = new System.Drawing.Size(111, 17);
			this.storagelocationLabel.Text = "storage location:";
			// 
			// stocktypeLabel
			// 
			this.stocktypeLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.stocktypeLabel.Location = new System.Drawing.Point(120, 125);
			this.stocktypeLabel.Name = "stocktypeLabel";
			this.stocktypeLabel.Size = new System.Drawing.Size(100, 20);
			this.stocktypeLabel.Text = "stocktype:";
			// 
			// storageLocationValueLabel
			// 
			this.storageLocationValueLabel.Location = new System.Drawing.Point(3, 142);
			this.storageLocationValueLabel.Name = "storageLocationValueLabel";
			this.storageLocationValueLabel.Size = new System.Drawing.Size(100, 20);
			this.storageLocationValueLabel.Text = "0005";
			// 
			// stocktypeValueLabel
			// 
			this.stocktypeValueLabel.Location = new System.Drawing.Point(120, 142);
			this.stocktypeValueLabel.Name = "stocktypeValueLabel";
			this.stocktypeValueLabel.Size = new System.Drawing.Size(100, 20);
			this.stocktypeValueLabel.Text = "5";
			// 
			// MdmShowProcessingInfoView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.stocktypeValueLabel);
			this.Controls.Add(this.storageLocationValueLabel);
			this.Controls.Add(this.stocktypeLabel);
			this.Controls.Add(this.storagelocationLabel);
			this.Controls.Add(this.lastMvtValueLabel);
			this.Controls.Add(this.lastMvtLabel);
			this.Controls.Add(this.movementDataLabel);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.dateChangeDataValueLabel);
			this.Controls.Add(this.fromChangeDataValueLabel);
			this.Controls.Add(this.dateChangeDataLabel);
			this.Controls.Add(this.fromChangeDataLabel);
			this.Controls.Add(this.changeDataLabel);
			this.Controls.Add(this.plantValueLabel);
			this.Controls.Add(this.plantLabel);
			this.Controls.Add(this.dateInitialValueLabel);
			this.Controls.Add(this.fromInitialValueLabel);
			this.Controls.Add(this.dateInitialLabel);
			this.Controls.Add(this.fromInitalLabel);
			this.Controls.Add(this.initialWorkDataLabel);
			this.Name = "MdmShowProcessingInfoView";
			this.ResumeLayout(false);

		}
		#endregion

		public MdmShowProcessingInfoView()
		{
			InitializeComponent();
		}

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

		private void closeButton_Click(object sender, System.EventArgs e)
		{
			if(CloseButtonClicked != null)
			{
				CloseButtonClicked();
			}
		}
		#region public members
		/// <summary>
		/// Only passes the close button to the base class as the control to focus; it does not move
		/// focus itself.
		/// </summary>
		public void SetInputFocus()
		{
			base.Control2Focus = closeButton;
		}
		public string InitialWorkDataLabelText
		{
			set
			{
				this.initialWorkDataLabel.Text = value;
			}
		}

		/// <summary>
		/// One value sets both "from" captions, so the initial and change sections always share
		/// wording; DateLabelText does the same for both dates.
		/// </summary>
		public string FromLabelText
		{
			set
			{
				this.fromInitalLabel.Text = this.fromChangeDataLabel.Text = value;
			}
		}

		public string DateLabelText
		{
			set
			{
				this.dateChangeDataLabel.Text = this.dateInitialLabel.Text = value;
			}
		}

		public string MovementDataLabelText
		{
			set
			{
				this.movementDataLabel.Text = value;
			}
		}

		public string PlantLabelText
		{
			set
			{
				this.plantLabel.Text = value;
			}
		}

		public string Plant
		{
			set
			{
				this.plantValueLabel.Text = value;
			}
		}
		
		public string LastMvtLabelText
		{
			set
			{
				this.lastMvtLabel.Text = value;
			}
		}

		public string LastMvtValueLabelText
		{
			set
			{
				this.lastMvtValueLabel.Text = value;
			}
		}

		public string ChangeDataLabelText
		{
			set
			{
				this.changeDataLabel.Text = value;
			}
		}

		public string StorageLocationLabelText
		{
			set
			{
				this.storagelocationLabel.Text = value;
			}
		}

		public string StocktypeLabelText
		{
			set
			{
				this.stocktypeLabel.Text = value;
			}
		}

		public string CloseButtonText
		{
			set
			{
				this.closeButton.Text = value;
			}
		}

		/// <summary>
		/// ErNam and ErDat fill the initial-data values; AeNam and AeDat fill the change-data
		/// values.
		/// </summary>
		public string ErNam
		{
			set
			{
				this.fromInitialValueLabel.Text = value;
			}
		}

		public string ErDat
		{
			set
			{
				this.dateInitialValueLabel.Text = value;
			}
		}

		public string AeNam
		{
			set
			{
				this.fromChangeDataValueLabel.Text = value;
			}
		}

		public string AeDat
		{
			set
			{
				this.dateChangeDataValueLabel.Text = value;
			}
		}

		public string Storagelocation
		{
			set
			{
				this.storageLocationValueLabel.Text = value;
			}
		}

		public string Stocktype
		{
			set
			{
				this.stocktypeValueLabel.Text = value;
			}
		}
		#endregion

		#region delegates
		/// <summary>
		/// The handler is parameterless, so it gets no sender or event arguments.
		/// </summary>
		public delegate void CloseButtonClickedEventHandler();
		#endregion

		#region control definition

		
		private Label initialWorkDataLabel;
		private Label fromInitalLabel;
		private Label dateInitialLabel;
		private Label fromInitialValueLabel;
		private Label dateInitialValueLabel;
		private Label plantLabel;
		private Label plantValueLabel;
		private Label changeDataLabel;
		private Label fromChangeDataLabel;
		private Label dateChangeDataLabel;
		private Label fromChangeDataValueLabel;
		private Label dateChangeDataValueLabel;
		private Vallalor.Babel.CustomControls.BabelButton closeButton;
		private Label movementDataLabel;
		private Label lastMvtLabel;
		private Label lastMvtValueLabel;
		private Label storagelocationLabel;
		private Label stocktypeLabel;
		private Label storageLocationValueLabel;
		private Label stocktypeValueLabel;
		#endregion
	}
}
