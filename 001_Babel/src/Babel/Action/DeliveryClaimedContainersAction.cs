/*
 * Handles the claim scanning screen built on the base delivery handler: it sets the item type to
 * Claim, works on session.SelectedClaim and adds complete, end, print and change-product buttons.
 * When claim labels are in use, a batchable container's barcode is scanned first. The view then
 * leaves barcode mode to read a claim label, and the container is delivered and given that label.
 * A barcode that matches no container sends the user to product selection; when a product is
 * already chosen, InitData builds a container for it instead and delivers it to the claim.
 * OkClicked and InitData hand this state over through the unknown-container fields and claimData.
 */
using System;
using System.Windows.Forms;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Action
{
	/// <summary>
	/// Keeps its own view, session, manager and log fields alongside the base class's private ones;
	/// base.Perform receives the same view, so both view fields refer to one instance.
	/// </summary>
	public class DeliveryClaimedContainersAction : ADeliverHandlerAction
	{
		// Deliverables
		private         DeliveryClaimedContainersView                        view;
		/// <summary>
		/// Created on each barcode-mode OK with the scanned barcode, and given the claim label in
		/// the label step, so it is only filled after a barcode-mode scan.
		/// </summary>
		private			ClaimData															claimData;
        /// <summary>
        /// True only when the user may run the ClaimLabel transaction and CLAIMLABEL_USED is
        /// active; decides whether a second scan for a claim label follows.
        /// </summary>
        private         bool                                                 setClaimLabel;
        /// <summary>
        /// Built in InitData for a barcode that matched no container. It is kept for the
        /// claim-label step when setClaimLabel is set; otherwise it is delivered at once and set
        /// back to null.
        /// </summary>
        private         IContainer                                           unknownContainer;
        /// <summary>
        /// Set when OkClicked catches NoContainerFoundException, and reset by the next InitData
        /// after it has been acted on.
        /// </summary>
        private         bool                                                 unknownContainerScanned;

		/// <summary>
		/// Unlike the base Navigate, leaves the scanner state unchanged.
		/// </summary>
		public override void Navigate(string nextView)
		{
			view.Hide();
			Navigator.Call(nextView);
		}

		/// <summary>
		/// DeliveryItemType has to be Claim before base.Perform runs, because that call uses it to
		/// load session.SelectedClaim as the delivery.
		/// </summary>
		public override void Perform(Controls.BabelView view)
		{
			this.view = view as DeliveryClaimedContainersView;

			DeliveryItemType = DeliveryItemType.Claim;
			setClaimLabel    = session.User.Credentials.IsValidTransaction(Transaction.Transactions.ClaimLabel)
							   && session.User.ParameterActive("CLAIMLABEL_USED");

			base.Perform(this.view);

			Navigator.ActionText                = manager.GetString("MODHEAD_CLAIMS_SCAN");

			this.view.BarcodeMode = true;

			// Add order to undo actions
			session.SelectedClaim.Add2UndoTransaction();

			this.view.SaveButtonText = manager.GetString("LABEL_BUTTON_COMPLETE");
			this.view.CancelButtonText = manager.GetString("END");
            this.view.ChangeProductButtonText = manager.GetString("CHANGE_CONTAINER_PRODUCT");
			this.view.PrintButtonText = manager.GetString("CUSTOMERDETAILS_BUTTON_PRINT");
			
			// The buttons and the column configuration are wired only on the first Perform for
			// this view instance, so repeated visits do not stack handlers.
			if (this.view.SaveButtonClicked == null)
			{
				this.view.SaveButtonClicked += new DeliveryClaimedContainersView.SaveButtonClickedEventHandler(SaveClicked);
				this.view.CancelButtonClicked += new DeliveryClaimedContainersView.CancelButtonClickedEventHandler(CancelClicked);
				this.view.PrintButtonClicked += new DeliveryClaimedContainersView.PrintButtonClickedEventHandler(PrintClicked);
				this.view.SelectProductButtonClicked += new DeliveryClaimedContainersView.SelectProductButtonClickedEventHandler(SelectProductClicked);

				// InitView column config
				InitColumns(ProductListTransaction.DeliveryClaim);
			}

			Navigator.EscapeHandler   = new Navigator.EscapeActionHandler(CancelClicked);
			Navigator.EnterHandler    = new Navigator.EnterActionHandler(OkClicked);
			this.view.Show();

			this.view.Barcode = string.Empty;

			// The decision is taken from session.SelectedDelivery, not from the claim.
			this.view.PrintEnabled = !session.SelectedDelivery.IsStock
			                         && !session.SelectedDelivery.IsStockCC
			                         && !session.SelectedDelivery.IsGmDelivery
									 && !session.SelectedDelivery.IsClaim;

			this.view.ProductListFullSize = false;

			SetColumnTitles();

            InitData();
		}

        /// <summary>
        /// Before the base rebuild, handles a barcode that OkClicked flagged as unknown. It picks
        /// the full and empty variants of the selected product through the mapper, uses the empty
        /// one when no full product maps, and creates a container for session.Barcode on the claim.
        /// Example: an empty product with no mapped full product is used for both variants.
        /// </summary>
        protected override void InitData()
        {
            view.ChangeProductEnabled = session.SelectedProduct != null;

            if (unknownContainerScanned)
            {
                Product product = session.SelectedProduct;

                if (product != null)
                {
                    ProductMapper mapper = session.ProductMapper;
                    Product fullProduct = product.IsFull ? product : session.GetProduct(mapper.GetFull(product.ProductNumber));
                    Product emptyProduct = product.IsFull ? session.GetProduct(mapper.GetEmpty(product.ProductNumber)) : product;

                    fullProduct = (fullProduct == null) ? emptyProduct : fullProduct;

                    unknownContainer = ContainerCreator.GetContainer(fullProduct,
                        emptyProduct, session.Barcode, session.SelectedClaim, true);
                    // The cast requires the container created for an always-batched product to
                    // implement IBatchable.
                    if (product.IsAlwaysBatched)
                    {
                        ((IBatchable)unknownContainer).BatchNumber = session.BatchNumber;
                    }

                    ShowNoContainerFoundInfo(unknownContainer);

                    // Without claim labels the new container is delivered to the claim at once.
                    // Otherwise it waits in unknownContainer, and the view switches to reading a
                    // claim label.
                    if (!setClaimLabel)
                    {
                        try
                        {
                            DeliverContainerOperation operation = new DeliverContainerOperation();
                            ICommand command = new DeliverContainer(operation, session.SelectedClaim,
                                                                    unknownContainer,
                                                                    DeliveryItemType.Claim, this);
                            WorkflowController workflow = new WorkflowController(command);
                            workflow.Process(false);
                        }
                        catch (Exception ex)
                        {
                            log.Error("DeliveryClaimedContainersAction - InitData", ex);
                        }
                        unknownContainer = null;
                    }
                    else
                    {
                        view.BarcodeMode = false;
                        view.BarcodeLabelText = manager.GetString("RETURNCLAIMS_CLAIMSCAN_LABEL");
                    }

                }
            }

            unknownContainerScanned = false;

            base.InitData();
        }

        protected override void OkClicked()
		{
			try
			{
                // In barcode mode the input is a container or product barcode, always looked up as
                // Offline. Outside it, the input is the claim label for the container from the
                // previous scan.
                if (view.BarcodeMode)
                {
                    claimData = new ClaimData();
                    claimData.Barcode = view.Barcode;

                    ContainerScannedOperation operation = new ContainerScannedOperation();
                    ICommand command = new ContainerScanned(operation,
                                                            view.Barcode,
                                                            ContainerType.Offline,
                                                            string.Empty,
                                                            false);
                    WorkflowController workflow = new WorkflowController(command);
                    workflow.Process(false);

                    // Barcode mode turns off only when claim labels are used and the scanned
                    // container is IBatchable; the next OK then reads the label instead of
                    // delivering now.
                    view.BarcodeMode = !setClaimLabel || session.ScannedContainer == null ||
                                       (session.ScannedContainer != null &&
                                        session.ScannedContainer as IBatchable == null);

                    if (view.BarcodeMode)
                    {
                        // Übergabeneu aktualisieren
                        if (session.ScannedContainer != null ||
                            (session.ScannedContainer != null && session.ScannedContainer as IBatchable == null))
                        {
                            try
                            {
                                DeliverContainerOperation operation3 = new DeliverContainerOperation();
                                command = new DeliverContainer(operation3, session.SelectedClaim,
                                                                        session.ScannedContainer,
                                                                        DeliveryItemType.Claim, this);
                                workflow = new WorkflowController(command);
                                workflow.Process(false);
                            }
                            catch (PalletisedContainerScannedException ex)
                            {
                                PalletDialogResult answer = ex.Result;
                                if (answer == PalletDialogResult.GoPalletise)
                                {
                                    Navigator.SetMark();
                                    session.Palletisation =
                                        new Palletisation(session.ScannedContainer as Pallet ??
                                                          (session.ScannedContainer as Cylinder).Pallet);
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
                            // An untracked product must be full or IsErsa to be claimed. An empty
                            // one is refused and removed from the session; otherwise its quantity
                            // is entered next.
                            if (session.ScannedUntracked != null)
                            {
                                if (!session.ScannedUntracked.Product.IsFull && !session.ScannedUntracked.Product.IsErsa)
                                {
                                    BabelDialog.Show(string.Format(manager.GetString("ERROR_CLAIM_PRODUCT_IS_EMPTY"), session.ScannedUntracked.Product.ProductNumber, session.ScannedUntracked.Product.GetProductDescription().Description));
                                    session.ScannedUntracked = null;
                                    InitView4Input();
                                    return;
                                }
                                Navigate("glEnterQuantityView");
                                return;
                            }
                        }

                        InitData();
                    }
                    else
                    {
                        view.BarcodeLabelText = manager.GetString("RETURNCLAIMS_CLAIMSCAN_LABEL");
                        SetScanner(true);
                    }
                }
                else
                {
                    view.BarcodeLabelText = manager.GetString("BARCODE");
                    view.BarcodeMode = true;
                    claimData.ClaimLabel = view.Barcode;
                    // Takes the container from the barcode step, or else the one InitData built
                    // for an unknown barcode.
                    IContainer container = session.ScannedContainer ?? unknownContainer;

                    if (container != null)
                    {
                        try
                        {
                            DeliverContainerOperation operation3 = new DeliverContainerOperation();
                            ICommand command = new DeliverContainer(operation3, session.SelectedClaim,
                                                                    container, DeliveryItemType.Claim, this);
                            WorkflowController workflow = new WorkflowController(command);
                            workflow.Process(false);
                        }
                        catch (PalletisedContainerScannedException ex)
                        {
                            PalletDialogResult answer = ex.Result;
                            if (answer == PalletDialogResult.GoPalletise)
                            {
                                Navigator.SetMark();
                                session.Palletisation = new Palletisation(session.ScannedContainer as Pallet ?? (session.ScannedContainer as Cylinder).Pallet);
                                Navigate("palletScanCylindersView");
                                return;
                            }
                        }
                        catch (GotoMdmException)
                        {
                            return;
                        }

                        // The label is set after DeliverContainer has run, and only on containers
                        // that implement IBatchable.
                        IBatchable batchableContainer = container as IBatchable;
                        if (batchableContainer != null)
                        {
                            batchableContainer.ClaimLabel = claimData.ClaimLabel;
                        }
                    }
                    else
                    {
                        if (session.ScannedUntracked != null)
                        {
                            Navigate("glEnterQuantityView");
                            return;
                        }
                    }

                    InitData();
                }
            }
            catch (NoContainerFoundException)
            {
                // Flags the barcode as unknown for the next InitData. Without a selected product,
                // or with an always-batched one, the user must pick a product first. The dialog
                // flag makes the base ShowNoContainerFoundInfo skip its repeat of the message
                // once.
                unknownContainerScanned = true;

                if (session.SelectedProduct == null || session.SelectedProduct.IsAlwaysBatched)
                {
                    BabelDialog.Show(string.Format(manager.GetString("OFFLINE_ERROR_NO_CONTAINER_FOR_BARCODE"), view.Barcode));
                    unknownContainerDialogShown = true;
                    Navigate("deliverySelectProductClassView");
                    return;
                }
                else
                {
                    InitData();
                    view.Barcode = string.Empty;
                }
            }
            catch (LegacyMappingException)
            {
                //do nothing
            }
            catch (WasConnectionErrorException)
            {
                //do nothing
            }
            catch (InvalidBarcodeException iex)
            {
                BabelDialog.Show(iex.Message);
            }
            catch (Exception ex)
            {
                log.Error("DeliveryClaimedContainersAction - OkClicked", ex);
            }

            // Reached after every handled path that does not return, including the caught errors;
            // clears and refocuses the barcode field and turns the scanner on.
            InitView4Input();
		}

		/// <summary>
		/// Clears the chosen product and barcode so that product class selection starts with
		/// nothing set.
		/// </summary>
		protected void SelectProductClicked()
		{
			session.SelectedProduct = null;
			session.Barcode = string.Empty;
			Navigate("deliverySelectProductClassView");
		}

		/// <summary>
		/// Prints the selected claim rather than the selected delivery.
		/// </summary>
		protected void PrintClicked()
		{
			session.Delivery4Printing = session.SelectedClaim;
			Navigate("deliverySelectPrintLanguageView");
		}

		protected void InitView4Input()
		{
			view.Barcode = string.Empty;
			view.SetInputFocus();
			SetScanner(true);
		}

        #region Private members

        private static readonly ILogger       log     = LogManager.GetLogger();
		private BabelResourceManager manager = BabelResourceManager.Instance;
		private BabelSession         session = BabelSession.Instance;

		#endregion
    }
}
