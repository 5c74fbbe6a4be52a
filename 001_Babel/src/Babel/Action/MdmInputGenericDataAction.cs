/*
 * Runs the master-data screen where a generic container is created or maintained. Perform attaches
 * view events once, and InitData copies session.ScannedGenericContainer into the genericContainer
 * field and the view, then brings the container's barcode in line with session.Barcode. On OK,
 * CheckGenericContainer writes the view fields back and validates them. Changed data is then
 * saved, with a SAP goods receipt booked for new containers, a pending temporary container may be
 * mapped, and control returns to the last mark or history step. Navigate unlocks an existing
 * container whenever the screen is left for a view outside the MDM screens.
 */
namespace Vallalor.Babel.Action {
    using System;
    using Vallalor.Babel.BO;
    using Vallalor.Babel.CustomControls;
    using Vallalor.Babel.Dialog;
    using Vallalor.Babel.Exceptions;
    using Vallalor.Babel.Navigation;
    using Vallalor.Babel.Session;
    using Vallalor.Babel.Controls;
    using Vallalor.Babel.Resources;
    using Vallalor.Babel.Transaction;
    using Vallalor.Babel.Util;
    using Vallalor.Babel.Validating;
    using Vallalor.Babel.Validating.Validators;
    using Vallalor.Babel.View;
    using Vallalor.Babel.Workflow;
    using Vallalor.Babel.Workflow.Command;
    using Vallalor.Babel.Workflow.Operation;
    using Vallalor.Babel.Workflow.Operation.Exceptions;
    using Vallalor.Utils.Logger;

    /// <summary>
    /// Aktion.
    /// </summary>
    public class MdmInputGenericDataAction : AContainerAction {

        private static readonly ILogger log = LogManager.GetLogger();
        private MdmInputGenericDataView view = null;
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;
        /// <summary>
        /// The container is set in InitData and is read and changed by every handler below.
        /// </summary>
        private GenericContainer genericContainer;

        /// <summary>
        /// Unlocking is skipped while moving between the three MDM views, and for a container with
        /// an empty ContainerId, which Perform treats as one being created. For example, leaving
        /// for mdmContainerMessagesView with a non-empty ContainerId unlocks the container, while
        /// leaving for mdmChangeBarcodeView does not.
        /// </summary>
        public override void Navigate(string nextView) {//MdmInputGenericDataView
            //This means that only change between Mdm Screens should not unlock the Container
            if (nextView != "mdmScanContainerView" && nextView != "mdmChangeBarcodeView"
                && nextView != "mdmInputGenericDataView"
                && (null != genericContainer) && (false == genericContainer.ContainerId.Equals(string.Empty))) {
                session.UnlockContainer(genericContainer);
            }

            this.view.Hide();
            Navigator.Call(nextView);
        }

