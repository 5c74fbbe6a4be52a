/*
 * Lets the user identify the product of an unknown container. The user picks a container class
 * (cylinder, bundle, pallet, ice bin or generic), gives a product number by typing, scanning or
 * searching, and sets a customer-owned flag; the result is stored in session.SelectedProduct and
 * session.BatchNumber before stepping back. Each class button and the customer flag route through
 * ProductChanged. It resets the view and looks the product up. Where the fullness that the
 * transaction needs differs from the product's (full is needed only in delivery claims), it
 * converts between the full and empty variants via the session's ProductMapper. It enables OK only
 * when class, ownership and tracking match. containerType and validProductSelected are the state
 * shared with OkClicked, which falls back to Product.getUnknownProduct when no product was
 * validated.
 */
using System;
using Vallalor.Babel.Transaction;

using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;

namespace Vallalor.Babel.Action
{
    public class DeliverySelectProductClassAction : AContainerAction
    {
        #region IAction Members

        private DeliverySelectProductClassView view;

        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession         session = BabelSession.Instance;

        /// <summary>
        /// Set to true only by ProductChanged once the looked-up product passes every check;
        /// OkClicked uses it to choose between that product and a generic unknown product.
        /// </summary>
        private bool validProductSelected = false;
        #region IAction Members

        public override void Navigate(String nextView)
        {
            SetScanner(false);
            view.Hide();
            Navigator.Call(nextView);
        }

        public override void Perform(BabelView view)
        {
            this.view = view as DeliverySelectProductClassView;
            // Initialisierung
            Navigator.ActionText = manager.GetString("");
            // Handlers are attached only while BottleButtonActivated is still null, so running
            // Perform again on the same view instance does not subscribe them twice.
            if (this.view.BottleButtonActivated == null)
            {
                this.view.BottleButtonActivated         += new DeliverySelectProductClassView.BottleButtonActivatedEvent(BottleButtonActivated);
                this.view.BundleButtonActivated         += new DeliverySelectProductClassView.BundleButtonActivatedEvent(BundleButtonActivated);
                this.view.PalletButtonActivated         += new DeliverySelectProductClassView.PalletButtonActivatedEvent(PalletButtonActivated);
                this.view.IceBoxButtonActivated         += new DeliverySelectProductClassView.IceBoxButtonActivatedEvent(IceBoxButtonActivated);
                this.view.GenericButtonActivated        += new DeliverySelectProductClassView.GenericButtonActivatedEvent(GenericButtonActivated);
                this.view.OkButtonClicked               += new DeliverySelectProductClassView.OkButtonClickedEvent(OkClicked);
                this.view.CancelButtonClicked           += new DeliverySelectProductClassView.CancelButtonClickedEvent(CancelClicked);
                this.view.PropertyOfCustomerButtonClicked +=new DeliverySelectProductClassView.PropertyOfCustomerButtonClickedEvent(PropertyOfCustomerClicked);
                this.view.ProductNumberChanged          += new DeliverySelectProductClassView.ProductNumberChangedEvent(ProductChanged);
                this.view.SearchButtonClicked           += new DeliverySelectProductClassView.SearchButtonClickedEvent(SearchButtonClicked);
            }
            // The Enter and Escape keys map to OK and Cancel.
            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(CancelClicked);
            Navigator.EnterHandler  = new Navigator.EnterActionHandler(OkClicked);

            this.view.Description                   = string.Empty;
            this.view.Barcode                       = session.Barcode;

            this.view.OkButtonText                  = manager.GetString("OK");
            this.view.CancelButtonText              = manager.GetString("END");
            this.view.BottleLabelText               = manager.GetString("CYLINDER");
            this.view.BundleLabelText               = manager.GetString("BUNDLE");
            this.view.IceBoxLabelText               = manager.GetString("ICEBIN");
            this.view.PalletLabelText               = manager.GetString("PALLET");
            this.view.BatchNumberLabelText          = manager.GetString("MANUFBATCH");
            this.view.GenericContainerLabelText     = manager.GetString("GENERIC_CONTAINER");
            this.view.CustomerPropertyLabelText     = manager.GetString("LABEL_CUSTOMER_PRODUCT");
            this.view.BarcodeLabelText              = manager.GetString("BARCODE");
            this.view.SearchButtonText              = manager.GetString("SEARCH");
            this.view.ProductNoLabelText            = manager.GetString("PRODUCTNR");

            this.view.BatchVisible                  = false;
            this.view.ProductNumberVisible          = true;
            // The pallet and generic choices are hidden in delivery claims, where NeedsFull is
            // true.
            this.view.PalletGenericVisible          = !NeedsFull;

            this.view.ClickBottleButton();

            SetScanner(this.view.ProductNumberVisible);

            this.view.CustomerPropertyIsChecked     = false;
            this.view.Show();
            // Runs after Show; it either prefills an always-batched session product with an empty,
            // visible batch field or clears the product number.
            InitData();
        }

