/*
 * Main menu after login. It wires each menu button to a handler, labels the buttons and passes the
 * user's credentials to the view. Every entry goes through Start, which stores the job's
 * transaction in the session, clears the selected container type and navigates to the job's first
 * view. Offline the menu is skipped and the offline delivery starts at once. Cancel and Exit both
 * log out of SAP through CloseSession; Exit also ends the application.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Process;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Action
{
	/// <summary>
	/// The main menu: shows the jobs the user is authorised for and opens the first view of the job chosen.
	/// </summary>
	public class GlSelectApplicationAction : AbstractAction
	{
		private static readonly ILogger log = LogManager.GetLogger();

		private BabelResourceManager manager = BabelResourceManager.Instance;
		private BabelSession session = BabelSession.Instance;
		private GlSelectApplicationView view;

		#region AbstractAction Members

		public override void Navigate(string nextView)
		{
			view.StoreInputFocus();
			view.Hide();
			Navigator.Call(nextView);
		}

		public override void Perform(BabelView view)
		{
			this.view = view as GlSelectApplicationView;
			// The menu reads no barcodes, so the scanner is switched off each time the menu is
			// entered, whatever state the previous job left it in.
			ScannerFactory.GetScanner().Enable(false);

			// ExitButtonClicked is null only before the first wiring, so every button handler is
			// subscribed once even though Perform can run again for the same view.
			if (this.view.ExitButtonClicked == null)
			{
				this.view.ExitButtonClicked += new GlSelectApplicationView.ExitButtonClickedEventHandler(ExitClicked);
				this.view.MasterDataButtonClicked += new GlSelectApplicationView.MasterDataButtonClickedEventHandler(MasterDataClicked);
				this.view.FillBottlesButtonClicked += new GlSelectApplicationView.FillBottlesButtonClickedEventHandler(FillBottlesClicked);
				this.view.PalletizeButtonClicked += new GlSelectApplicationView.PalletizeButtonClickedEventHandler(PalletizeClicked);
				this.view.TestingButtonClicked += new GlSelectApplicationView.TestingButtonClickedEventHandler(TestingClicked);
				this.view.AnalyseButtonClicked += new GlSelectApplicationView.AnalyseButtonClickedEventHandler(AnalyseClicked);
				this.view.OnlineDeliveryButtonClicked += new GlSelectApplicationView.OnlineDeliveryButtonClickedEventHandler(OnlineDeliveryClicked);
				this.view.OfflineDeliveryButtonClicked += new GlSelectApplicationView.OfflineDeliveryButtonClickedEventHandler(OfflineDeliveryClicked);
				this.view.PickBottlesButtonClicked += new GlSelectApplicationView.PickBottlesButtonClickedEventHandler(PickBottlesClicked);
				this.view.LoadVehicleButtonClicked += new GlSelectApplicationView.LoadVehicleButtonClickedEventHandler(LoadVehicleClicked);
				this.view.UnloadCheckButtonClicked += new GlSelectApplicationView.UnloadCheckButtonClickedEventHandler(UnloadCheckClicked);
				this.view.TollManufactoringButtonClicked += new GlSelectApplicationView.TollManufactoringButtonClickedEventHandler(TollManufacturingClicked);
				this.view.SortingButtonClicked += new GlSelectApplicationView.SortingButtonClickedEventHandler(SortingClicked);
				this.view.SortingAreaButtonClicked += new GlSelectApplicationView.SortingAreaButtonClickedEventHandler(SortingAreaClicked);
				this.view.InventoryButtonClicked += new GlSelectApplicationView.InventoryButtonClickedEventHandler(InventoryClicked);
				this.view.ContainerServicesButtonClicked += new GlSelectApplicationView.ContainerServicesButtonClickedEventHandler(ContainerServicesClicked);
				this.view.ContainerListButtonClicked += new GlSelectApplicationView.ContainerListButtonClickedEventHandler(ContainerListClicked);
				this.view.RededicateProductButtonClicked += new GlSelectApplicationView.RededicateProductButtonClickedEventHandler(RededicateProductClicked);
				this.view.CalibrationButtonClicked += new GlSelectApplicationView.CalibrationButtonClickedEventHandler(CalibrationClicked);
				this.view.ScrapGasButtonClicked += new GlSelectApplicationView.ScrapGasButtonClickedEventHandler(ScrapGasClicked);
				this.view.ReprintBatchLabelClicked += new GlSelectApplicationView.ReprintBatchLabelButtonClickedEventHandler(ReprintBatchLabelClicked);
				this.view.ReduceContentButtonClicked += new GlSelectApplicationView.ReduceContentButtonClickedEventHandler(ReduceContentClicked);
			}

			// offline only the deliveries of the offline ticket can be processed
			if (!session.BabelIsOnline)
			{
				// Offline the labels, credentials and key handlers below are never set; the
				// offline delivery job is started straight away.
				OfflineDeliveryClicked();
				return;
			}

			Navigator.ActionText = manager.GetString("SELECT_APPLICATION");
			// The form title is cleared so no title of a previous job stays on the menu.
			Navigator.FormTitle = string.Empty;

			this.view.MasterDataButtonText = manager.GetString("MASTERDATA");
			this.view.FillBottlesButtonText = manager.GetString("FILLING");
			this.view.PalletiseButtonText = manager.GetString("PALLETIZING");
			this.view.TestingButtonText = manager.GetString("TESTING");
			this.view.AnalyseButtonText = manager.GetString("ANALYSIS");
			this.view.OnlineDeliveryButtonText = manager.GetString("ONLINEDELIVERY");
			this.view.PickBottlesButtonText = manager.GetString("PICKING");
			this.view.LoadVehicleButtonText = manager.GetString("LOADING");
			this.view.UnloadCheckButtonText = manager.GetString("UNLOAD_CHECK");
			this.view.TollManufacturingButtonText = manager.GetString("TOLL_MANUFACTURING");
			this.view.SortingButtonText = manager.GetString("SORTING");
			this.view.SortingAreaButtonText = manager.GetString("SORTING_AREA");
			this.view.InventoryButtonText = manager.GetString("INVENTORY");
			this.view.ContainerServicesButtonText = manager.GetString("CONTAINER_SERVICES");
			this.view.ContainerListButtonText = manager.GetString("CONTAINER_LIST");
			this.view.ChangeProductButtonText = manager.GetString("PRODUCT_REDEDICATION");
			this.view.CalibrationButtonText = manager.GetString("CALIBRATION");
			this.view.ScrapGasButtonText = manager.GetString("SCRAP_GAS");
			this.view.ReprintBatchLabelButtonText = manager.GetString("BATCH_LABEL");
			this.view.ReduceContentButtonText = manager.GetString("REDUCE_CONTENT");
			this.view.ExitButtonText = manager.GetString("EXIT_BABEL");

			this.view.SetUserTransactions(session.User.Credentials);

			// Enter has no action in the menu, and Escape logs the user out through CancelClicked.
			Navigator.EnterHandler = null;
			Navigator.EscapeHandler = new Navigator.EscapeActionHandler(this.CancelClicked);

			this.view.SetInputFocus();
			this.view.Show();
		}

		/// <summary>
		/// Logs the user out and returns to the login.
		/// </summary>
		public override void CancelClicked()
		{
			// The SAP session is closed before the base class leaves the menu.
			CloseSession();
			base.CancelClicked();
		}

		#endregion

		#region Menu entries

		protected void MasterDataClicked()
		{
			Start(Transactions.MasterdataMaintenance, "mdmSelectContainerTypeView");
		}

		protected void FillBottlesClicked()
		{
			Start(Transactions.Filling, "fillInputStationProductView");
		}

		protected void PalletizeClicked()
		{
			Start(Transactions.Palletisation, "palletScanPalletView");
		}

		protected void TestingClicked()
		{
			Start(Transactions.Testing, "testSelectActionView");
		}

		protected void AnalyseClicked()
		{
			// Analysis, calibration, scrap gas, batch label reprint and content reduction share
			// the first view mdmScanContainerView; they differ only in the transaction Start
			// stores in the session.
			Start(Transactions.Analysis, "mdmScanContainerView");
		}

		protected void OnlineDeliveryClicked()
		{
			Start(Transactions.OnlineDelivery, "deliveryEnterDeliveryNumberView");
		}

		protected void OfflineDeliveryClicked()
		{
			// Online and offline delivery open the same first view with a different transaction;
			// Perform also calls this directly when Babel is offline.
			Start(Transactions.OfflineDelivery, "deliveryEnterDeliveryNumberView");
		}

		protected void PickBottlesClicked()
		{
			Start(Transactions.Picking, "pickEnterSapDocNumberView");
		}

		protected void LoadVehicleClicked()
		{
			Start(Transactions.LoadVehicle, "loadEnterSapDocNumberView");
		}

		protected void UnloadCheckClicked()
		{
			// The unload check shares the document number view with loading the vehicle; only the
			// transaction differs.
			Start(Transactions.Unloading, "loadEnterSapDocNumberView");
		}

		protected void TollManufacturingClicked()
		{
			Start(Transactions.TollManufacturing, "tollEnterPoNumberView");
		}

		protected void SortingClicked()
		{
			Start(Transactions.Sorting, "sortSelectDirectionView");
		}

		protected void SortingAreaClicked()
		{
			Start(Transactions.SortingArea, "sortAreaEnterBookingDateView");
		}

		protected void InventoryClicked()
		{
			Start(Transactions.StockTaking, "inventoryEnterSapDocNumberView");
		}

		protected void ContainerServicesClicked()
		{
			// A new ContainerServices for the session's plant replaces any object left from an
			// earlier start before the job begins.
			session.ContainerServices = new ContainerServices(session.Plant);
			Start(Transactions.ContainerServices, "containerServicesSelectServiceView");
		}

		protected void ContainerListClicked()
		{
			Start(Transactions.ContainerList, "containerListScanContainerView");
		}

		protected void RededicateProductClicked()
		{
			Start(Transactions.ProductRededication, "rededicEnterProductView");
		}

		protected void CalibrationClicked()
		{
			Start(Transactions.Calibration, "mdmScanContainerView");
		}

		/// <summary>
		/// Gas is scrapped in the analysis (analysis not passed), so scrap gas starts an analysis.
		/// </summary>
		protected void ScrapGasClicked()
		{
			Start(Transactions.Analysis, "mdmScanContainerView");
		}

		protected void ReprintBatchLabelClicked()
		{
			Start(Transactions.ReprintBatchLabel, "mdmScanContainerView");
		}

		protected void ReduceContentClicked()
		{
			Start(Transactions.ReduceContent, "mdmScanContainerView");
		}

		/// <summary>
		/// Ends Babel: logs the user out and closes the program.
		/// </summary>
		public static void ExitClicked()
		{
			log.Info("GlSelectApplicationAction - exit Babel");
			CloseSession();
			// Application.Exit comes after CloseSession, so the SAP logout is attempted before the
			// program ends.
			Application.Exit();
		}

		#endregion

		/// <summary>
		/// Starts a job: sets its transaction and opens its first view.
		/// </summary>
		/// <param name="transaction">transaction of the job</param>
		/// <param name="firstView">first view of the job</param>
		private void Start(Transactions transaction, string firstView)
		{
			log.Debug("GlSelectApplicationAction - start " + transaction.ToString());
			// The transaction is stored before navigating, so the job's first view finds it
			// already in the session.
			session.Transaction.Transaction = transaction;
			// Each job starts with no container type selected, so a type chosen in an earlier job
			// does not carry over; HandleNoContainerFound, for instance, sends a user with no
			// selected type to the container type choice.
			session.SelectedContainerType = ContainerType.None;
			Navigate(firstView);
		}

		/// <summary>
		/// Logs the user out of SAP, if logged in online.
		/// </summary>
		private static void CloseSession()
		{
			BabelSession session = BabelSession.Instance;
			// Only an online session with a logged-in user is closed; offline or before login
			// nothing is done.
			if (session.BabelIsOnline && session.User != null)
			{
				try
				{
					session.Close();
				}
				catch (Exception e)
				{
					// A failure on closing is only logged, so logout and exit still go on.
					log.Error("GlSelectApplicationAction - CloseSession", e);
				}
			}
		}
	}
}
