/*
 * Runs the toll-manufacturing picking screen for the purchase order held as the session's scanned
 * deliverable. Perform labels the view, wires its events and product list once, then calls
 * InitData. InitData first books any pending untracked item, either onto the order or into a
 * remembered ice bin, then refreshes the list and clears the session's scan slots. A scan or OK
 * runs the ContainerScanned workflow, validates the container and picks it through PickContainer.
 * Depending on product and exceptions, it then moves to batch entry, quantity entry, palletising
 * or product selection, and returns through Perform and InitData.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.BO;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Action
{
	public class TollPickingListAction : AContainerAction
	{
		private static readonly ILogger log = LogManager.GetLogger();
		private View.TollPickingListView view = null;
		private BabelResourceManager manager = BabelResourceManager.Instance;
		private BabelSession session = BabelSession.Instance;
		/// <summary>
		/// Set only when picking throws IcebinScanned4PoException. It survives the trip to quantity
		/// entry so InitData can fill that bin with the entered untracked quantity, and InitData
		/// clears it afterwards.
		/// </summary>
		private IceBin scannedIcebin = null;
		public TollPickingListAction()
		{
		}
		public override void Navigate(string nextView)
		{
			// The scanner is switched off before leaving, so scans do not reach this action while
			// another view is active. SetScanner() turns it back on.
			SetScanner(false);
			view.Hide();
			Navigator.Call(nextView);
		}
		public override void Perform(BabelView view)
		{
			this.view = view as View.TollPickingListView;

			session.SelectedContainerType = ContainerType.None;
			PurchaseOrder po = session.ScannedDeliverable as PurchaseOrder;

			Navigator.ActionText = manager.GetString("SCAN_CONTAINER");

			this.view.BarcodeLabelText = manager.GetString("BARCODE");
			this.view.OkButtonText = manager.GetString("OK");
			this.view.CompleteButtonText = manager.GetString("COMPLETE");
			this.view.BatchButtonText = manager.GetString("BATCH");
			this.view.PalletiseButtonText = manager.GetString("PALLETIZING");
			this.view.TotalsText = manager.GetString("QUANTITY") + ":";
			this.view.OrderNoLabelText = manager.GetString("PURCHASE_ORDER") + ":";
			// Stays empty when the deliverable is not a PurchaseOrder.
			this.view.OrderNoValueLabelText = po != null ? po.Number : string.Empty;

			// The null check on OkButtonClicked keeps handlers from being added twice. The product
			// list columns are likewise set up only on the first Perform for this view.
			if (this.view.OkButtonClicked == null)
			{
				this.view.OkButtonClicked += new View.TollPickingListView.OkButtonClickedEventHandler(OkClicked);
				this.view.CompleteButtonClicked += new View.TollPickingListView.CompleteButtonClickedEventHandler(CompleteClicked);
				this.view.BatchButtonClicked += new View.TollPickingListView.BatchButtonClickedEventHandler(BatchClicked);
				this.view.PalletiseButtonClicked += new View.TollPickingListView.PalletiseButtonClickedEventHandler(PalletiseClicked);
				InitColumns();
			}

			// Enter goes through the same OkClicked path as the OK button and a scan.
			Navigator.EnterHandler = new Navigator.EnterActionHandler(OkClicked);
			Navigator.EscapeHandler = new Navigator.EscapeActionHandler(CancelClicked);

			SetColumnTitles();
			this.view.SetInputFocus();
			this.view.Show();

			// InitData runs after Show because it may call Navigate, which hides this view.
			// Calling it before Show would make the view visible again over the next screen.
			InitData();
		}
		protected void InitColumns()
		{
			ProductListConfig plc = session.User.GetProductListConfig(ProductListTransaction.TollManufacturing);
			// The product list is configured for TollManufacturing, with item info on only when
			// ItemInfo is "X". Product change is allowed only if ALLOW_PRODUCT_CHANGE_PO is active
			// and the user may run masterdata maintenance.
			view.ProductList.Init(plc.Columns, plc.ItemInfo.Equals("X"), HardwareType.Instance.LargeScreen,
				true, plc.SortingTypeInt, plc.ExtraloadTypeInt, plc.BoldTextBool,
				session.User.ParameterActive("ALLOW_PRODUCT_CHANGE_PO") && session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance));

			// With MATNR_FROM_PRODUCTLIST active, activating a row or clicking a column copies the
			// selected material number into the barcode field. Otherwise only check changes are
			// handled.
			if (session.User.ParameterActive("MATNR_FROM_PRODUCTLIST"))
			{
				view.ProductList.SetHandler(
					new EventHandler(this.ItemActivate),
					new ColumnClickEventHandler(this.ColumnClick),
					new ProductList.ItemCheckedEventHandler(this.ItemCheck));
			}
			else
			{
				view.ProductList.SetHandler(
					null,
					null,
					new ProductList.ItemCheckedEventHandler(this.ItemCheck));
			}
		}

		public void ColumnClick(object sender, ColumnClickEventArgs e)
		{
			view.Barcode = ((ProductList)sender).getSelectedMaterialNumber();
			view.SetInputFocus();
		}

		public void ItemActivate(object sender, EventArgs e)
		{
			view.Barcode = ((ProductList)sender).getSelectedMaterialNumber();
			view.SetInputFocus();
		}

		public void ItemCheck(IProductItem item, bool itemChecked)
		{
			// The batch button is enabled only for a checked product that is always batched,
			// tracked and not ice-bin content. Unchecking clears the order's SelectedItem.
			Product p = ((PurchaseOrderItem)item).Product;
			view.BatchButtonEnabled = itemChecked && p.IsAlwaysBatched
									  && p.IsTracked && !p.IsIceBinContent;
											   
			((PurchaseOrder)session.ScannedDeliverable).SelectedItem
							   = itemChecked ? (PurchaseOrderItem)item : null;

			//autofill the code of the item when a mass product has been selected
			view.Barcode = (p.IsMassproduct && itemChecked) ? p.ProductNumber : string.Empty;

			view.SetInputFocus();
		}

		protected void SetColumnTitles()
		{
			view.ProductList.SetHeaderTitle(ProductListColumnType.Product, manager.GetString("PRODUCT"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.Material, manager.GetString("MATERIAL"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.Moved, manager.GetString("PICKED"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.Required, manager.GetString("REQUIRED"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.SalesUnit, manager.GetString("UNIT"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.Status, manager.GetString("STATUS"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.SalesSize, manager.GetString("DELIVERYDETAILS_LABEL_SIZE"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.LabelUnit, manager.GetString("LABEL_UNIT"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.ItemType, manager.GetString("ITEM_TYPE"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.StorageLocation, manager.GetString("STORAGE_LOCATION"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.StockType, manager.GetString("STOCK_TYPE"));
		}

		private void InitData()
		{
			PurchaseOrder po = session.ScannedDeliverable as PurchaseOrder;
			IUntracked untr = session.ScannedUntracked;
			if (untr != null)
			{
				try
				{
					#region saw nested if cognitive complexity(0x800f) 
					// An always-batched untracked item without a batch number goes to batch entry
					// first. Returning here skips the cleanup below, so ScannedUntracked is still
					// set for that view.
					if (untr.Product.IsAlwaysBatched && untr.BatchNumber.Equals(string.Empty))
					{
						Navigate("tollEnterBatchView");
						return;
					} 
					else
					{
						// With no remembered ice bin, the untracked item is added directly to the
						// order. Otherwise the bin takes status "02" and the untracked content,
						// amount and sales unit, and is then picked with "01".
						if (scannedIcebin == null)
						{
							AddUntracked2DeliverableOperation op = new AddUntracked2DeliverableOperation();
							AddUntracked2Deliverable cmd = new AddUntracked2Deliverable(op, po, untr);
							WorkflowController wfc = new WorkflowController(cmd);
							wfc.Process(false);
						}
						else
						{
							scannedIcebin.Status = "02";
							scannedIcebin.Content = untr as MassProduct;
							scannedIcebin.ActualAmount = untr.Quantity;
							scannedIcebin.AmountUnit = untr.Product.SalesUnit;

							PickContainerOperation op = new PickContainerOperation();
							PickContainer cmd = new PickContainer(op, session.ScannedDeliverable, scannedIcebin, "01", this, false);
							WorkflowController wfc = new WorkflowController(cmd);
							wfc.Process(false);
						}

						// While items are still incomplete and an untracked product remains in the
						// session, the user goes to batch entry, again before the session is
						// cleared.
						if (po.IncompleteItems.Count > 0
							 && session.ScannedUntracked != null
							 && session.ScannedUntracked.Product != null)
						{
							Navigate("tollEnterBatchView");
							return;
						}
					}
					#endregion
				}
				catch (ActionAbortedException) { }
				catch (ContainerNotNeededException)
				{
					// Unlike the other exceptions caught here, this one navigates away; the
					// refresh and cleanup below still run afterwards. Aborts and GotoMdmException
					// are ignored, and any other exception is only logged.
					Navigate("tollSelectProductView");
				}
				catch (GotoMdmException) { }
				catch (Exception ex)
				{
					log.Error("TollPickingListAction - InitData", ex);
				}
            }
            #region cognitive complexity(0x800f)
            // Reached when no untracked item is pending or after it was booked. The scanner is
            // re-armed and the list, batch and palletise buttons follow the current order.
            SetScanner();
            if (po != null)
            {
                view.PurchaseOrder = po;
                view.BatchButtonEnabled = po.SelectedItem != null
                                          && po.SelectedItem.Product.IsAlwaysBatched;
                view.PalletiseButtonEnabled = po.HasCylinders2Palletise();

                if (po.SelectedItem != null)
                {
                    // Restores the check mark on the item chosen before leaving the view.
                    view.ProductList.CheckItem(po.SelectedItem);
                }
            }
            
            // Every scan slot is cleared so the next scan starts fresh; ScannedDeliverable is
            // kept.
            scannedIcebin = null;
			session.ScannedUntracked = null;
			session.ScannedContainer = null;
			session.ScannedBundle = null;
			session.ScannedCylinder = null;
			session.ScannedGenericContainer = null;
			session.ScannedIceBin = null;
			session.ScannedPallet = null;
			session.ScannedTemporaryContainer = null;
            #endregion
        }
        protected override void BarcodeScanned(string barcode)
		{
			// A hardware scan fills the barcode field and then follows exactly the OK path.
			view.Barcode = barcode;
			OkClicked();
		}
		protected void OkClicked()
		{
			PurchaseOrder po = session.ScannedDeliverable as PurchaseOrder;

			// The barcode is copied here because the field is emptied before the workflow runs.
			// HandleNoContainerFound still needs the scanned value.
			string scannedBarcode = view.Barcode;
			try
			{
				ContainerScannedOperation op = new ContainerScannedOperation();
				ContainerScanned cmd = new ContainerScanned(op, view.Barcode, ContainerType.None,
					string.Empty, false, false, true);
				view.Barcode = string.Empty;

				WorkflowController wfc = new WorkflowController(cmd);
				wfc.Process(false);
			}
			catch (EmptyBarcodeException)
			{
				// Each failure path empties the field, refocuses it and re-arms the scanner. Only
				// a not-found barcode gets its own handling.
				SetScanner();
				return;
			}
			catch (ContainerLockedException)
			{
				SetScanner();
				return;
			}
			catch (NoContainerFoundException)
			{
				HandleNoContainerFound(scannedBarcode);
				return;
			}
			catch (LegacyMappingException)
			{
				SetScanner();
				return;
			}
			catch (WasConnectionErrorException)
			{
				SetScanner();
				return;
			}
			catch
			{
				SetScanner();
				return;
			}

			// The scan workflow leaves its result in the session, in ScannedContainer for a
			// container or in ScannedUntracked for a loose product. The latter goes straight to
			// quantity entry.
			IContainer c = session.ScannedContainer;
			if (c != null)
			{
				#region cognitive complexity(0x800f) 
				// With TOLLMA_MANDATORY_ITEM_SELECT active on a non-cross-company order and no
				// item chosen, an order with exactly one item selects it automatically. With, say,
				// three items, a dialog asks for a choice and the scan is dropped.
				if (po.SelectedItem == null
					&& !po.IsCrossCompany
					&& session.User.ParameterActive("TOLLMA_MANDATORY_ITEM_SELECT"))
				{
					if (po.Items.Count == 1)
					{
						po.SelectedItem = po.Items[0] as PurchaseOrderItem;
					}
					else
					{
						BabelDialog.Show(string.Format(manager.GetString("TOLLMA_ITEM_NOT_UNIQUE"), c.Barcode));
						SetScanner();
						return;
					}
				}
				#endregion
				IValidator validator = ValidatorFactory.Instance.GetValidator(c);
				// Validation uses the Picking rules. If ErrorsHandled returns false, the view is
				// refreshed and nothing is picked; if it returns true, picking goes ahead.
				validator.Validate(Transactions.Picking);

				if (validator.HasErrors)
				{
					try
					{
						if (!this.ErrorsHandled(session.ScannedDeliverable,
							validator.Errors, Transactions.TollManufacturing, c))
						{
							InitData();
							return;
						}
					}
					catch (GotoMdmException)
					{
						return;
					}
				}
				#region cognitive complexity(0x800f)
				if (c is IceBin)
				{
					// An ice bin keeps its full state, batch and best-before date only when the
					// order is cross-company, the bin is full, its lock type is "03" and its lock
					// number equals the order number. In every other case those values are reset
					// before picking.
					if (!po.IsCrossCompany || !c.IsFull
						|| !c.LockType.Equals("03")
						|| !c.LockNumber.Equals(po.Number))
					{
						(c as IceBin).IsFull = false;
						(c as IceBin).BatchNumber = string.Empty;
						(c as IceBin).BestBeforeDate = string.Empty;
					}
				}
				#endregion

				try
				{
					PickContainerOperation op = new PickContainerOperation();
					PickContainer cmd = new PickContainer(op, session.ScannedDeliverable, c, "01", this, false);
					WorkflowController wfc = new WorkflowController(cmd);
					wfc.Process(false);

					// After a pick that leaves items incomplete, batch entry is opened if the
					// scanned container's product is always batched. It is also opened if any
					// cylinder on the related pallet is always batched; that pallet is the scanned
					// pallet itself or the scanned cylinder's pallet.
					if ((session.ScannedDeliverable as PurchaseOrder).IncompleteItems.Count > 0)
					{
						#region cognitive complexity(0x800f) 
						Pallet tmp = null;
						if (session.ScannedContainer.FullProduct.IsAlwaysBatched)
						{
							Navigate("tollEnterBatchView");
							return; // do not init data before entering batch
						}
						if (session.ScannedContainer is Pallet)
						{
							tmp = session.ScannedContainer as Pallet;
						}
						if (session.ScannedContainer is Cylinder
							&& (session.ScannedContainer as Cylinder).Pallet != null)
						{
							tmp = (session.ScannedContainer as Cylinder).Pallet;
						}
						if (tmp != null)
						{
							foreach (Cylinder cyl in tmp.Cylinder)
							{
								if (cyl.FullProduct.IsAlwaysBatched)
								{
									Navigate("tollEnterBatchView");
									return; // do not init data before entering batch
								}
							}
						}
						#endregion
                    }
					InitData();
				}
				catch (PalletisedContainerScannedException ex)
				{
					// GoPalletise sets a Navigator mark and starts a Palletisation for the scanned
					// pallet before opening palletScanCylindersView. Any other answer just
					// refreshes the view.
					PalletDialogResult result = ex.Result;
					if (result == PalletDialogResult.GoPalletise)
					{
						Navigator.SetMark();
						session.Palletisation = new Palletisation(session.ScannedPallet);
						Navigate("palletScanCylindersView");
					}
					else
					{
						InitData();
						return;
					}
				}
				catch (ContainerNotNeededException)
				{
					Navigate("tollSelectProductView");
				}
				catch (IcebinScanned4PoException ex)
				{
					// The untracked content and its ice bin are kept across quantity entry. When
					// this view comes back, InitData books the quantity into that bin.
					session.ScannedUntracked = ex.Untracked;
					scannedIcebin = ex.Icebin;
					Navigate("glEnterQuantityView");
					return; // do not init data before entering quantity
				}
				catch (GotoMdmException)
				{
					return;//do not init data
				}
				catch { }
			}
			else if (session.ScannedUntracked != null)
			{
				Navigate("glEnterQuantityView");
			}
		}

		protected void CompleteClicked()
		{
			// Completes the order's toll palletisation. An abort keeps the user on this screen,
			// other exceptions are rethrown, and success returns to order number entry.
			try
			{
				CompleteTollPalletisationOperation op = new CompleteTollPalletisationOperation();
				CompleteTollPalletisation cmd = new CompleteTollPalletisation(op,
					session.ScannedDeliverable as PurchaseOrder, null, null);
				WorkflowController wfc = new WorkflowController(cmd);
				wfc.Process(false);

			}
			catch (ActionAbortedException) { return; }
			catch { throw; }
			Navigate("tollEnterPoNumberView");
		}

		protected void PalletiseClicked()
		{
			Navigate("tollPalletisingView");
		}

		public override void CancelClicked()
		{
			// Cancelling asks for confirmation; only Yes hands over to the base cancel, and any
			// other answer stays here.
			Dialog.DialogResult result = BabelDialog.Show(manager.GetString("DIALOG_CANCEL_TRANSACTION"),
					string.Empty, Dialog.MessageBoxButtons.YesNo);

			switch (result)
			{
				case Dialog.DialogResult.Yes:
					{
						base.CancelClicked();
						return;
					}
				default:
					{
						return;
					}
			}
		}

		public void BatchClicked()
		{
			PurchaseOrderItem item = (session.ScannedDeliverable as PurchaseOrder).SelectedItem;
			
			// Batch entry opens only for a selected always-batched item; otherwise focus returns
			// to the barcode field.
			if (item != null && item.Product.IsAlwaysBatched)
			{
				Navigate("tollEnterBatchView");
			}
			else
			{
				view.SetInputFocus();
			}
		}

		public void SetScanner()
		{
			// Used after every failed or dropped scan: it empties the field, focuses it and turns
			// the scanner back on.
			view.Barcode = string.Empty;
			view.SetInputFocus();
			SetScanner(true);
		}
	}
}
