/*
 * Edits the master data of the pallet held in session.ScannedPallet and saves it. Perform sets the
 * labels and wires seven view events once, then InitData copies the pallet into the view and, when
 * the session barcode differs from the pallet's, runs a ChangeBarcode workflow. The title depends
 * on whether the pallet has an empty ContainerId. OkClicked copies and validates the view values
 * through CheckPallet, then either moves to the barcode change screen, or saves changed data and
 * may book an SAP goods receipt for a new pallet. It may offer to map a scanned temporary
 * container before returning to the last navigation mark or the previous screen. Navigate unlocks
 * the pallet when leaving for any screen outside the editing flow.
 */
namespace Vallalor.Babel.Action {
  using System;
  using Vallalor.Babel.BO;
  using Vallalor.Babel.Controls;
  using Vallalor.Babel.Dialog;
  using Vallalor.Babel.Exceptions;
  using Vallalor.Babel.Navigation;
  using Vallalor.Babel.Resources;
  using Vallalor.Babel.Session;
  using Vallalor.Babel.Transaction;
  using Vallalor.Babel.Util;
  using Vallalor.Babel.View;
  using Vallalor.Babel.Workflow;
  using Vallalor.Babel.Workflow.Command;
  using Vallalor.Babel.Workflow.Operation;
  using Vallalor.Babel.Workflow.Operation.Exceptions;
  using Vallalor.Babel.Validating;
  using Vallalor.Babel.Validating.Validators;
  using Vallalor.Utils.Logger;

  public class MdmInputPalletDataAction : AContainerAction  {

    private MdmInputPalletDataView view;
    /// <summary>
    /// Set from the session in InitData; CheckPallet writes the view's values into it, so it
    /// carries unsaved edits until SaveContainer is called.
    /// </summary>
    private Pallet pallet;

    private BabelResourceManager manager = BabelResourceManager.Instance;
    private BabelSession session = BabelSession.Instance;

    private static readonly ILogger log = LogManager.GetLogger();

    public override void Navigate(string nextView) {
      this.view.Hide();
      // The unlock is skipped for the three screens that continue editing this pallet and for a
      // pallet whose ContainerId is empty.
      if (nextView != "mdmScanContainerView" && nextView != "mdmChangeBarcodeView" &&
        nextView != "mdmInputPalletDataView" && this.pallet != null && !this.pallet.ContainerId.Equals(string.Empty)) {
        this.session.UnlockContainer(this.pallet);
      }
      Navigator.Call(nextView);
    }

    public override void Perform(BabelView view) {
      this.view = view as MdmInputPalletDataView;

      this.SetScanner(true);
      this.view.BarcodeLabelText = manager.GetString("BARCODE");
      this.view.PalletNoLabelText = manager.GetString("PALLETNUM");
      this.view.MaxQtyBottlesLabelText = manager.GetString("MAXCYLQTY");
      this.view.OkButtonText = manager.GetString("OK");
      this.view.CancelButtonText = manager.GetString("END");
      this.view.ChangeBarcodeButtonText = manager.GetString("CHANGEBARCODE");
      this.view.ProductNoLabelText = manager.GetString("PRODUCTNR");
      this.view.ProductDescriptionLabelText = manager.GetString("PRODUCT");
      this.view.CustomerNoLabelText = manager.GetString("CUSTOMERNUMBER");
      this.view.OriginCodeLabelText = manager.GetString("ORIGINCODE");
      this.view.MessageButtonText = manager.GetString("MESSAGE_BUTTON");
      this.view.WorkInfoButtonText = manager.GetString("WORKINFO");


      if (this.view.OkButtonClickedEvent == null) {
        this.view.OkButtonClickedEvent += new MdmInputPalletDataView.OkButtonClickedEventHandler(this.OkClicked);
        this.view.CancelButtonClickedEvent += new MdmInputPalletDataView.CancelButtonClickedEventHandler(this.CancelClicked);
        this.view.ChangeBarcodeButtonClickedEvent += new MdmInputPalletDataView.ChangeBarcodeButtonClickedEventHandler(this.ChangeBarcodeClicked);
        this.view.ProductNoChangedEvent += new MdmInputPalletDataView.ProductNoChangedEventHandler(this.ProductNoChanged);
        this.view.MessageButtonClickedEvent += new MdmInputPalletDataView.MessageButtonClickedEventHandler(this.MaintainMessageClicked);
        this.view.SearchCustomerButtonClickedEvent += new MdmInputPalletDataView.SearchCustomerButtonClickedEventHandler(this.SearchCustomerClicked);
        this.view.WorkInfoButtonClicked += new MdmInputPalletDataView.WorkInfoButtonClickedEventHandler(this.WorkInfoClicked);
      }

      this.InitData();
      // An empty ContainerId selects the CREATE_PALLET title; a null pallet or one with an id gets
      // MAINTAIN_PALLET_DATA.
      if (this.pallet != null && this.pallet.ContainerId.Equals(string.Empty)) {
        Navigator.ActionText = this.manager.GetString("CREATE_PALLET");
      }
      else {
        Navigator.ActionText = this.manager.GetString("MAINTAIN_PALLET_DATA");
      }
      this.view.SetInputFocus();
      Navigator.EnterHandler = new Navigator.EnterActionHandler(this.OkClicked);
      Navigator.EscapeHandler = new Navigator.EscapeActionHandler(this.CancelClicked);
      this.view.Show();
    }

