/*
 * Runs the delivery screen where returned empty containers are scanned. Perform sets the item type
 * to AnyReturn, runs the base setup, labels the buttons, attaches the handlers once and loads the
 * data. When the base scan handling reports that no container matches the barcode, OkClicked sets
 * a flag and sends the user to a product picker, or to a master-data container-type view when
 * online and permitted. When the screen is shown again and InitData runs with a product selected,
 * it builds a container from that product and the session barcode, asks for confirmation and
 * delivers it through a workflow command. The flag is cleared at the end of InitData, so this
 * attempt runs only after the scan that set it.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Controls;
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
    public class DeliveryEmptyContainersAction : ADeliverHandlerAction
    {
        #region Variables
        private static readonly ILogger log = LogManager.GetLogger();
        private BabelResourceManager manager = BabelResourceManager.Instance;
        // Session
        private BabelSession session = BabelSession.Instance;
        /// <summary>
        /// Set from the view argument in Perform; the click handlers and InitData read it
        /// afterwards, so Perform must run first.
        /// </summary>
        private DeliveryEmptyContainersView view;
        /// <summary>
        /// Set by OkClicked when the base reports no container for the barcode, and cleared at the
        /// end of InitData; paths in InitData that return early leave it set.
        /// </summary>
        private bool unknownContainerScanned = false;
        #endregion

        #region Methods

        public override void Perform(BabelView view)
        {
            log.Info("DeliveryReturnsAction#Enter");
            this.view = view as DeliveryEmptyContainersView;

            // The same AnyReturn value is passed to the DeliverContainer command that InitData
            // builds for an unknown container.
            DeliveryItemType = DeliveryItemType.AnyReturn;

            base.Perform(this.view);
            Navigator.ActionText = manager.GetString("MODHEAD_RETURN_SCAN");
            this.view.SaveButtonText = manager.GetString("LABEL_BUTTON_COMPLETE");
            this.view.CancelButtonText = manager.GetString("END");
            this.view.ChangeProductButtonText = manager.GetString("CHANGE_CONTAINER_PRODUCT");

            // Handlers are attached only while the save event has no subscribers, so a reused view
            // instance does not get each handler added again and run twice per click.
            if (this.view.SaveButtonClicked == null)
            {
                this.view.SaveButtonClicked += SaveClicked;
                this.view.CancelButtonClicked += CancelClicked;
                this.view.SelectProductButtonClicked += SelectProductClicked;
                InitColumns(ProductListTransaction.DeliveryReturn);
            }

            this.view.Barcode = string.Empty;
            // Online, the product list takes the full size and the change-product button is
            // hidden; offline, the button is shown.
            this.view.ProductListFullSize = session.BabelIsOnline;
            this.view.ChangeProductVisible = !session.BabelIsOnline;

            SetColumnTitles();
            InitData();
        }

        protected override void OkClicked()
        {
            try
            {
                // The base does the scan handling; only the two exception types below are handled
                // here, and any other exception propagates.
                base.OkClicked();
            }
            catch (NoContainerFoundException)
            {
                unknownContainerScanned = true;
                // With no product chosen yet, the user is told and sent to choose one. With a
                // product already chosen, InitData runs at once while the flag is set, so the
                // container for the barcode is built and delivered there.
                if (session.SelectedProduct == null)
                {
                    BabelDialog.Show(string.Format(manager.GetString("OFFLINE_ERROR_NO_CONTAINER_FOR_BARCODE"), view.Barcode));
                    unknownContainerDialogShown = true;

                    // The master-data route needs all three conditions: the parameter, the online
                    // state and a credential for MasterdataMaintenance. Otherwise the product
                    // class picker is opened.
                    if (session.User.ParameterActive("ONLINEDELI_USE_MDM") && session.BabelIsOnline
                        && session.User.Credentials.IsValidTransaction(Transaction.Transactions.MasterdataMaintenance))
                    {
                        Navigator.SetMark(); // navigate back with escape
                        // The barcode is kept in the session because the next view replaces this
                        // screen; InitData later reads it from the session to build the container.
                        session.Barcode = view.Barcode;

                        Navigate("mdmSelectContainerTypeView");
                    }
                    else
                    {
                        Navigate("deliverySelectProductClassView");
                    }
                }
                else
                {
                    InitData();
                    view.Barcode = string.Empty;
                }
            }
            catch (LegacyMappingException)
            {
                // Reloads the list and clears the input without setting the flag, so InitData
                // takes no container-building path.
                InitData();
                view.Barcode = string.Empty;
            }
        }

        protected override void InitData()
        {
            // Changing the product is possible only while a product is selected in the session.
            if (session.SelectedProduct != null)
            {
                view.ChangeProductEnabled = true;
            }
            else
            {
                view.ChangeProductEnabled = false;
            }

            //After the empty product picker is needed to show again the dialog of no container found.
            if (unknownContainerScanned)
            {
                Product selectedProduct = session.SelectedProduct;

                if (selectedProduct != null)
                {
                    ProductMapper pd = session.ProductMapper;
                    // Derives the full and empty pair. A full or pallet selection is the full
                    // product; otherwise the full counterpart is looked up through the mapper.
                    // Example: selecting empty product E gives full =
                    // GetProduct(GetFull(E.ProductNumber)) and empty = E; selecting a full product
                    // F gives full = F and empty = GetProduct(GetEmpty(F.ProductNumber)).
                    Product fullProduct = (selectedProduct.IsFull || selectedProduct.IsPallet) ? selectedProduct : session.GetProduct(pd.GetFull(selectedProduct.ProductNumber));
                    Product emptyProduct = selectedProduct.IsFull ? session.GetProduct(pd.GetEmpty(selectedProduct.ProductNumber)) : selectedProduct;

                    // Uses session.Barcode, which SelectProductClicked clears, so a product chosen
                    // through that button builds a container with an empty barcode.
                    IContainer container = ContainerCreator.GetContainer(fullProduct, emptyProduct, session.Barcode, session.SelectedDelivery, false);

                    DialogResult result = ShowNoContainerFoundDialog(container);
                    // On No, the product is cleared and the picker is opened again. Returning here
                    // skips the reset of the flag, so the next InitData with a newly chosen
                    // product repeats the attempt.
                    if (result == DialogResult.No)
                    {
                        session.SelectedProduct = null;
                        unknownContainerDialogShown = true;
                        Navigate("deliverySelectProductClassView");
                        return;
                    }

                    try
                    {
                        DeliverContainerOperation operation = new DeliverContainerOperation();
                        ICommand command = new DeliverContainer(operation, session.SelectedDelivery, container, DeliveryItemType.AnyReturn, this);
                        WorkflowController wfc = new WorkflowController(command);
                        // Any exception thrown by the workflow is handled by the catch clauses
                        // below.
                        wfc.Process(false);
                    }
                    catch (WrongContainerStateException)
                    {
                    }
                    catch (PalletisedContainerScannedException e)
                    {
                        PalletDialogResult theResult = e.Result;
                        // Only GoPalletise leaves the screen. The palletisation is built from the
                        // scanned container, or from its pallet when a cylinder was scanned, and
                        // the early return keeps the flag set. Other results fall through to the
                        // reload.
                        if (theResult == PalletDialogResult.GoPalletise)
                        {
                            Navigator.SetMark(); // -> navigate back with escape
                            session.Palletisation = new Palletisation(session.ScannedContainer is Pallet ? session.ScannedContainer as Pallet
                                : ((session.ScannedContainer as Cylinder).Pallet));
                            Navigate("palletScanCylindersView");
                            return;
                        }
                    }
                    catch (GotoMdmException)
                    {
                        // Returns without clearing the flag or running the base reload.
                        return;
                    }
                    catch (System.Exception f)
                    {
                        // Any other failure is logged, and the flag is still cleared below.
                        log.Error("DeliveryClaimedContainersAction - SelectProduct", f);
                    }
                }
            }

            // Cleared on every path that gets this far, so later calls to InitData only refresh
            // the data.
            unknownContainerScanned = false;
            base.InitData();
        }

        protected void SelectProductClicked()
        {
            // Clears the barcode so that a container built later in InitData does not use a
            // barcode from an earlier unknown scan.
            session.Barcode = string.Empty;
            Navigate("deliverySelectProductClassView");
        }

        #endregion
    }
}
