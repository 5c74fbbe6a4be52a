/*
 * Drives the delivery screen for extra services, and also holds three workflow operations and an
 * exception type. Perform prepares the view, and InitData lists the offline services and then the
 * online ones from the session. InitData then hands session.ScannedUntracked to the
 * AddUntracked2Deliverable workflow and shows the delivery items whose product is a service.
 * Picking a service, by confirming or by barcode, stores a new ExtraService in
 * session.ScannedUntracked and opens the quantity view. The operations add scanned containers to a
 * ContainerServices list, print batch labels and complete an untracked filling, all through the
 * BabelSession singleton.
 */
namespace Vallalor.Babel.Action {
	using Vallalor.Babel.BO;
	using Vallalor.Babel.CustomControls.BO;
	using Vallalor.Babel.Dialog;
	using Vallalor.Babel.Navigation;
	using Vallalor.Babel.Resources;
	using Vallalor.Babel.Session;
	using Vallalor.Babel.Controls;
	using Vallalor.Babel.Workflow;
	using Vallalor.Babel.Workflow.Command;
	using Vallalor.Babel.Workflow.Operation;
	using Vallalor.Babel.Workflow.Operation.Exceptions;

	using Vallalor.Babel.Process;
	using System.Collections.Generic;
	using Vallalor.Babel.View;
	using Vallalor.Utils.Logger;


	public class DeliveryExtraServicesAction : ADeliverHandlerAction {
		private static readonly ILogger log = LogManager.GetLogger();
		private DeliveryExtraServicesView view = null;
		private BabelResourceManager manager = BabelResourceManager.Instance;
		private BabelSession session = BabelSession.Instance;

		/// <summary>
		/// Aktion durchführen.
		/// </summary>
		override public void Perform(BabelView view) {
			// Callers must pass a DeliveryExtraServicesView, because the as cast gives null for
			// any other view and the lines below dereference it.
			this.view = view as DeliveryExtraServicesView;

			base.Perform(this.view);
			this.DeliveryItemType = DeliveryItemType.Service;

			Navigator.ActionText = manager.GetString("MODHEAD_SERVICE_DETAILS");
			this.view.ScannedQuantityLabelText = string.Empty;
			this.view.ScannedQuantityValueLabelText = string.Empty;
			this.view.SaveButtonText = manager.GetString("LABEL_BUTTON_COMPLETE");
			this.view.CancelButtonText = manager.GetString("END");

			// The same view instance can be performed more than once. A null SaveButtonClicked
			// marks the first time, so handlers are attached and columns built only once, and a
			// repeat visit does not fire each click twice.
			if (null == this.view.SaveButtonClicked) {
				this.view.SaveButtonClicked += new DeliveryExtraServicesView.SaveButtonClickedEventHandler(SaveClicked);
				this.view.CancelButtonClicked += new DeliveryExtraServicesView.CancelButtonClickedEventHandler(CancelClicked);

				this.InitColumns(ProductListTransaction.DeliveryExtraservice);
			}

			// Unlike the one-time setup above, titles and data are refreshed on every call.
			this.view.ProductListFullSize = true;
			this.SetColumnTitles();
			this.InitData();
		}