        /// <summary>
        /// Aktion durchführen.
        /// </summary>
        public override void Perform(BabelView view) {

            this.view = view as MdmInputGenericDataView;
            this.SetScanner(true);

            this.view.OkButtonText = manager.GetString("OK");
            this.view.CancelButtonText = manager.GetString("END");
            this.view.ChangeBarcodeButtonText = manager.GetString("CHANGEBARCODE");
            this.view.BarcodeNoLabelText = manager.GetString("BARCODENUMMER");
            this.view.ProductLabelText = manager.GetString("PRODUCT");
            this.view.ProductNoLabelText = manager.GetString("PRODUCTNR");
            this.view.ContainerNumbLabelText = manager.GetString("OWNERNR");
            this.view.OriginCodeLabelText = manager.GetString("ORIGINCODE");
            this.view.CustomerNumberLabelText = manager.GetString("CUSTOMERNUMBER");
            this.view.MessageButtonText = manager.GetString("MESSAGE_BUTTON");
            this.view.WorkInfoButtonText = manager.GetString("WORKINFO");

            // Handlers are attached only while OkButtonClicked is still null, so a reused view
            // does not get them twice.
            if (null == this.view.OkButtonClicked) {
                this.view.OkButtonClicked += new MdmInputGenericDataView.OkButtonClickedEventHandler(this.OkClicked);
                this.view.CancelButtonClicked += new MdmInputGenericDataView.CancelButtonClickedEventHandler(this.CancelClicked);
                this.view.ProductNumberChanged += new MdmInputGenericDataView.ProductNumberChangedEventHandler(this.ProductChanged);
                this.view.ChangeBarcodeButtonClicked += new MdmInputGenericDataView.ChangeBarcodeButtonClickedEventHandler(this.ChangeBarcodeClicked);
                this.view.MessageButtonClicked += new MdmInputGenericDataView.MessageButtonClickedEventHandler(this.MaintainMessageClicked);
                this.view.SearchCustomerButtonClicked += new MdmInputGenericDataView.SearchCustomerButtonClickedEventHandler(this.SearchCustomerClicked);
				this.view.WorkInfoButtonClicked += new MdmInputGenericDataView.WorkInfoButtonClickedEventHandler(this.WorkInfoClicked);
            }

            // InitData must run first, because the action text below depends on the
            // genericContainer it sets. An empty ContainerId shows the create text; anything else,
            // including a null container, shows the maintain text.
            this.InitData();

            if (null != genericContainer && genericContainer.ContainerId.Equals(string.Empty)) {
                Navigator.ActionText = manager.GetString("CREATE_GENERIC");
            }
            else {
                Navigator.ActionText = manager.GetString("MAINTAIN_GENERIC");
            }

            this.view.SetInputFocus();

            // The Enter and Escape keys are routed to the same handlers as the OK and Cancel
            // buttons.
            Navigator.EnterHandler = new Navigator.EnterActionHandler(this.OkClicked);
            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(this.CancelClicked);

            this.view.Show();

        }
        /// <summary>
        /// Setzen der Daten.
        /// </summary>
        private void InitData() {
            // The container is read from the session; if it is null, InitData ends with an error
            // dialog, a log entry and a history step back.
            genericContainer = this.session.ScannedGenericContainer;

            if (null != genericContainer) {
                this.view.Barcode = this.session.Barcode;

                Product product = genericContainer.EmptyProduct;
                ProductDescription productDescription = null;
                this.view.ProductDescription = string.Empty;
                this.view.ProductVisible = true;

                if (null != product) {
                    // Descriptions are looked up by the two-letter language of the navigator
                    // culture, for example de. A missing product or description leaves the field
                    // empty.
                    productDescription = product.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName);
                }
                if (null != productDescription) {
                    this.view.ProductDescription = productDescription.Description;
                }

                this.view.OriginCodeVisible = this.session.MdmScreenPropertyIsVisible(MdmScreenConfig.OriginCode);

                this.view.MaterialNumber = genericContainer.MatNrEmpty;
                this.view.ContainerNumb = genericContainer.ContainerNumb;
                this.view.OriginCode = genericContainer.OriginCode;
                this.view.CustomerNumber = genericContainer.CustomerNumber;
                this.view.CustomerVisible = true;

                // The customer field is hidden only for an existing container that is not customer
                // owned and has an EmptyProduct, unless the user has the enabling parameter
                // active.
                if(!genericContainer.IsCustomerOwned && genericContainer.EmptyProduct != null && !genericContainer.ContainerId.Equals(string.Empty) 
                    && !this.session.User.ParameterActive("ALLOW_CONTAINER_MESSER2_CUSTOM"))
                {
                    this.view.CustomerVisible = false;
                }

                // Preset the Barcode
                this.view.Barcode = this.session.Barcode;
                // When the session barcode differs from the container's, the ChangeBarcode
                // workflow applies it. On BarcodeChangeFailedException, the old barcode is written
                // back to the container, the session and the view together so all three agree. Any
                // other exception is only shown and leaves them as they are.
                if (!genericContainer.Barcode.Equals(this.session.Barcode)) {
                    string oldBarcode = genericContainer.Barcode;
                    try {
                        ChangeBarcodeOperation changeBatchOperation = new ChangeBarcodeOperation();
                        ICommand changeCtCommand = new ChangeBarcode(changeBatchOperation, genericContainer, this.session.Barcode);
                        WorkflowController controller = new WorkflowController(changeCtCommand);
                        controller.Process(false);
                    }
                    catch (BarcodeChangeFailedException) {
                        genericContainer.Barcode = this.session.Barcode = this.view.Barcode = oldBarcode;
                    }
                    catch (Exception ex) {
                        BabelDialog.Show(string.Format("unexpected excepion occurs: {0}", ex.Message));
                    }
                }
            }
            else {
                BabelDialog.Show(this.manager.GetString("ERROR_UNEXPECTED"));
                log.Error("unexpected error: session.ScannedGenericContainer is null");
                Navigator.HistoryStepBack();
            }
        }
        /// <summary>
        /// Barcode-Scan.
        /// </summary>
        protected override void BarcodeScanned(string barcode) {
            // A scan fills the customer number when that field has focus and the material number
            // otherwise; the scanner is re-armed after each scan.
            if (this.view.CustomerNumberFocused) {
                this.view.CustomerNumber = barcode;
            }
            else {
                this.view.MaterialNumber = barcode;
            }
            this.SetScanner(true);
        }