        #endregion

        #endregion

        /// <summary>
        /// Class code of the chosen container button, "01" to "05" as set by the handlers below. It
        /// is compared with Product.ContainerType and passed to the search and to
        /// getUnknownProduct; the default "01" matches the cylinder button.
        /// </summary>
        private String containerType = "01";

        #region init functions
        protected void InitData()
        {
            if(session.SelectedProduct != null && session.SelectedProduct.IsAlwaysBatched)
            {
                view.ProductNumber = session.SelectedProduct.ProductNumber;
                view.BatchNumber = string.Empty;
                view.BatchVisible = true;
            }
            else
            {
                view.ProductNumber = string.Empty;
            }
        }
        #endregion

        #region delegates

        /// <summary>
        /// BottleButtonActivated
        /// </summary>
        protected void BottleButtonActivated()
        {
            containerType = "01";
            ProductChanged();
        }

        /// <summary>
        /// BundleButtonActivated
        /// </summary>
        protected void BundleButtonActivated()
        {
            containerType = "02";
            ProductChanged();
        }

        /// <summary>
        /// PalletButtonActivated
        /// </summary>
        protected void PalletButtonActivated()
        {
            containerType = "03";    
            ProductChanged();
        }

        /// <summary>
        /// IceBoxButtonActivated
        /// </summary>
        protected void IceBoxButtonActivated()
        {
            containerType = "04";
            ProductChanged();
        }

        protected void GenericButtonActivated()
        {
            containerType = "05";
            ProductChanged();
        }

        protected void PropertyOfCustomerClicked()
        {
            ProductChanged();
        }

        /// <summary>
        /// Ok  clicked -> nach choosenAction
        /// </summary>
        protected void OkClicked()
        {
            if (view.OkEnabled)
            {
                // The batch is required whenever its field is visible; a value of only spaces
                // counts as empty.
                if (view.BatchVisible && view.BatchNumber.Trim().Equals(string.Empty))
                {
                    BabelDialog.Show(manager.GetString("ENTER_BATCH"));
                    return;
                }

                if(!validProductSelected)
                {
                    // Without a validated product, a placeholder product for the chosen class and
                    // ownership is used; a null result ends OK without leaving the view.
                    session.SelectedProduct = Product.getUnknownProduct(containerType, view.CustomerPropertyIsChecked);
                    if(session.SelectedProduct == null)
                    {
                        return;
                    }
                }
                // Stored even when the batch field is hidden; ProductChanged empties the field, so
                // the stored value is then empty unless InitData reopened it.
                session.BatchNumber = view.BatchNumber;

                Navigator.HistoryStepBack();
            }
        }

        protected override void BarcodeScanned(string barcode)
        {
            // A scanned barcode becomes the product number, and the scanner is turned back on for
            // the next scan.
            view.ProductNumber = barcode;
            SetScanner(true);
        }