		/// <summary>
		/// Header texts come from the resource manager by key, so they follow the language of the
		/// resources rather than fixed strings.
		/// </summary>
		override protected void SetColumnTitles() {
			this.view.ProductList.SetHeaderTitle(ProductListColumnType.Description, this.manager.GetString("SPECIALSERVICES_LABEL_SERVICES"));
			this.view.ProductList.SetHeaderTitle(ProductListColumnType.Product, this.manager.GetString("MATERIAL"));
			this.view.ProductList.SetHeaderTitle(ProductListColumnType.ToBook, this.manager.GetString("SPECIALSERVICES_LABEL_SCANNED"));
			this.view.ProductList.SetHeaderTitle(ProductListColumnType.Dist, this.manager.GetString("DELIVERYDETAILS_LABEL_ORDERED"));
			this.view.ProductList.SetHeaderTitle(ProductListColumnType.BookingUnit, this.manager.GetString("UNIT"));
			this.view.ProductList.SetHeaderTitle(ProductListColumnType.Type, this.manager.GetString("STATUS"));
			// Service and ServiceAdd Column
			this.view.ProductList.SetHeaderTitle(ProductListColumnType.ServiceStatus, this.manager.GetString("ITEM_TYPE"));
			// ServiceAdd => New Columns
			this.view.ProductList.SetHeaderTitle(ProductListColumnType.Size, this.manager.GetString("DELIVERYDETAILS_LABEL_SIZE"));
			this.view.ProductList.SetHeaderTitle(ProductListColumnType.Unit, this.manager.GetString("LABEL_UNIT"));
		}

		/// <summary>
		/// Setzen der Daten.
		/// </summary>
		override protected void InitData() {
			this.SetScanner(true);

			// diese Sortierung ist wichtig. bei Liste: Erst sind offline Services, dann online Services
			// muss auch so am Display stehen.
			this.view.ClearExtraServices();
			// The view list is cleared and rebuilt on every call. Offline services always appear;
			// online ones are appended after them, and only while the session reports being
			// online.
			List<AvailableExtraService> extraServices = session.OfflineExtraServices;

			foreach (AvailableExtraService extraService in extraServices) {
				view.AddExtraService(extraService);
			}

			if (session.BabelIsOnline) {
				extraServices = session.OnlineExtraServices;

				foreach (AvailableExtraService extraService in extraServices) {
					view.AddExtraService(extraService);
				}
			}

			// evtl. zusätzliche extraservices in der Auslieferung, die nicht in der Stammdaten sind
			DeliveryItemType deliveryItemType = DeliveryItemType.Service;
			// Picks the item type for services found in the delivery. Component wins over Stock,
			// and Stock covers both IsStock and IsStockCC; for example, a delivery with
			// IsComponent and IsStock both true gets Component, and one with neither keeps
			// Service.
			if (this.session.SelectedDelivery.IsComponent)
				deliveryItemType = DeliveryItemType.Component;
			else if (this.session.SelectedDelivery.IsStock || this.session.SelectedDelivery.IsStockCC)
				deliveryItemType = DeliveryItemType.Stock;

			// Adds session.ScannedUntracked, as set by OkClicked, to the selected delivery with
			// the chosen type. An ActionAbortedException is dropped silently and any other
			// exception is only logged, so the item list below is built in every case.
			try {
				AddUntracked2DeliverableOperation addU2DelOp = new AddUntracked2DeliverableOperation();
				ICommand addU2DelCommand = new AddUntracked2Deliverable(addU2DelOp, this.session.SelectedDelivery,
					this.session.ScannedUntracked, deliveryItemType, false);
				WorkflowController controller = new WorkflowController(addU2DelCommand);
				controller.Process(false);
			} catch (ActionAbortedException) {
			} catch (System.Exception ex) {
				log.Error("ADeliverHandlerAction - InitData", ex);
			}

			// A delivery item is listed when its product is an offline service, or an online
			// service while the session is online; items without a product are skipped.
			List<IProductItem> items = new List<IProductItem>();
			foreach (DeliveryItem item in this.session.SelectedDelivery.Items) {
				Product product = item.Product;
				if (null != product) {
					if (session.BabelIsOnline && product.IsServiceOnline)
						items.Add(item);
					if (product.IsServiceOffline)
						items.Add(item);
				}
			}

			this.view.SetDeliveryItems(items);
		}

		/// <summary>
		/// Aktion 'Bestätigen'.
		/// </summary>
		override protected void OkClicked() {
			// Nothing happens unless a service is selected. The ExtraService built from its
			// product replaces session.ScannedUntracked, which the next InitData passes to
			// AddUntracked2Deliverable, before the quantity view opens.
			if (null != this.view.ExtraService) {
                this.session.ScannedUntracked = new ExtraService(this.view.ExtraService.Product);
				Navigate("glEnterQuantityView");
			}
		}