        protected void OkClicked() 
        {
            // A GotoMdmException raised anywhere in this handler is swallowed and leaves the
            // screen as it is.
            try
            {
                // CheckGenericContainer has already copied the view into genericContainer, so
                // every step below works on the edited values. A temporary barcode sends the user
                // to the change-barcode view first, which Navigate does not treat as leaving, so
                // the container stays locked.
                if (this.CheckGenericContainer())
                {
                    //SHow the Popup to change the Barcode
                    if (this.session.BarcodeFormatter.IsBarcodeTemporary(genericContainer))
                    {
                        this.Navigate("mdmChangeBarcodeView");
                        return;
                    }
                    if (genericContainer.PropertyChanged)
                    {
                        // The goods-receipt flag is captured before saving, so its
                        // empty-ContainerId test sees the container as it was before
                        // SaveContainer. A failed booking is only logged at debug level and the
                        // save stands. A failed save keeps the user on this screen.
                        bool bookSapGoodsReceipt = genericContainer.ContainerId.Equals(string.Empty) && genericContainer.BookSapGoodsReceipt;
                        if (this.session.SaveContainer(genericContainer))
                        {
                            genericContainer.PropertyChanged = false;
                            if (bookSapGoodsReceipt)
                            {
                                try
                                {
                                    ContainerMdmBookSapGoodsReceiptOperation containerMdmBookSapGoodsReceiptOperation = new ContainerMdmBookSapGoodsReceiptOperation();
                                    ICommand containerMdmBookSapGoodsReceiptCommand = new ContainerMdmBookSapGoodsReceipt(containerMdmBookSapGoodsReceiptOperation, genericContainer);
                                    WorkflowController workflowController = new WorkflowController(containerMdmBookSapGoodsReceiptCommand);
                                    workflowController.Process();
                                }
                                catch
                                {
                                    log.Debug("Exception during SAP MDM GI booking");
                                }
                            }
                        }
                        else
                        {
                            //Focus on Fist Element
                            this.view.SetInputFocus();
                            return;
                        }
                    }

                    // TemplateContainer is set on every successful OK, including when no property
                    // changed.
                    this.session.TemplateContainer = genericContainer;
                    // Check if there was a scanned temporary container to map
                    if (session.ScannedTemporaryContainer != null)
                    {
                        // With Yes, the temporary container is mapped to session.ScannedContainer.
                        // A mapping failure returns so the user can retry; success clears
                        // ScannedTemporaryContainer, so the question is not asked again, and
                        // reopens the change-barcode view. With any other answer, the flow goes on
                        // to leave the screen.
                        DialogResult result = BabelDialog.Show(string.Format(manager.GetString("DIALOG_MAP_TEMPORARY_CONTAINER"),
                            session.ScannedTemporaryContainer.Barcode, session.ScannedContainer.Barcode),
                            session.ScannedTemporaryContainer.Barcode, MessageBoxButtons.YesNo);
                        if (result.Equals(DialogResult.Yes))
                        {
                            if (!session.MapContainer(session.ScannedTemporaryContainer, session.ScannedContainer))
                            {
                                return; // mapping error - try again
                            }
                            session.ScannedTemporaryContainer = null; // don't show anymore
                            // navigate to generic container view again (we come from MDM forward so we go to change barcode - otherwise this call could lead to an endless loop)
                            this.Navigate("mdmChangeBarcodeView");
                            return;
                        }
                    }

                    // comming from Action i.e. Search, etc
                    if (Navigator.HasReturnMark())
                    {
                        // Goes back to a return mark when one exists, and otherwise one history
                        // step.
                        Navigator.BackToLastMark();
                    }
                    else
                    {
                        Navigator.HistoryStepBack();
                    }
                }
                else
                {
                    //Focus on Fist Element
                    this.view.SetInputFocus();
                }
            }
            catch (GotoMdmException)
            {
            }
        }

