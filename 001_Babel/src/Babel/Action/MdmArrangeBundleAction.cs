/*
 * Runs a screen where cylinders are scanned one at a time against a bundle held in the session.
 * Perform sets the labels, wires the view buttons and the Navigator Enter and Escape keys to this
 * action, then InitData loads session.BundleArrangement and shows its product descriptions and
 * cylinder count. Every typed or scanned barcode goes through OkClicked, which resolves it as a
 * cylinder through a ContainerScanned workflow and reads the result back from
 * session.ScannedCylinder. The cylinder is validated for master data maintenance and passed with
 * the bundle to an MdmArrangeBundleOk workflow, after which InitData refreshes the display.
 */
namespace Vallalor.Babel.Action {
    using System;
    using Vallalor.Babel.BO;
    using Vallalor.Babel.Exceptions;
    using Vallalor.Babel.Controls;
    using Vallalor.Babel.Dialog;
    using Vallalor.Babel.Navigation;
    using Vallalor.Babel.Resources;
    using Vallalor.Babel.Session;
    using Vallalor.Babel.Transaction;
    using Vallalor.Babel.View;
    using Vallalor.Babel.Workflow;
    using Vallalor.Babel.Workflow.Command;
    using Vallalor.Babel.Workflow.Operation;
    using Vallalor.Babel.Workflow.Operation.Exceptions;
    using Vallalor.Babel.Validating;
    using Vallalor.Babel.Validating.Validators;
    using Vallalor.Utils.Logger;

    /// <summary>
    /// Method Handling for bundle arrangement.
    /// </summary>
    public class MdmArrangeBundleAction : AContainerAction {

      private BabelResourceManager manager = BabelResourceManager.Instance;
      private BabelSession session = BabelSession.Instance;

      /// <summary>
      /// Assigned by Perform; every other method dereferences it, so Perform must run before any
      /// handler fires.
      /// </summary>
      private MdmArrangeBundleView view;
      /// <summary>
      /// Reloaded from the session on each InitData call; it is the context for ErrorsHandled and
      /// the target passed to MdmArrangeBundleOk.
      /// </summary>
      private Bundle bundle;
      private static readonly ILogger log = LogManager.GetLogger();

      public override void Navigate(string nextView) {
        this.view.Hide();
        Navigator.Call(nextView);
      }

      public override void Perform(BabelView view) {
        this.view = view as MdmArrangeBundleView;
        Navigator.ActionText = this.manager.GetString("PALLETIZING_SCAN_CYLINDER_MODULE");
        this.view.BarcodeLabelText = this.manager.GetString("BARCODE");
        this.view.OverviewLabelText = this.manager.GetString("DISPLAY_BUNDLE_MODULE");
        this.view.ProductBundleLabelText = this.manager.GetString("PRODUCT_BUNDLE");
        this.view.ProductBottlesLabelText = this.manager.GetString("PRODUCT_CYLINDER");
        this.view.MaxQtyBottlesLabelText = this.manager.GetString("MAXCYLQTY");
        this.view.QtyBottlesLabelText = this.manager.GetString("CYLQTY");
        this.view.FinishButtonText = this.manager.GetString("FINISH");
        this.view.OkButtonText = this.manager.GetString("OK");
        this.view.BundleDescription = string.Empty;
        this.view.BottleDescription = string.Empty;
        this.view.QtyBottles = "0";

        // An event with no subscribers is null, so this guard attaches the button handlers only on
        // the first Perform for a given view and avoids duplicate handlers when the screen is
        // shown again.
        if (this.view.OkButtonClicked == null) {
          this.view.OkButtonClicked += new MdmArrangeBundleView.OkButtonClickedEventHandler(this.EnterClicked);
          this.view.FinishedButtonClicked += new MdmArrangeBundleView.FinishedButtonClickedEventHandler(this.CancelClicked);
        }
        this.view.Barcode = string.Empty;
        this.view.SetInputFocus();
        // The Navigator key handlers are replaced on every Perform, so Enter and Escape reach this
        // action while its screen is active.
        Navigator.EnterHandler = new Navigator.EnterActionHandler(this.EnterClicked);
        Navigator.EscapeHandler = new Navigator.EscapeActionHandler(this.CancelClicked);
        
        this.InitData();
        this.view.Show();
      }