		/// <summary>
		/// Barcode-Scan.
		/// </summary>
		override protected void BarcodeScanned(string barcode) {
			// A barcode that matches a listed service confirms it at once through OkClicked.
			// Otherwise the user sees a message and the scanner is re-armed for another try.
			if (this.view.SelectExtraService(barcode)) {
				this.OkClicked(); // auto confirm		
			} else {
				BabelDialog.Show(manager.GetString("NO_VALID_SERVICE"));
				this.SetScanner(true);
			}
		}

	}
}

#region OP
namespace Vallalor.Babel.Workflow.Operation {

	using Vallalor.Babel.Dialog;
	using Vallalor.Babel.Printing.Layout;
	using Vallalor.Babel.Printing.Printer;
	using Vallalor.Babel.Process;
	using Vallalor.Babel.Session;
	using Vallalor.Babel.Resources;
	using Vallalor.Babel.Navigation;
	using Vallalor.Babel.Workflow.Command;
	using Vallalor.Babel.Workflow.Operation.Exceptions;
	using System.Collections.Generic;
	using Vallalor.Babel.BO;
	using Vallalor.Babel.Exceptions;
	using Vallalor.Utils.Logger;
	using Vallalor.Babel.Util;
	using Vallalor.Babel.CustomControls;

	public class ContainerServicesAddContainerOperation {
		private static readonly ILogger log = LogManager.GetLogger();
		private BabelResourceManager manager = BabelResourceManager.Instance;
		private BabelSession session = BabelSession.Instance;

		/// <summary>
		/// Adds a scanned container to containerServices.Container and AddedContainer unless a
		/// check stops it. Pallets are rejected with WrongContainerTypeException. For a cylinder
		/// still on a pallet, the dialog answer decides whether it is taken off or the whole pallet
		/// broken; any other answer returns without adding.
		/// </summary>
		public void Operate(IContainer container, ContainerServices containerServices) {
			// Headrail barcode scanned instead a cylinder barcode
			if (container is Pallet) {
				throw new WrongContainerTypeException(container.GetNameString());
			}
			if (container is Cylinder && ((Cylinder)container).Pallet != null) {
				// The dialog is called with a fixed mode byte; only the two handled answers let
				// Operate continue.
				PalletDialogResult result = PalletDialog.Show((byte)6);
				switch (result) {
					case PalletDialogResult.TakeContainerOut:
						// Remove the container from the pallet
						try {
							// Failures of the removal or break workflows are only logged, so
							// Operate still goes on to the duplicate check below.
							RemoveContainerFromPalletOperation removeContainerFromPalletOperation = new RemoveContainerFromPalletOperation();
							ICommand removeContainerFromPalletCommand = new RemoveContainerFromPallet(removeContainerFromPalletOperation, ((Cylinder)container).Pallet, ((Cylinder)container));
							WorkflowController removeContainerFromPalletController = new WorkflowController(removeContainerFromPalletCommand);
							removeContainerFromPalletController.Process(false);

						} catch (System.Exception ex) {
							log.Error("TestAddContainerOperation - Operate(1)", ex);
						}
						break;
					case PalletDialogResult.BreakPallet:
						// Break the Pallet and remove all container from it
						try {
							BreakPalletOperation breakPalletOperation = new BreakPalletOperation();
							ICommand breakPalletCommand = new BreakPallet(breakPalletOperation, ((Cylinder)container).Pallet, false);
							WorkflowController breakPalletController = new WorkflowController(breakPalletCommand);
							breakPalletController.Process(false);
						} catch (System.Exception ex) {
							log.Error("TestAddContainerOperation - Operate(2)", ex);
						}
						break;
					default:
						return;
				}
			}
			// Bei bereits in der eScannten Liste vorhandenen Gleiche Barcode wegschmeissen bzw. nachfragen
			// Operator fragen ob er das bestehende (bereits in Liste stehende) Gasbehältnis löschen will
			ContainerListPosition newContainerListPosition = new ContainerListPosition(container);
			// A barcode already in the list is not added again. With Yes, the existing position is
			// moved to RemovedContainer and the container unlocked; any other answer leaves the
			// list as it is. The return right after Remove ends the loop, so enumeration never
			// continues over the changed list.
			foreach (ContainerListPosition cp in containerServices.Container) {
				if (container.Barcode.Equals(cp.Barcode)) {
					DialogResult result = BabelDialog.Show(manager.GetString("BARCODE_ALREADY_SCANNED"),
						string.Empty, MessageBoxButtons.YesNo);
					switch (result) {
						case DialogResult.Yes:
							containerServices.Container.Remove(cp);
							containerServices.RemovedContainer.Add(cp);
							session.UnlockContainer(container);
							break;
						default:
							// Do nothing, forget the recent scan
							break;
					}
					return;
				}
			}
			// A new barcode goes into both the working list and AddedContainer, which records
			// additions apart from the full list.
			containerServices.Container.Add(newContainerListPosition);
			containerServices.AddedContainer.Add(newContainerListPosition);
		}
	}