    protected override void BarcodeScanned(string barcode) {
      // A scan fills whichever field has focus: the container number, the customer number, or
      // otherwise the material number. The barcode field itself is never filled by a scan.
      if (this.view.ContainerNumberFocused) {
        this.view.ContainerNumber = barcode;
      }
      else if (this.view.CustomerNumberFocused) {
        this.view.CustomerNumber = barcode;
      }
      else {
        this.view.MaterialNumber = barcode;
      }
      this.SetScanner(true);
    }

    private void InitData() {
      this.pallet = this.session.ScannedPallet;
      // Without a pallet the screen reports an error, logs it and steps back; none of the fields
      // below are filled.
      if (pallet == null) {
        BabelDialog.Show(this.manager.GetString("ERROR_UNEXPECTED"));
        log.Error("unexpected error: session.ScannedPallet is null");
        Navigator.HistoryStepBack();
        return;
      }
      this.view.Barcode = this.session.Barcode;
      this.view.ContainerNumber = pallet.ContainerNumb;
      this.view.MaxCylinderQuantity = pallet.MaxCylinderQuantity;
      this.view.CustomerNumber = pallet.CustomerNumber;
      this.view.OriginCode = pallet.OriginCode;
      this.view.OriginCodeVisible = this.session.MdmScreenPropertyIsVisible(MdmScreenConfig.OriginCode);
      this.view.CustomerVisible = true;
      // The customer field is hidden only when all four hold: the pallet is not customer owned,
      // has a product, already has a ContainerId, and the user lacks the
      // ALLOW_CONTAINER_MESSER2_CUSTOM parameter.
      if (!pallet.IsCustomerOwned && pallet.EmptyProduct != null && !pallet.ContainerId.Equals(string.Empty) && !this.session.User.ParameterActive("ALLOW_CONTAINER_MESSER2_CUSTOM")) {
        this.view.CustomerVisible = false;
      }
      
      ProductDescription productDescription = null;

      this.view.ProductVisible = true;
      // Without a product object, the raw MatNrEmpty value is shown as the material number and the
      // description is cleared.
      if (pallet.EmptyProduct != null) {
        this.view.MaterialNumber = pallet.EmptyProduct.ProductNumber;
        productDescription = pallet.EmptyProduct.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName);
      }
      else {
        this.view.MaterialNumber = pallet.MatNrEmpty;
        this.view.ProductDescription = string.Empty;
      }
      if (productDescription != null) {
        this.view.ProductDescription = productDescription.Description;
      }

      // When the session barcode differs from the pallet's, the change is applied through the
      // workflow. For example, if the pallet has A and the session has B and the change fails, the
      // pallet, session and view are all set back to A so they agree.
      if (!pallet.Barcode.Equals(this.session.Barcode)) {
        string origBarcode = pallet.Barcode;
        try {
          ChangeBarcodeOperation operation = new ChangeBarcodeOperation();
          ChangeBarcode command = new ChangeBarcode(operation, this.pallet, this.session.Barcode);
          WorkflowController controller = new WorkflowController(command);
          controller.Process(false);
        }
        catch (BarcodeChangeFailedException) {
          this.pallet.Barcode = this.session.Barcode = this.view.Barcode = origBarcode;
        }
        catch (Exception e) {
          // Any other failure only shows a message, and the barcodes are left as they were.
          BabelDialog.Show(string.Format("unexpected excepion occurs: {0}", e.Message));
        }
      }
    }