      private void InitData() {
        this.SetScanner();
        this.bundle = null;
        this.view.BundleDescription = view.BottleDescription = string.Empty;
        this.view.MaxQtyBottlesVisible = false;

        this.bundle = this.session.BundleArrangement;
        if (this.bundle != null) {
          // The heading is the translated text with the bundle's container number appended
          // directly, with no separator.
          this.view.OverviewLabelText = this.manager.GetString("DISPLAY_BUNDLE_MODULE") + this.bundle.ContainerNumb;

          ProductDescription productDescription;
          productDescription = null;
          if (this.bundle.EmptyProduct != null) {
            productDescription = this.bundle.EmptyProduct.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName);
          }
          if (productDescription != null) {
            this.view.BundleDescription = productDescription.Description;
          }

          // The cylinder description comes from the first cylinder only; an empty bundle leaves it
          // blank. The count is shown as text, so three cylinders display "3".
          if (this.bundle.Cylinder.Count > 0) {
            Cylinder cylinder = (Cylinder) this.bundle.Cylinder[0];
            if (cylinder.EmptyProduct != null) {
              productDescription = cylinder.EmptyProduct.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName);
              if (productDescription != null) {
                this.view.BottleDescription = productDescription.Description;
              }
            }
          }
          this.view.QtyBottles = this.bundle.Cylinder.Count.ToString();
        }
      }

      /// <summary>
      /// Enter uses whatever was typed into the barcode field, while BarcodeScanned passes the
      /// scanner value straight to OkClicked.
      /// </summary>
      protected void EnterClicked() {
        this.OkClicked(this.view.Barcode);
        this.view.Barcode = string.Empty;
      }

      protected override void BarcodeScanned(string barcode) {
        this.OkClicked(barcode);
      }

      protected void OkClicked(string barcode) {
        this.view.Barcode = string.Empty;
        this.view.SetInputFocus();

        try {
          ContainerScannedOperation containerScannedOperation = new ContainerScannedOperation();
          // ContainerType.Cylinder sets the expected type; a mismatch surfaces as
          // WrongContainerTypeException, whose message shows the scanned type next to the cylinder
          // label.
          ContainerScanned containerScannedCommand = new ContainerScanned(containerScannedOperation, barcode, ContainerType.Cylinder, "X", true);
          WorkflowController controller = new WorkflowController(containerScannedCommand);

          controller.Process(false);                    
        }
        catch (EmptyBarcodeException) {
            // Every failure branch re-arms the scanner and returns early, so validation and
            // InitData are skipped and the display keeps its previous values.
            this.SetScanner();
            return;
        }
        catch (NoContainerFoundException) {
            BabelDialog.Show(string.Format(this.manager.GetString("OFFLINE_ERROR_NO_CONTAINER_FOR_BARCODE"), barcode));
            this.SetScanner();
            return;
        }
        catch (WrongContainerTypeException e) {
            BabelDialog.Show(string.Format(this.manager.GetString("WRONG_CONTAINERTYPE_SCANNED"), e.TypeOfContainer, this.manager.GetString("CYLINDER")));
            this.SetScanner();
            return;
        }
        catch (ContainerLockedException) {
            this.SetScanner();
            return;
        }
        catch (LegacyMappingException) {
            this.SetScanner();
            return;
        }
        catch (WasConnectionErrorException) {
            this.SetScanner();
            return;
        }
        catch (Exception ex) {
            BabelDialog.Show(string.Format("unexpected excepion occurs: {0}", ex.Message));
            this.SetScanner();
            return;
        }

        // The scan workflow leaves its result in the session rather than returning it.
        Cylinder cyl = this.session.ScannedCylinder;
        if (cyl != null) {
          IValidator validator = ValidatorFactory.Instance.GetValidator(cyl);
          validator.Validate(Vallalor.Babel.Transaction.Transactions.MasterdataMaintenance);

          try {
            // ErrorsHandled is consulted only when validation found errors, and the arrangement
            // step runs only if it returns true.
            if (!validator.HasErrors || this.ErrorsHandled(this.bundle, validator.Errors, Transactions.MasterdataMaintenance, cyl)) {

              try {
                MdmArrangeBundleOkOperation operation = new MdmArrangeBundleOkOperation();
                MdmArrangeBundleOk command = new MdmArrangeBundleOk(operation, cyl, this.bundle);
                WorkflowController controller = new WorkflowController(command);

                controller.Process(false);
              }
              catch (Exception e) {
                // A failed arrangement is only logged; InitData below still runs.
                log.Error("MdmArrangeBundleAction - OkClicked", e);
              }
            }
          }
          catch (GotoMdmException) {
            //if navigaion to mdm, do nothing and return;
            return;
          }
        }
        // Reached after a successful or rejected arrangement and when no cylinder was found; only
        // GotoMdmException skips the refresh.
        InitData();
      }

      public override void CancelClicked() {
        // Both the session and the view barcode are cleared before stepping back in the navigation
        // history.
        this.session.Barcode = string.Empty;
        this.view.Barcode = string.Empty;
        Navigator.HistoryStepBack();
      }

      protected void SetScanner() {
        this.SetScanner(true);
      }

    }
}