	public class PrintLabelOperation {

		private BabelSession session = BabelSession.Instance;

		/// <summary>
		/// The layout is chosen by the user's BATCHLABEL_PRINTER parameter and the navigator
		/// culture, then filled from the batch. The quantity is set on the printer before Print so
		/// that it applies to this job.
		/// </summary>
		public void Operate(FillBatch fillBatch, int quantity) {
			IPrinter printer = PrinterFactory.Instance.GetLabelPrinter();
			PrintLayoutFactory printLayoutFactory = PrintLayoutFactory.Instance;

			string printUnit = session.User.GetParameterValue("BATCHLABEL_PRINTER");
			// fill with content
			IPrintLayout printLayout = printLayoutFactory.GetPrintLayout(printUnit, Navigator.CultureInfo);
			printLayout.FillWithContent(fillBatch);
			printer.Quantity = quantity;
			printer.Print(printLayout);
		}
	}

	internal class FillUntrackedOperation {

		private BabelResourceManager manager = BabelResourceManager.Instance;
		private BabelSession session = BabelSession.Instance;

		/// <summary>
		/// operation
		/// </summary>
		public void Operate(Filling filling) {
			// Always-batched products need an explicit confirmation. Without the company text
			// FILLING_MED the filling is aborted outright; with it, only a Yes answer continues.
			if (this.session.FillBatch.GetFilling().Product.IsAlwaysBatched) {
				CompanyCodeSpecificText text = this.session.GetText("FILLING_MED");
				if (null != text) { // text does not defined for each company
					DialogResult result = BabelDialog.Show(text.FormattedText, string.Empty, MessageBoxButtons.YesNo);
					if (result != DialogResult.Yes) {
						throw new ActionAbortedException();
					}
				} else {
					throw new ActionAbortedException();
				}
			}

			// FillBatch is cleared only after CompleteFilling succeeds. On failure the user sees
			// an error, and ActionAbortedException is thrown with FillBatch left in place.
			if (this.session.CompleteFilling(this.session.FillBatch)) {
				this.session.FillBatch = null;
			}
			else {
				BabelDialog.Show(this.manager.GetString("ERROR_COMPLETE_FILLING"));
				throw new ActionAbortedException();
			}
		}
	}

}
#endregion


#region EX
namespace Vallalor.Babel.Workflow.Operation.Exceptions {

	/// <summary>
	/// gets thrown if the analysis failed
	/// </summary>
	internal class AnalysisFailedException : System.Exception {
		public AnalysisFailedException() { }
	}

}
#endregion