        protected void ChangeBarcodeClicked()
        {
            try
            {
                // Runs the same copy and validation as OK, but without saving, before opening the
                // change-barcode view. A GotoMdmException is swallowed here too.
                if (this.CheckGenericContainer())
                {
                    this.Navigate("mdmChangeBarcodeView");

                }
                else
                {
                    //Focus on Fist Element
                    this.view.SetInputFocus();
                }
            }
            catch
            (GotoMdmException)
            {
            }
        }

        protected void ProductChanged()
        {
            string productDesc = string.Empty;
            // The product is looked up from the typed material number on each change. An unknown
            // number sets EmptyProduct to null and clears the description.
            Product emptyProduct = this.session.GetProduct(this.view.MaterialNumber);
            if (null != emptyProduct) {
                ProductDescription productDescription = emptyProduct.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName);
                if (null != productDescription) {
                    productDesc = productDescription.Description;
                }
            }

            this.view.ProductDescription = productDesc;
            this.genericContainer.EmptyProduct = emptyProduct;
        }

        protected bool CheckGenericContainer()
        {
            // The view fields are written into genericContainer before validation, so the
            // container holds the edited values even when validation fails. The container number
            // is upper-cased, so ab12 becomes AB12.
            ProductUtil.Instance.FindProductMapping(this.view.MaterialNumber, this.genericContainer);
            this.genericContainer.ContainerNumb = this.view.ContainerNumb.ToUpper();
            this.genericContainer.OriginCode = this.view.OriginCode;
            this.genericContainer.Barcode = this.view.Barcode;
            this.genericContainer.CustomerNumber = this.view.CustomerNumber;
            this.ResetTempBCFlag(genericContainer);
            // Validation runs for the master-data transaction. Errors block only if ErrorsHandled
            // returns false, with the scanned deliverable as context when there is one and this
            // action otherwise.
            IValidator validator = ValidatorFactory.Instance.GetValidator(this.genericContainer);
            validator.Validate(Transactions.MasterdataMaintenance);

            if (validator.HasErrors)
            {
                object context = this.session.ScannedDeliverable == null ? (object)this : this.session.ScannedDeliverable;
                if (!this.ErrorsHandled(context, validator.Errors, Transactions.MasterdataMaintenance, this.genericContainer))
                {
                    this.view.SetInputFocus();
                    return false;
                }
            }
            return true;
        }

        protected void MaintainMessageClicked()
        {
            // Messages exist only for containers with a ContainerId, so for a new container the
            // button does nothing. This view is outside the MDM set in Navigate, so opening it
            // unlocks the container.
            if (!this.genericContainer.ContainerId.Equals(string.Empty))
            {
                Navigate("mdmContainerMessagesView");
            }
        }

        protected void SearchCustomerClicked()
        {
            try
            {
                // The search starts from the current customer number with a fixed string argument.
                // On abort the field keeps its value and gets focus; otherwise it takes
                // session.FoundCustomerNumber.
                SearchCustomerOperation searchCustomerOperation = new SearchCustomerOperation();
                ICommand searchCustomerCommand = new SearchCustomer(searchCustomerOperation, this.view.CustomerNumber, "WE");
                WorkflowController controller = new WorkflowController(searchCustomerCommand);
                controller.Process();
            }
            catch (ActionAbortedException)
            {
                this.view.SetInputFocus();
                return;
            }
            this.view.CustomerNumber = this.session.FoundCustomerNumber;
        }

        protected void WorkInfoClicked()
        {
            // Processing info is shown only for containers with a ContainerId. Leaving for this
            // view also unlocks the container in Navigate.
            if (!this.genericContainer.ContainerId.Equals(string.Empty))
            {
                Navigate("mdmShowProcessingInfoView");
            }
        }
    }
}
