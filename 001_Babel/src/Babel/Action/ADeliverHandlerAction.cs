/*
 * Handles the screen for scanning containers into a delivery, or into a claim when the item type
 * is Claim. Perform fills the view's texts, wires OK and Enter to OkClicked and Escape to
 * CancelClicked, and picks the delivery to work on from the session. OkClicked runs a
 * ContainerScanned workflow on the barcode. It then delivers the scanned container through
 * DeliverContainer or hands an untracked product to quantity entry. Most paths finish by clearing
 * the barcode and calling InitData, which rebuilds the item list. State moves between these steps
 * through the BabelSession singleton and the private item type, which subclasses set through
 * DeliveryItemType before calling Perform.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Utils.Logger;
using DialogResult = Vallalor.Babel.Dialog.DialogResult;
using MessageBoxButtons = Vallalor.Babel.Dialog.MessageBoxButtons;

namespace Vallalor.Babel.Action
{
	/// <summary>
	/// Perform casts the passed view with as, so a view that is not a DeliveryHandlerView gives
	/// null and the first property assignment throws.
	/// </summary>
	public abstract class ADeliverHandlerAction : AContainerAction
	{
		// Deliverables
		private         DeliveryHandlerView  view;
		/// <summary>
		/// Set in Perform and read without a null check by InitData and OkClicked, so Perform must
		/// run first with a delivery or claim selected in the session.
		/// </summary>
		private         Delivery             delivery;
        /// <summary>
        /// Subclasses set this after showing their own unknown-barcode message. Both
        /// ShowNoContainerFound methods then skip their dialog once and reset the flag to false.
        /// </summary>
        protected       bool                 unknownContainerDialogShown;

		protected       DeliveryHandlerView  View
		{
			get { return view; }
			set { view = value; }
		}

		/// <summary>
		/// Reads and writes the private deliveryItemType field declared at the end of the class,
		/// which starts as AnyDeliver. The value decides which items InitData lists, which online
		/// transaction OkClicked validates against, and whether offline returns and claims are
		/// looked up as ContainerType.Offline.
		/// </summary>
		protected       DeliveryItemType     DeliveryItemType
		{
			get { return deliveryItemType; }
			set { deliveryItemType = value; }
		}

        /// <summary>
        /// Stops the scanner and hides this view before the navigator opens nextView.
        /// </summary>
        public override void Navigate(string nextView)
        {
            SetScanner(false);
            view.Hide();
            Navigator.Call(nextView);
        }

        /// <summary>
        /// Runs each time the screen is shown and rebinds this action to the view passed in, so the
        /// view field always refers to the latest view.
        /// </summary>
        public override void Perform(Controls.BabelView view)
		{
			this.view = view as DeliveryHandlerView;
			Navigator.ActionText                      = manager.GetString("MODHEAD_DELIVERY_SCAN");
			this.view.BarcodeLabelText                = manager.GetString("BARCODE");
			this.view.DeliveryNoLabelText             = manager.GetString("CUSTOMERDETAILS_LABEL_DELIVERY");
			this.view.OkButtonText                    = manager.GetString("OK");
			this.view.ScannedQuantityLabelText        = manager.GetString("QUANTITY") + ":";
			this.view.ScannedQuantityValueLabelText   = string.Empty;

			// A field-like event with no subscribers is null, so the handler is attached only the
			// first time this view instance is performed; attaching it again would run OkClicked
			// twice per click.
			if (this.view.OkButtonClicked == null)
			{
				this.view.OkButtonClicked += new DeliveryHandlerView.OkButtonClickedEventHandler(OkClicked);
			}

			this.view.Show();

			// Enter runs the same OkClicked as the button, and Escape goes through the
			// confirmation in CancelClicked.
			Navigator.EnterHandler                    = new Navigator.EnterActionHandler(OkClicked);
			Navigator.EscapeHandler                   = new Navigator.EscapeActionHandler(CancelClicked);

			this.view.SetInputFocus();

            // Claims use session.SelectedClaim in place of the selected delivery. The delivery
            // number stays empty when the chosen one is null.
            delivery = session.SelectedDelivery;
            if (deliveryItemType.Equals(DeliveryItemType.Claim))
            {
                delivery = session.SelectedClaim;
            }
            this.view.DeliveryNumber = string.Empty;
            if (delivery != null)
            {
                this.view.DeliveryNumber = delivery.Number;
            }
            this.view.Barcode = string.Empty;
        }

        /// <summary>
        /// Sets up the product list from the user's column configuration for trans, when one
        /// exists; an ItemInfo of "X" turns on the item-info argument. With MATNR_FROM_PRODUCTLIST
        /// active, activating a row or clicking a column copies the row's material number into the
        /// barcode field; otherwise all list handlers are cleared.
        /// </summary>
        protected void InitColumns(ProductListTransaction trans)
		{
			ProductListConfig config = session.User.GetProductListConfig(trans);

			if (config != null)
			{
				// init PDA list
				view.ProductList.Init(config.Columns, config.ItemInfo.Equals("X"),
									  HardwareType.Instance.LargeScreen,
									  true,
									  config.SortingTypeInt,
									  config.ExtraloadTypeInt, config.BoldTextBool, false);
			}

			if (session.User.ParameterActive("MATNR_FROM_PRODUCTLIST"))
			{
				view.ProductList.SetHandler(new EventHandler(ItemActivate), new ColumnClickEventHandler(ColumnClick), null);
			}
			else
			{
				view.ProductList.SetHandler(null, null, null);
            }
        }

        /// <summary>
        /// Both list handlers copy the selected row's material number into the barcode field and
        /// refocus it, leaving OK or a scan to process it. The sender is expected to be a
        /// ProductList.
        /// </summary>
        public void ColumnClick(object sender, ColumnClickEventArgs e)
        {
            view.Barcode = (sender as CustomControls.ProductList).getSelectedMaterialNumber();
            view.SetInputFocus();
        }

        public void ItemActivate(object sender, EventArgs e)
        {
			view.Barcode = (sender as CustomControls.ProductList).getSelectedMaterialNumber();
            view.SetInputFocus();
        }

        /// <summary>
        /// Virtual so a screen can change or add headers; each column type gets a localized title
        /// from the resource manager.
        /// </summary>
        protected virtual void SetColumnTitles()
		{
			view.ProductList.SetHeaderTitle(ProductListColumnType.PRODUCT, manager.GetString("PRODUCT"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.MATERIAL, manager.GetString("MATERIAL"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.MENGE_GELIEFERT, manager.GetString("DELIVERYDETAILS_LABEL_DELIVERED"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.MENGE, manager.GetString("DELIVERYDETAILS_LABEL_ORDERED"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.LIEFER_MENGENEINHEIT, manager.GetString("UNIT"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.STATUS, manager.GetString("STATUS"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.FIELLGUT, manager.GetString("DELIVERYDETAILS_LABEL_SIZE"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.LABGER_TRAEGER, manager.GetString("LABEL_UNIT"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.MTART, manager.GetString("ITEM_TYPE"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.LGORT, manager.GetString("STORAGE_LOCATION"));
			view.ProductList.SetHeaderTitle(ProductListColumnType.INSMK, manager.GetString("STOCK_TYPE"));
		}

		/// <summary>
		/// Rebuilds the list and the delivered total. It first runs AddUntracked2Deliverable with
		/// session.ScannedUntracked and the current item type. It then keeps items that fit the
		/// type, are neither offline nor online service products, and have an ordered or delivered
		/// quantity. Example: delivered amounts of 3 and 2.5 give a label of 5, because each amount
		/// is truncated to int before adding.
		/// </summary>
		protected virtual void InitData()
		{
			int quantity = 0;
			List<IProductItem> data = new List<IProductItem>();

            SetScanner(true);

            // An aborted workflow is ignored and any other failure is only logged, so the list
            // below is still rebuilt.
            try
            {
                AddUntracked2DeliverableOperation operation = new AddUntracked2DeliverableOperation();
                AddUntracked2Deliverable command = new AddUntracked2Deliverable(operation,
                                                                                delivery,
                                                                                session.ScannedUntracked,
                                                                                deliveryItemType,
                                                                                false);
                WorkflowController workflow = new WorkflowController(command);
                workflow.Process(false);
            }
            catch (ActionAbortedException)
            {
                // ok, do nothing
            }
            catch (Exception ex)
            {
                log.Error("ADeliverHandlerAction - InitData", ex);
            }

            foreach (DeliveryItem item in delivery.Items)
			{
                if (item.IsFittingItemType(deliveryItemType)  && !item.Product.IsServiceOffline && !item.Product.IsServiceOnline)
                {
					// Only items with both quantities zero are hidden; an item with just one of
					// the two non-zero is kept.
					if (!(item.QuantityOrdered == 0 && item.QuantityDelivered == 0))
                    {
                        data.Add(item);
                        quantity += (int) item.QuantityDelivered;   
                    }
                }
            }

			view.SetDeliveryItems(data);
			view.ScannedQuantityValueLabelText = quantity.ToString();
            view.SetInputFocus();
            view.BlockUserInput();
        }

        /// <summary>
        /// A hardware scan behaves like typing the barcode and pressing OK.
        /// </summary>
        protected override void BarcodeScanned(string barcode)
		{
			view.Barcode = barcode;
			OkClicked();
		}

        /// <summary>
        /// Processes the barcode in the view. A found tracked container is validated when online
        /// and then delivered. Otherwise a scanned untracked product goes to quantity entry.
        /// Several exceptions from the workflows choose the next screen.
        /// </summary>
        protected virtual void OkClicked()
        {
            try
            {
                ContainerType contType = ContainerType.None;
                // Offline returns and claims are looked up as ContainerType.Offline; every other
                // case passes None.
                if (!session.BabelIsOnline)
                {
                    if (deliveryItemType.Equals(DeliveryItemType.AnyReturn) || deliveryItemType.Equals(DeliveryItemType.Claim))
                    {
                        contType = ContainerType.Offline;
                    }
                }

                ContainerScannedOperation operation = new ContainerScannedOperation();
                // The last argument is true whenever the ALLOW_UNTRACKED_TRACKED_EMPTY user
                // parameter has any non-empty value.
                ICommand command = new ContainerScanned(operation,
                                                                       view.Barcode,
																	   contType,
                                                                       string.Empty,
                                                                       false,
                                                                       !session.User.GetParameterValue("ALLOW_UNTRACKED_TRACKED_EMPTY").Equals(string.Empty));
                WorkflowController workflow = new WorkflowController(command);
                workflow.Process(false);

				// Containers that still need a quality inspection cannot be delivered here
                if (session.ScannedContainer != null)
                {
                    // The check is skipped for stock, stock CC and component deliveries. A
                    // rejected container is dropped by clearing the barcode and rebuilding the
                    // list.
                    if (session.ScannedContainer.StockType.Equals("2") && !delivery.IsStock && !delivery.IsStockCC && !delivery.IsComponent)
                    {
                        BabelDialog.Show(manager.GetString("ERROR_CONTAINER_NEEDS_QUALITIY_INSPECTION"));

                        view.Barcode = string.Empty;
                        InitData();

                        return;
                    }
                }

                if (session.ScannedContainer != null)
                {
                    // The status is changed only for AnyReturn containers whose picking number is
                    // empty.
                    if (deliveryItemType.Equals(DeliveryItemType.AnyReturn) && session.ScannedContainer.PickingNumber.Equals(string.Empty))
                    {
                        session.ScannedContainer.Status = "01";
                    }

                    // Validation runs only online. AnyReturn validates against
                    // OnlineDeliveryReturn, Claim against OnlineDeliveryClaim, and any other type
                    // against OnlineDelivery.
                    if (session.BabelIsOnline)        // needed for online scenario
                    {
                        contType = ContainerType.None;

                        // the transaction to perform depends on the delivery type
                        Transactions transaction;
                        switch (deliveryItemType)
                        {
                            case DeliveryItemType.AnyReturn:
                                transaction = Transactions.OnlineDeliveryReturn;
                                break;
                            case DeliveryItemType.Claim:
                                transaction = Transactions.OnlineDeliveryClaim;
                                break;
                            default:
                                transaction = Transactions.OnlineDelivery;
                                break;
                        }

						var validator = Validating.ValidatorFactory.Instance.GetValidator(session.ScannedContainer);
                        validator.Validate(transaction);

                        // When ErrorsHandled returns false the scan is abandoned and the list
                        // refreshed. A GotoMdmException leaves at once, without clearing or
                        // refreshing.
                        if (validator.HasErrors)
                        {
                            try
                            {
                                if (!ErrorsHandled(delivery, validator.Errors, transaction, session.ScannedContainer))
                                {
                                    view.Barcode = string.Empty;
                                    view.SetInputFocus();
                                    InitData();
                                    return;
                                }
                            }
                            catch (GotoMdmException)
                            {
                                return;
                            }
                        }
                    }

                    try
                    {
                        DeliverContainerOperation operation3 = new DeliverContainerOperation();
                        command = new DeliverContainer(operation3, delivery, session.ScannedContainer, deliveryItemType, this);
                        workflow = new WorkflowController(command);
                        workflow.Process(false);
                    }
                    catch (PalletisedContainerScannedException ex)
                    {
                        PalletDialogResult answer = ex.Result;
                        if (answer == PalletDialogResult.GoPalletise)
                        {
                            Navigator.SetMark();
                            session.Palletisation = new Palletisation(session.ScannedContainer as Pallet ?? (session.ScannedContainer as Cylinder).Pallet);
                            session.DeliveryToProcess = session.SelectedDelivery;
                            Navigate("palletScanCylindersView");
                            return;
                        }
                    }
                    catch (GotoMdmException)
                    {
                        return;
                    }
                }
                else
                {
                    // No container was found but an untracked product was scanned. For returns, a
                    // full product is replaced by its mapped empty product when the mapper and the
                    // product lookup yield one. If the product is still full, the scan is refused;
                    // otherwise quantity entry follows.
                    if (session.ScannedUntracked != null)
                    {
                        if (deliveryItemType.Equals(DeliveryItemType.AnyReturn) &&
                            session.ScannedUntracked.Product.IsFull)
                        {
                            string productNumber = string.Empty;
                            productNumber = session.ProductMapper.GetEmpty(session.ScannedUntracked.ProductNumber);
                            if (!string.IsNullOrEmpty(productNumber))
                            {
                                Product emptyProduct = session.GetProduct(productNumber);
                                if (emptyProduct != null)
                                {
                                    session.ScannedUntracked = new MassProduct(emptyProduct);
                                }
                            }
                            if (session.ScannedUntracked.Product.IsFull)
                            {
                                BabelDialog.Show(string.Format(manager.GetString("ERROR_RETURN_PRODUCT_IS_FULL"), session.ScannedUntracked.Product.ProductNumber, session.ScannedUntracked.Product.GetProductDescription().Description));

                                view.Barcode = String.Empty;
                                view.SetInputFocus();
                                SetScanner(true);
                                return;
                            }
                        }
                        Navigate("glEnterQuantityView");
                        return;
                    }
                }
            }
            catch (WrongContainerStateException)
            {
                // Messages are displayed by operation
                // Do nothing
            }
            catch (NoContainerFoundException)
            {
                // Rethrown to whoever called OkClicked, skipping the clear and refresh at the end.
                throw;
            }
            catch (ContainerNotNeededException)
            {
                // no matching delivery item found
                // Go back to deliverySelectProductView, so this product 
                // can be entered manually or correctly assigned 
                // (dialog is shown by the operation itself)

                Navigate("deliverySelectProductView");
                return;
            }
            catch (LegacyMappingException)
            {
                throw;
            }
            catch (WasConnectionErrorException)
            {
                //do nothing
            }
            catch (EmptyBarcodeException emptyEx)
            {
                // Without a connection or the MasterdataMaintenance right, this case falls through
                // to the clear and refresh at the end.
                if (session.BabelIsOnline && session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance))
                {
                    Navigator.SetMark();
                    log.Debug("ADeliverHandlerAction - OkClicked", emptyEx);
                    Navigate("mdmSelectContainerTypeView");
                    return;
                }
            }
            catch (InvalidBarcodeException iex)
            {
                // Shows the message and clears the field but, unlike the cases that fall through,
                // does not rebuild the list.
                BabelDialog.Show(iex.Message);
                view.Barcode = string.Empty;
                view.SetInputFocus();
                return;
            }
            catch (Exception ex)
            {
                log.Error("ADeliverHandlerAction - OkClicked", ex);
            }

            // Reached after a normal delivery and after every caught error that does not return.
            // InitData also switches the scanner back on.
            view.Barcode = string.Empty;
            view.SetInputFocus();

            InitData();
        }

		/// <summary>
		/// On confirmation, rereads the selected delivery through ReReadDelivery and only then runs
		/// the base cancel. If the reread throws, the error is logged and base.CancelClicked is not
		/// reached, so the screen stays open.
		/// </summary>
		public override void CancelClicked()
        {
            // Confirm cancelling
            DialogResult answer = BabelDialog.Show(manager.GetString("DIALOG_CANCEL_TRANSACTION"), string.Empty, MessageBoxButtons.YesNo);
            if (answer.Equals(DialogResult.No))
            {
                return;
            }

            try
            {
                // Reread selected delivery
                ReReadDeliveryOperation operation = new ReReadDeliveryOperation();
                ReReadDelivery command = new ReReadDelivery(operation);
                WorkflowController workflow = new WorkflowController(command);
                workflow.Process(false);

                base.CancelClicked();
            }
            catch (Exception ex)
            {
                log.Error("ADeliverHandlerAction - CancelClicked", ex);
            }
        }

        /// <summary>
        /// Syncs session.SelectedDelivery for the current item type. The screen returns to
        /// deliveryMainView only when the sync does not throw; a failure is logged and the screen
        /// stays.
        /// </summary>
        protected virtual void SaveClicked()
        {
            try
            {
                SyncDeliveryOperation operation = new SyncDeliveryOperation();
                SyncDelivery command = new SyncDelivery(operation, session.SelectedDelivery,
                                                        deliveryItemType);
                WorkflowController workflow = new WorkflowController(command);
                workflow.Process();

                Navigate("deliveryMainView");
            }
            catch (Exception ex)
            {
                log.Error("DeliveryDeliverContainersAction - SaveClicked", ex);
            }
        }

		/// <summary>
		/// Offline, any error table counts as handled and true is returned without a dialog;
		/// online, the base class decides.
		/// </summary>
		public bool ErrorsHandled(object reference, Hashtable errors, Transactions transaction, IContainer container)
		{
			if (!session.BabelIsOnline)
			{
				return true;
			}

			return base.ErrorsHandled(reference, errors, transaction, container);
		}

        /// <summary>
        /// The message appears only when the delivering helper reports the container as not yet
        /// processed and no earlier dialog was flagged. The flag is reset either way, so it
        /// suppresses one call only.
        /// </summary>
        protected void ShowNoContainerFoundInfo(IContainer container)
        {
            var helper = Workflow.Helper.Delivering.DeliveringHelperFactory.GetInstance(DeliveryItemType,
                                                                   session.SelectedDelivery,
                                                                   container);

            if (!helper.ContainerIsAlreadyProcessed() && !unknownContainerDialogShown)
            {
                BabelDialog.Show(string.Format(manager.GetString("OFFLINE_ERROR_NO_CONTAINER_FOR_BARCODE"), container.Barcode));
            }

            unknownContainerDialogShown = false;
        }

        /// <summary>
        /// Uses the same checks as ShowNoContainerFoundInfo but returns an answer. Yes comes back
        /// when the dialog is skipped or OFFLINE_ASK_UNKNOWN_PRODUCT is inactive. When active, the
        /// question names session.SelectedProduct, which must then be non-null.
        /// </summary>
        protected DialogResult ShowNoContainerFoundDialog(IContainer container)
        {
            DialogResult result = DialogResult.Yes;

            var helper = Workflow.Helper.Delivering.DeliveringHelperFactory.GetInstance(DeliveryItemType,
                                                                   session.SelectedDelivery,
                                                                   container);

            if (!helper.ContainerIsAlreadyProcessed() && !unknownContainerDialogShown)
            {
                result = session.User.ParameterActive("OFFLINE_ASK_UNKNOWN_PRODUCT") ? BabelDialog.Show(string.Format(manager.GetString("OFFLINE_ERROR_NO_CONTAINER_FOR_BARCODE"), container.Barcode) + " " + string.Format(manager.GetString("QUESTION_RETURN_UNKNOWN_WITH_SET_PRODUCT"), session.SelectedProduct.ProductNumber, session.SelectedProduct.GetProductDescription().Description), string.Empty, MessageBoxButtons.YesNo) : DialogResult.Yes;
            }

            unknownContainerDialogShown = false;

            return result;
        }

        #region Private members

        /// <summary>
        /// The resource manager supplies localized texts. The session carries the selected
        /// delivery, claim, product and scan results between actions and workflows.
        /// </summary>
        private static readonly ILogger              log     = LogManager.GetLogger();
        private BabelResourceManager                 manager = BabelResourceManager.Instance;
        private BabelSession                         session = BabelSession.Instance;
        /// <summary>
        /// Defaults to AnyDeliver; a subclass must change it before base.Perform, which reads it to
        /// choose between delivery and claim.
        /// </summary>
        private DeliveryItemType                     deliveryItemType = DeliveryItemType.AnyDeliver;

        #endregion

    }
}