    protected void OkClicked() {
      // GotoMdmException thrown anywhere in this handler ends it without further action.
      try {
        if (this.CheckPallet()) {
          // A pallet with a temporary barcode is sent to the barcode change screen before anything
          // is saved.
          if (this.session.BarcodeFormatter.IsBarcodeTemporary(this.pallet)) {
            this.Navigate("mdmChangeBarcodeView");
            return;
          }
          if (this.pallet.PropertyChanged) {
            // This is evaluated before the save, so it reflects the pallet's state beforehand:
            // only a pallet with an empty ContainerId and the BookSapGoodsReceipt flag qualifies.
            bool validRun = this.pallet.ContainerId.Equals(string.Empty) && this.pallet.BookSapGoodsReceipt;
            if (this.session.SaveContainer(this.pallet)) {
              // The flag is cleared only after a successful save; a failed save keeps the user on
              // the screen with PropertyChanged still true.
              this.pallet.PropertyChanged = false;
              if (validRun) {
                try {
                  ContainerMdmBookSapGoodsReceiptOperation containerBookSapGoodsReceiptOperation = new ContainerMdmBookSapGoodsReceiptOperation();
                  ContainerMdmBookSapGoodsReceipt sapCmd = new ContainerMdmBookSapGoodsReceipt(containerBookSapGoodsReceiptOperation, this.pallet);
                  WorkflowController contWfl1 = new WorkflowController(sapCmd);
                  contWfl1.Process();
                }
                catch {
                  log.Debug("Exception during SAP MDM GI booking");
                }
              }              
            }
            else {
              this.view.SetInputFocus();
              return;
            }
          }
          session.TemplateContainer = this.pallet;
          // The user is asked whether to map a scanned temporary container. Yes and a successful
          // mapping clear it and open the barcode change screen, a failed mapping keeps the screen
          // open, and No continues to close.
          if (session.ScannedTemporaryContainer != null) {
            DialogResult mapTempContResult = BabelDialog.Show(
              string.Format(this.manager.GetString("DIALOG_MAP_TEMPORARY_CONTAINER"), this.session.ScannedTemporaryContainer.Barcode, this.session.ScannedContainer.Barcode),
                session.ScannedTemporaryContainer.Barcode, MessageBoxButtons.YesNo);
            if (mapTempContResult.Equals(DialogResult.Yes)) {
              if (!this.session.MapContainer(session.ScannedTemporaryContainer, session.ScannedContainer)) {
                return;
              }
              else {
                this.session.ScannedTemporaryContainer = null;
                this.Navigate("mdmChangeBarcodeView");
                return;
              }
            }
          }
          // The screen returns to the last navigation mark if one is set, and otherwise goes back
          // one history step.
          if (Navigator.HasReturnMark()) {
            Navigator.BackToLastMark();
          }
          else {
            Navigator.HistoryStepBack();
          }          
        }
        else {
          this.view.SetInputFocus();
          return;
        }
      }
      catch (GotoMdmException) {
      }
    }

    protected void ChangeBarcodeClicked() {
      try {
        // The barcode change screen opens only for a pallet that passes CheckPallet, so the view's
        // edits are copied into the pallet first.
        if (this.CheckPallet()) {
          this.Navigate("mdmChangeBarcodeView");
        }
        else {
          this.view.SetInputFocus();
        }
      }
      catch (GotoMdmException) {
      }
    }

    protected void MaintainMessageClicked() {
      // Messages, like work info below, are only available for a pallet that already has a
      // ContainerId; for a new pallet the click does nothing.
      if (!this.pallet.ContainerId.Equals(string.Empty)) {
        this.Navigate("mdmContainerMessagesView");
      }
    }

    protected void ProductNoChanged() {
      // The description is cleared when no product is found or it has no description in the UI
      // language. EmptyProduct is overwritten even when the lookup returns null.
      Product product = this.session.GetProduct(this.view.MaterialNumber);
      ProductDescription productDescription = null;
      if (product != null) {
        productDescription = product.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName);
      }
      if (productDescription != null) {
        this.view.ProductDescription = productDescription.Description;
      }
      else {
        this.view.ProductDescription = string.Empty;
      }
      this.pallet.EmptyProduct = product;
    }

    protected bool CheckPallet() {
      // The view's values overwrite the pallet's fields. The container number is upper-cased, so
      // "ab12" is stored as "AB12".
      this.pallet.ContainerNumb = this.view.ContainerNumber.ToUpper();
      this.pallet.MaxCylinderQuantity = this.view.MaxCylinderQuantity;
      this.pallet.CustomerNumber = this.view.CustomerNumber;
      this.pallet.Barcode = this.view.Barcode;
      this.pallet.OriginCode = this.view.OriginCode;

      // The material number from the view is passed together with the pallet, before the flag
      // reset and validation below.
      ProductUtil.Instance.FindProductMapping(this.view.MaterialNumber, this.pallet);

      ResetTempBCFlag(this.pallet);

      IValidator validator = ValidatorFactory.Instance.GetValidator(this.pallet);
      validator.Validate(Vallalor.Babel.Transaction.Transactions.MasterdataMaintenance);

      if (validator.HasErrors) {
        // The context passed to ErrorsHandled is the scanned deliverable when there is one, and
        // otherwise this action.
        if (!ErrorsHandled(this.session.ScannedDeliverable == null? (object) this : session.ScannedDeliverable, validator.Errors, Vallalor.Babel.Transaction.Transactions.MasterdataMaintenance, this.pallet)) {
          return false;
        }
      }
      return true;
    }

    protected void SearchCustomerClicked() {
      try {
        SearchCustomerOperation operation = new SearchCustomerOperation();
        // The typed customer number and "WE" are passed to the search workflow as they stand.
        ICommand command = new SearchCustomer(operation, this.view.CustomerNumber, "WE");
        WorkflowController controller = new WorkflowController(command);
        controller.Process();
      }
      catch (ActionAbortedException) {
        view.SetInputFocus();
        return;
      }
      // The search result is read back from session.FoundCustomerNumber.
      this.view.CustomerNumber = this.session.FoundCustomerNumber;
    }
    
    protected void WorkInfoClicked() {
      if (!this.pallet.ContainerId.Equals(string.Empty)) {
        this.Navigate("mdmShowProcessingInfoView");
      }
    }

  }

}