        /**
         * Überladene HardwareTasten Methode.
         */
        public override void CancelClicked()
        {
            // Clears the selection so that after a cancel the session holds no product.
            session.SelectedProduct = null;
            base.CancelClicked();
        }

        protected String SearchButtonClicked()
        {
            // The search is limited to the current class and customer flag; the third argument is
            // true only in a delivery claim with a class other than "04".
            return ProductSearchDialog.Find(containerType, view.CustomerPropertyIsChecked, NeedsFull && !containerType.Equals("04"), true, false);
        }

        protected void ProductChanged()
        {
            // Each change starts from a disabled OK, a hidden and empty batch, and no valid
            // product, so a failed lookup leaves OK disabled except in the parameter case below.
            view.Description = string.Empty;
            view.BatchNumber = string.Empty;
            view.OkEnabled     = false;
            view.BatchVisible = false;
            validProductSelected = false;

            // With the SEPARATE_UNKNOWN_CONTAINER user parameter and outside delivery claims, the
            // product number field is hidden and OK is enabled at once, so OK can proceed to
            // getUnknownProduct without a validated product.
            if (session.User.ParameterActive("SEPARATE_UNKNOWN_CONTAINER") && !NeedsFull)
            {
                view.ProductNumberVisible = false;
                view.OkEnabled = true;
            }

            Product product = session.GetProduct(view.ProductNumber);
            // The raw lookup result, possibly null, is stored right away and is replaced below
            // only when a conversion applies.
            session.SelectedProduct = product;

            if (product != null)
            {
                ProductMapper mapper = session.ProductMapper;
                Product convertProduct = null;
                // Pallets and ice bins have no full or empty counterpart here and convert to
                // themselves.
                if(product.IsPallet || product.IsIceBin)
                {
                    convertProduct = product;
                }
                else
                {
                    // A full product looks up its empty counterpart and an empty one its full
                    // counterpart, so entering either member of a mapped pair yields the other as
                    // convertProduct.
                    string newMatNr = product.IsFull ? mapper.GetEmpty(product.ProductNumber) : mapper.GetFull(product.ProductNumber);
                    convertProduct = session.GetProduct(newMatNr);
                }

                // Continues when a counterpart exists. It also continues in a delivery claim for a
                // configurable full product that is not an ice bin, which is then used as entered
                // even without a mapping.
                if (convertProduct != null || NeedsFull && product.IsConfigurable && product.IsFull && !product.IsIceBin)
                {
                    // Swaps only when the product's fullness differs from what the transaction
                    // needs. Ice bins always enter this branch but convert to themselves. In the
                    // configurable case above, IsFull equals NeedsFull, so a null convertProduct
                    // is never swapped in.
                    if (NeedsFull != product.IsFull || product.IsIceBin)
                    {
                        product = convertProduct;
                        session.SelectedProduct = product;
                        view.ProductNumber  = product.ProductNumber;
                    }

                    // Valid only when the ownership matches the checkbox, the product's container
                    // class matches the selected button, and the product is tracked.
                    if (product.IsCustomerOwned == view.CustomerPropertyIsChecked 
                        && containerType.Equals(product.ContainerType) && product.IsTracked)
                    {
                        view.Description = product.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName).Description;
                        view.OkEnabled     = true;
                        validProductSelected = true;
                        
                        // The batch field opens for always-batched products only in delivery
                        // claims.
                        if (NeedsFull && product.IsAlwaysBatched)
                        {
                            view.BatchVisible = true;
                        }
                    }
                }
            }

            view.SetInputFocus();
        }

        private bool NeedsFull
        {
            get
            {
                // True only for online and offline delivery claims.
                return session.Transaction.Transaction == Transactions.OnlineDeliveryClaim || session.Transaction.Transaction == Transactions.OfflineDeliveryClaim;
            }
        }
        #endregion
    }
}
