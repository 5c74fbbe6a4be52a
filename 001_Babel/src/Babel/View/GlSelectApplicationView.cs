/*
 * Builds a vertical menu of buttons, one per application function, and lets its owner decide what
 * each button does and which buttons a user may see. The constructor creates and positions the
 * buttons, then tags each one with a Transactions value. SetUserTransactions compares those tags
 * with a UserTransactions object, shows only the permitted buttons and has the container recompute
 * its layout. A click is passed on to a public delegate field, so a button does nothing until its
 * owner assigns that field. StoreInputFocus and SetInputFocus keep the Control2Focus member
 * pointing at a visible button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.View
{
	/// <summary>
	/// Every button gets a write-only text property and a parameterless callback field, so the
	/// owner sets both labels and behaviour from outside.
	/// </summary>
	public class GlSelectApplicationView : BabelView
	{
		#region eventhandler declarations

		/// <summary>
		/// Each button has its own delegate type, all with no parameters and no return value, so a
		/// handler is told nothing about the click.
		/// </summary>
		public delegate void ExitButtonClickedEventHandler();
		public delegate void MasterDataButtonClickedEventHandler();
		public delegate void PalletizeButtonClickedEventHandler();
		public delegate void FillBottlesButtonClickedEventHandler();
		public delegate void PickBottlesButtonClickedEventHandler();
		public delegate void OnlineDeliveryButtonClickedEventHandler();
		public delegate void OfflineDeliveryButtonClickedEventHandler();
		public delegate void TestingButtonClickedEventHandler();
		public delegate void AnalyseButtonClickedEventHandler();
		public delegate void LoadVehicleButtonClickedEventHandler();
		public delegate void UnloadCheckButtonClickedEventHandler();
		public delegate void TollManufactoringButtonClickedEventHandler();
		public delegate void SortingButtonClickedEventHandler();
		public delegate void SortingAreaButtonClickedEventHandler();
		public delegate void InventoryButtonClickedEventHandler();
		public delegate void AcousticEmissionButtonClickedEventHandler();
		public delegate void ContainerServicesButtonClickedEventHandler();
		public delegate void RededicateProductButtonClickedEventHandler();
		public delegate void CalibrationButtonClickedEventHandler();
		public delegate void ContainerListButtonClickedEventHandler();
		public delegate void ScrapGasButtonClickedEventHandler();
		public delegate void ReprintBatchLabelButtonClickedEventHandler();
		public delegate void ReduceContentButtonClickedEventHandler();

		#endregion

		/// <summary>
		/// These are plain public fields, not events, so assigning with = replaces any handler set
		/// earlier, while += combines handlers. A null field means the matching click is ignored.
		/// </summary>
		public ExitButtonClickedEventHandler ExitButtonClicked;
		public MasterDataButtonClickedEventHandler MasterDataButtonClicked;
		public PalletizeButtonClickedEventHandler PalletizeButtonClicked;
		public FillBottlesButtonClickedEventHandler FillBottlesButtonClicked;
		public PickBottlesButtonClickedEventHandler PickBottlesButtonClicked;
		public OnlineDeliveryButtonClickedEventHandler OnlineDeliveryButtonClicked;
		public OfflineDeliveryButtonClickedEventHandler OfflineDeliveryButtonClicked;
		public TestingButtonClickedEventHandler TestingButtonClicked;
		public AnalyseButtonClickedEventHandler AnalyseButtonClicked;
		public LoadVehicleButtonClickedEventHandler LoadVehicleButtonClicked;
		public UnloadCheckButtonClickedEventHandler UnloadCheckButtonClicked;
		public TollManufactoringButtonClickedEventHandler TollManufactoringButtonClicked;
		public SortingButtonClickedEventHandler SortingButtonClicked;
		public SortingAreaButtonClickedEventHandler SortingAreaButtonClicked;
		public InventoryButtonClickedEventHandler InventoryButtonClicked;
		public AcousticEmissionButtonClickedEventHandler AcousticEmissionButtonClicked;
		public ContainerServicesButtonClickedEventHandler ContainerServicesButtonClicked;
		public RededicateProductButtonClickedEventHandler RededicateProductButtonClicked;
		public CalibrationButtonClickedEventHandler CalibrationButtonClicked;
		public ContainerListButtonClickedEventHandler ContainerListButtonClicked;
		public ScrapGasButtonClickedEventHandler ScrapGasButtonClicked;
		public ReprintBatchLabelButtonClickedEventHandler ReprintBatchLabelClicked;
		public ReduceContentButtonClickedEventHandler ReduceContentButtonClicked;

		/// <summary>
		/// Dispose disposes this container only when disposing is true and the field is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Holds every button. SetUserTransactions, SetInputFocus and StoreInputFocus all walk its
		/// Controls collection in the order the buttons are added in InitializeComponent, so
		/// masterData comes first and exit last.
		/// </summary>
		private VBabelComponentContainer vBabelComponentContainer1;
		private BabelButton masterData;
		private BabelButton fillBottles;
		private BabelButton palletise;
		private BabelButton testing;
		private BabelButton analyse;
		private BabelButton onlineDelivery;
		private BabelButton pickBottles;
		private BabelButton loadVehicle;
		private BabelButton unloadCheck;
		private BabelButton tollManufacturing;
		private BabelButton sorting;
		private BabelButton inventory;
		private BabelButton containerServices;
		private BabelButton rededicateProduct;
		private BabelButton exit;
		private BabelButton sortingArea;
		private BabelButton calibration;
		private BabelButton containerList;
		private BabelButton scrapGas;
		private BabelButton reprintBatchLabel;
		private BabelButton reduceContent;

		private BabelResourceManager manager = BabelResourceManager.Instance;

		/// <summary>
		/// InitializeComponent must run before SetTransactions, because the button fields are null
		/// until it creates them. Swapping the two calls would throw a NullReferenceException on
		/// the first Tag assignment.
		/// </summary>
		public GlSelectApplicationView()
		{
			InitializeComponent();
			SetTransactions();
		}

		#region dispose

		/// <summary>
		/// The disposing flag ensures managed components are released only on an explicit Dispose
		/// and not from a finalizer. The base call always runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
				if (components != null) 
					components.Dispose();
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Each button is 196 wide at x = 5, and the container has a Border of 5, so 5 + 196 + 5 =
		/// 206, the container's width. Buttons step down in 30-pixel increments, for example
		/// masterData at y = 5 and fillBottles at y = 35. The texts set here are defaults that the
		/// owner can overwrite through the properties below.
		/// </summary>
		private void InitializeComponent()
		{ 
			this.vBabelComponentContainer1 = new VBabelComponentContainer();
			this.masterData = new BabelButton();
			this.fillBottles = new BabelButton();
			this.palletise = new BabelButton();
			this.testing = new BabelButton();
			this.analyse = new BabelButton();
			this.onlineDelivery = new BabelButton();
			this.pickBottles = new BabelButton();
			this.loadVehicle = new BabelButton();
			this.unloadCheck = new BabelButton();
			this.tollManufacturing = new BabelButton();
			this.sorting = new BabelButton();
			this.sortingArea = new BabelButton();
			this.inventory = new BabelButton();
			this.containerServices = new BabelButton();
			this.rededicateProduct = new BabelButton();
			this.calibration = new BabelButton();
			this.containerList = new BabelButton();
			this.scrapGas = new BabelButton();
			this.reprintBatchLabel = new BabelButton();
			this.reduceContent = new BabelButton();
			this.exit = new BabelButton();
			this.vBabelComponentContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// vBabelComponentContainer1
			// 
			this.vBabelComponentContainer1.Border = 5;
			this.vBabelComponentContainer1.Controls.Add(this.masterData);
			this.vBabelComponentContainer1.Controls.Add(this.fillBottles);
			this.vBabelComponentContainer1.Controls.Add(this.palletise);
			this.vBabelComponentContainer1.Controls.Add(this.testing);
			this.vBabelComponentContainer1.Controls.Add(this.analyse);
			this.vBabelComponentContainer1.Controls.Add(this.onlineDelivery);
			this.vBabelComponentContainer1.Controls.Add(this.pickBottles);
			this.vBabelComponentContainer1.Controls.Add(this.loadVehicle);
			this.vBabelComponentContainer1.Controls.Add(this.unloadCheck);
			this.vBabelComponentContainer1.Controls.Add(this.tollManufacturing);
			this.vBabelComponentContainer1.Controls.Add(this.sorting);
			this.vBabelComponentContainer1.Controls.Add(this.sortingArea);
			this.vBabelComponentContainer1.Controls.Add(this.inventory);
			this.vBabelComponentContainer1.Controls.Add(this.containerServices);
			this.vBabelComponentContainer1.Controls.Add(this.containerList);
			this.vBabelComponentContainer1.Controls.Add(this.rededicateProduct);
			this.vBabelComponentContainer1.Controls.Add(this.calibration);
			this.vBabelComponentContainer1.Controls.Add(this.scrapGas);
			this.vBabelComponentContainer1.Controls.Add(this.reprintBatchLabel);
			this.vBabelComponentContainer1.Controls.Add(this.reduceContent);
			this.vBabelComponentContainer1.Controls.Add(this.exit);
			this.vBabelComponentContainer1.FixedSize = true;
			this.vBabelComponentContainer1.Location = new System.Drawing.Point(13, 0);
			this.vBabelComponentContainer1.Name = "vBabelComponentContainer1";
			this.vBabelComponentContainer1.PackStart = true;
			this.vBabelComponentContainer1.Size = new System.Drawing.Size(206, 530);
			// 
			// masterData
			// 
			this.masterData.Location = new Point(5, 5);
			this.masterData.Name = "masterData";
			this.masterData.Size = new Size(196, 20);
			this.masterData.TabIndex = 0;
			this.masterData.TabStop = true;
			this.masterData.Text = "mdm";
			this.masterData.Click += masterData_Click;

			this.fillBottles.Location = new Point(5, 35);
			this.fillBottles.Name = "fillBottles";
			this.fillBottles.Size = new Size(196, 20);
			this.fillBottles.TabIndex = 1;
			this.fillBottles.TabStop = true;
			this.fillBottles.Text = "filling";
            this.fillBottles.Click += fillBottles_Click;

			this.palletise.Name = "palletise";
			this.palletise.Location = new Point(5, 65);
			this.palletise.Size = new Size(196, 20);
			this.palletise.TabIndex = 2;
			this.palletise.TabStop = true;
			this.palletise.Text = "palletising";
			this.palletise.Click += palletize_Click;

			this.testing.Name = "testing";
			this.testing.Location = new Point(5, 95);
			this.testing.Size = new Size(196, 20);
			this.testing.TabIndex = 3;
			this.testing.TabStop = true;
			this.testing.Text = "testing";
			this.testing.Click += testing_Click;

			this.analyse.Name = "analyse";
			this.analyse.Location = new Point(5, 125);
			this.analyse.Size = new Size(196, 20);
			this.analyse.TabIndex = 4;
			this.analyse.TabStop = true;
			this.analyse.Text = "analyse";
			this.analyse.Click += analyse_Click;

			this.onlineDelivery.Name = "onlineDelivery";
			this.onlineDelivery.Location = new Point(5,155);
			this.onlineDelivery.Size = new Size(196, 20);
			this.onlineDelivery.TabIndex = 5;
			this.onlineDelivery.TabStop = true;
			this.onlineDelivery.Text = "online delivery";
			this.onlineDelivery.Click += onlineDelivery_Click;

			this.pickBottles.Name = "pickBottles";
			this.pickBottles.Location = new Point(5, 185);
			this.pickBottles.Size = new Size(196, 20);
			this.pickBottles.TabIndex = 6;
			this.pickBottles.TabStop = true;
			this.pickBottles.Text = "picking";
			this.pickBottles.Click += pickBottles_Click;

			this.loadVehicle.Name = "loadVehicle";
			this.loadVehicle.Location = new Point(5,215);
			this.loadVehicle.Size = new Size(196, 20);
			this.loadVehicle.TabIndex = 7;
			this.loadVehicle.TabStop = true;
			this.loadVehicle.Text = "loading";
			this.loadVehicle.Click += loadVehicle_Click;

			this.unloadCheck.Name = "unloadCheck";
			this.unloadCheck.Location = new Point(5, 245);
			this.unloadCheck.Size = new Size(196, 20);
			this.unloadCheck.TabIndex = 8;
			this.unloadCheck.TabStop = true;
			this.unloadCheck.Text = "unload check";
			this.unloadCheck.Click += unloadCheck_Click;

			this.tollManufacturing.Name = "tollManufacturing";
			this.tollManufacturing.Location = new Point(5,275);
			this.tollManufacturing.Size = new Size(196, 20);
			this.tollManufacturing.TabIndex = 9;
			this.tollManufacturing.TabStop = true;
			this.tollManufacturing.Text = "toll manufacturing";
			this.tollManufacturing.Click += tollManufacturing_Click;

			this.sorting.Location = new Point(5, 305);
			this.sorting.Name = "sorting";
			this.sorting.Size = new Size(196, 20);
			this.sorting.TabIndex = 10;
			this.sorting.TabStop = true;
			this.sorting.Text = "sorting";
			this.sorting.Click += sorting_Click;

			this.sortingArea.Location = new Point(5, 335);
			this.sortingArea.Name = "sortingArea";
			this.sortingArea.Size = new Size(196, 20);
			this.sortingArea.TabIndex = 11;
			this.sortingArea.Text = "sorting area";
			this.sortingArea.Click += sortingArea_Click;

			this.inventory.Name = "inventory";
			this.inventory.Location= new Point(5, 395);
			this.inventory.Size = new Size(196, 20);
			this.inventory.TabIndex = 12;
			this.inventory.TabStop = true;
			this.inventory.Text = "inventory";
			this.inventory.Click += inventory_Click;
            
			this.containerServices.Name = "containerServices";
			this.containerServices.Location = new Point(5, 425);
			this.containerServices.Size = new Size(196, 20);
			this.containerServices.TabIndex = 13;
			this.containerServices.TabStop = true;
			this.containerServices.Text = "services";
			this.containerServices.Click += containerServices_Click;
			
			this.containerList.Name = "containerList";
			this.containerList.Location = new Point(5, 455);
			this.containerList.Size = new Size(196, 20);
			this.containerList.TabIndex = 14;
			this.containerList.TabStop = true;
			this.containerList.Text = "container list";
			this.containerList.Click += containerList_Click;

			this.rededicateProduct.Name = "rededicateProduct";
			this.rededicateProduct.Location = new Point(5, 485);
			this.rededicateProduct.Size=new Size(196, 20);
			this.rededicateProduct.TabIndex = 15;
			this.rededicateProduct.TabStop = true;
			this.rededicateProduct.Text = "rededicate product";
			this.rededicateProduct.Click += rededicateProduct_Click;

			this.calibration.Name = "calibration";
			this.calibration.Location = new Point (5, 515);
			this.calibration.Size = new Size(196, 20);
			this.calibration.TabIndex = 16;
			this.calibration.TabStop = true;
			this.calibration.Text = "calibration";
			this.calibration.Click += calibration_Click;

			this.scrapGas.Name = "scrapGas";
			this.scrapGas.Location = new Point(5,545);
			this.scrapGas.Size = new Size(196, 20);
			this.scrapGas.TabIndex=17;
			this.scrapGas.TabStop=true;
			this.scrapGas.Text="scrap gas";
			this.scrapGas.Click += scrapGas_Click;

			this.reprintBatchLabel.Name = "reprintBatchLabel";
			this.reprintBatchLabel.Location = new Point(5, 575);
			this.reprintBatchLabel.Size = new Size(196, 20);
			this.reprintBatchLabel.TabIndex = 18;
			this.reprintBatchLabel.TabStop = true;
			this.reprintBatchLabel.Text = "print batch labels";
			this.reprintBatchLabel.Click += reprintBatchLabel_Click;

			this.reduceContent.Name = "reduceContent";
			this.reduceContent.Location = new Point(5, 605);
			this.reduceContent.Size = new Size(196, 20);
			this.reduceContent.TabIndex = 19;
			this.reduceContent.TabStop = true;
			this.reduceContent.Text = "reduce content";
			this.reduceContent.Click += reduceContent_Click;

			this.exit.Name = "exit";
			this.exit.Location = new Point(5, 635);
			this.exit.Size = new Size(196, 20);
			this.exit.TabIndex = 20;
			this.exit.TabStop = true;
			this.exit.Text = "exit";
			this.exit.Click += exit_Click;
			// 
			// GlSelectApplicationView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
	        this.Controls.Add(this.vBabelComponentContainer1);
			this.Name = "GlSelectApplicationView";
			this.vBabelComponentContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region public properties
		/// <summary>
		/// These properties only have setters, so the current label cannot be read back through
		/// this view.
		/// </summary>
		public string MasterDataButtonText
		{
			set{this.masterData.Text=value;}
		}
		
		public string FillBottlesButtonText
		{
			set{this.fillBottles.Text=value;}
		}

		public string PalletiseButtonText
		{
			set{this.palletise.Text=value;}
		}

		public string TestingButtonText
		{
			set{this.testing.Text=value;}
		}

		public string AnalyseButtonText
		{
			set{this.analyse.Text=value;}
		}

		public string OnlineDeliveryButtonText
		{
			set{this.onlineDelivery.Text=value;}
		}

		public string PickBottlesButtonText
		{
			set{this.pickBottles.Text=value;}
		}

		public string LoadVehicleButtonText
		{
			set{this.loadVehicle.Text=value;}
		}

		public string UnloadCheckButtonText
		{
			set{this.unloadCheck.Text=value;}
		}

		public string TollManufacturingButtonText
		{
			set{this.tollManufacturing.Text=value;}
		}

		public string SortingButtonText
		{
			set{this.sorting.Text=value;}
		}

		public string SortingAreaButtonText
		{
			set{this.sortingArea.Text=value;}
		}

		public string InventoryButtonText
		{
			set{this.inventory.Text=value;}
		}

		public string ContainerServicesButtonText
		{
			set{this.containerServices.Text=value;}
		}

		/// <summary>
		/// Despite its name, this setter writes the text of the rededicateProduct button.
		/// </summary>
		public string ChangeProductButtonText
		{
			set{this.rededicateProduct.Text=value;}
		}
		
		public string CalibrationButtonText
		{
			set{this.calibration.Text=value;}
		}
		
		public string ExitButtonText
		{
			set{this.exit.Text=value;}
		}
		
		public string ContainerListButtonText
		{
			set{this.containerList.Text=value;}
		}

		public string ScrapGasButtonText
		{
			set{this.scrapGas.Text=value;}
		}

		public string ReprintBatchLabelButtonText
		{
			set{this.reprintBatchLabel.Text=value;}
		}

		public string ReduceContentButtonText
		{
			set{this.reduceContent.Text=value;}
		}
		#endregion
		
		/// <summary>
		/// Only controls whose Tag holds a Transactions value are shown or hidden. Every button
		/// gets such a tag in SetTransactions, including exit, which means a user without ExitBabel
		/// loses the exit button. A null ut throws as soon as the first tagged control is reached.
		/// </summary>
		public void SetUserTransactions( UserTransactions ut )
		{
         foreach (Control c in vBabelComponentContainer1.Controls)
			{
				// The is check stops the cast from failing on controls with no tag or a tag of
				// another type. Those controls keep their current visibility.
				if (c.Tag is Transactions)
					c.Visible = ut.IsValidTransaction((Transactions)c.Tag);
			}
			// Recompute runs after all visibility changes, so the container lays out the final set
			// of visible buttons once.
			vBabelComponentContainer1.Recompute();
		}

		/// <summary>
		/// Only chooses the button to focus and does not call Focus itself. A stored choice that is
		/// still visible is kept. With no stored choice, the first visible button in Controls order
		/// is taken. If no button is visible, Control2Focus stays null.
		/// </summary>
		public void SetInputFocus()
		{
			if (Control2Focus == null)
			{
         foreach (Control c in vBabelComponentContainer1.Controls)
				{
					if (c.Visible)
					{
						Control2Focus = c;
						break;
					}
				}
			}				
			else 
			{
				// When the stored button has been hidden, for example by SetUserTransactions, it
				// is cleared and the method calls itself. That second call enters the null branch
				// and stops, so the recursion is never more than one level deep.
				if (!Control2Focus.Visible)
				{
					Control2Focus = null;
					this.SetInputFocus();
				}
			}
		}

		/// <summary>
		/// Records whichever button currently has focus, so a later SetInputFocus can return to it.
		/// If no button is focused, Control2Focus keeps its previous value.
		/// </summary>
		public void StoreInputFocus()
		{         
      foreach (Control c in vBabelComponentContainer1.Controls)
         {
            if (c.Focused)
               {
               Control2Focus = c;
               break;
            }
         }
      }
      
		/// <summary>
		/// This button-to-transaction mapping is the only link SetUserTransactions uses. A button
		/// added without a tag here would stay visible whatever the user's permissions.
		/// </summary>
		protected void SetTransactions()
		{         
			(exit as Control).Tag = Transactions.ExitBabel;
			(masterData as Control).Tag = Transactions.MasterdataMaintenance;
			(fillBottles as Control).Tag = Transactions.Filling;
			(palletise as Control).Tag = Transactions.Palletisation;
			(testing as Control).Tag = Transactions.Testing;
			(analyse as Control).Tag = Transactions.Analysis;
			(onlineDelivery as Control).Tag = Transactions.OnlineDelivery;
			(pickBottles as Control).Tag = Transactions.Picking;
			(loadVehicle as Control).Tag = Transactions.LoadVehicle;
			(unloadCheck as Control).Tag = Transactions.Unloading;
			(tollManufacturing as Control).Tag = Transactions.TollManufacturing;
			(sorting as Control).Tag = Transactions.Sorting;
			(sortingArea as Control).Tag = Transactions.SortingArea;
			(inventory as Control).Tag = Transactions.StockTaking;
			(containerServices as Control).Tag = Transactions.ContainerServices;
			(rededicateProduct as Control).Tag = Transactions.ProductRededication;
			(calibration as Control).Tag = Transactions.Calibration;
			(containerList as Control).Tag = Transactions.ContainerList;
			(scrapGas as Control).Tag = Transactions.ScrapGas;
			(reprintBatchLabel as Control).Tag = Transactions.ReprintBatchLabel;
			(reduceContent as Control).Tag = Transactions.ReduceContent;
		}

		/// <summary>
		/// Each click handler ignores sender and e, checks its delegate for null and calls it with
		/// no arguments. An unassigned delegate makes the click do nothing.
		/// </summary>
		private void pickBottles_Click(object sender, EventArgs e)
		{
			if (this.PickBottlesButtonClicked != null)
				this.PickBottlesButtonClicked();
		}

		private void fillBottles_Click(object sender, EventArgs e)
		{
			if (this.FillBottlesButtonClicked != null)
				this.FillBottlesButtonClicked();
		}

		private void palletize_Click(object sender, EventArgs e)
		{
			if (this.PalletizeButtonClicked != null)
				this.PalletizeButtonClicked();
		}

		private void masterData_Click(object sender, EventArgs e)
		{
			if (this.MasterDataButtonClicked != null)
				this.MasterDataButtonClicked();
		}

		private void exit_Click(object sender, EventArgs e)
		{
			if (this.ExitButtonClicked != null)
				this.ExitButtonClicked();
		}		

		private void testing_Click(object sender, EventArgs e)
		{
			if (this.TestingButtonClicked != null)
				TestingButtonClicked();
		}

		private void analyse_Click(object sender, EventArgs e)
		{
			if (this.AnalyseButtonClicked != null)
				AnalyseButtonClicked();
		}

		private void onlineDelivery_Click(object sender, EventArgs e)
		{
			if (this.OnlineDeliveryButtonClicked != null)
				OnlineDeliveryButtonClicked();
		}

		private void loadVehicle_Click(object sender, EventArgs e)
		{
			if (this.LoadVehicleButtonClicked != null)
				LoadVehicleButtonClicked();
		}

		private void unloadCheck_Click(object sender, EventArgs e)
		{
			if (this.UnloadCheckButtonClicked != null)
				UnloadCheckButtonClicked();
		}

		private void tollManufacturing_Click(object sender, EventArgs e)
		{
			// The field checked here is spelled TollManufactoringButtonClicked, so owners must
			// assign that exact name.
			if (this.TollManufactoringButtonClicked != null)
				TollManufactoringButtonClicked();
		}

		private void sorting_Click(object sender, EventArgs e)
		{
			if (this.SortingButtonClicked != null)
				SortingButtonClicked();
		}

		private void inventory_Click(object sender, EventArgs e)
		{
			if (this.InventoryButtonClicked != null)
				InventoryButtonClicked();
		}

		private void containerServices_Click(object sender, EventArgs e)
		{
			if (this.ContainerServicesButtonClicked != null)
				ContainerServicesButtonClicked();
		}

		private void rededicateProduct_Click(object sender, EventArgs e)
		{
			if (this.RededicateProductButtonClicked != null)
				RededicateProductButtonClicked();
		}

		private void offlineDelivery_Click(object sender, EventArgs e)
		{
			if (this.OfflineDeliveryButtonClicked != null)
				OfflineDeliveryButtonClicked();
		}

		private void sortingArea_Click(object sender, EventArgs e)
		{
			if (this.SortingAreaButtonClicked != null)
				SortingAreaButtonClicked();
		}

		private void calibration_Click(object sender, EventArgs e)
		{
			if (this.CalibrationButtonClicked != null)
				CalibrationButtonClicked();
		}

		private void containerList_Click(object sender, EventArgs e)
		{
			if (this.ContainerListButtonClicked != null)
				ContainerListButtonClicked();
		}

		private void scrapGas_Click(object sender, EventArgs e)
		{
			if (this.ScrapGasButtonClicked != null)
				ScrapGasButtonClicked();
		}

		/// <summary>
		/// This handler calls ReprintBatchLabelClicked, which has no "Button" in its name, unlike
		/// the other callback fields.
		/// </summary>
		private void reprintBatchLabel_Click(object sender,EventArgs e)
		{
			if (this.ReprintBatchLabelClicked != null)
				ReprintBatchLabelClicked();
		}

		/// <summary>
		/// Same pattern as the handlers above: nothing happens unless the owner has assigned
		/// ReduceContentButtonClicked.
		/// </summary>
		private void reduceContent_Click(object sender, EventArgs e)
		{
			if (this.ReduceContentButtonClicked != null)
				ReduceContentButtonClicked();
		}
	}
}
