/*
 * Lets the user choose the kind of sorting goods movement before scanning containers: out of
 * blocked stock, change of storage location, return of claims from another plant, or change of
 * empty product. Perform fills the labels and combo boxes. State and stock-type items are rebuilt
 * only when the list is empty or the UI culture changed, and storage locations only when the
 * session plant differs from a cached clone. Each button callback checks its inputs and stores a
 * new movement as the session's ScannedDeliverable, then opens sortScanContainersView. If a
 * movement of the same kind with the same values is already loaded, it asks first. Typing a
 * product number maps a full product to its empty counterpart.
 */
using System;
using System.Text;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Util;
using Vallalor.Babel.Exceptions;
using System.Globalization;
using Vallalor.Babel.Session;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;

namespace Vallalor.Babel.Action {
    public class SortSelectDirectionAction : AbstractAction {

        #region Fields

        private BabelResourceManager manager = BabelResourceManager.Instance;

        private BabelSession session = BabelSession.Instance;

        private SortSelectDirectionView view;

        /// <summary>
        /// Clone of the plant whose storage locations are in the combo box; null until the first
        /// Perform, and compared by Equals with the session plant to decide a refill.
        /// </summary>
        private Plant plant;

        /// <summary>
        /// Culture the combo-box items were last built with; null until the first fill.
        /// </summary>
        private CultureInfo cultureInfo;

        #endregion

        #region Abstract implementation

        public override void Navigate(string nextView) {
            view.Hide();
            Navigator.Call(nextView);
        }

        #endregion
        
        #region Abstract Overrides
        
        public override void Perform(BabelView view) {
            // Locks are released only when the transaction is Sorting; any other transaction
            // arriving here keeps its locks.
            if (session.Transaction.Transaction == Transaction.Transactions.Sorting) {
                session.UnlockAll();
            }

            this.view = view as SortSelectDirectionView;
      
            Navigator.ActionText = manager.GetString("SORTING");
            this.view.StorageLocationLabelText = manager.GetString("STORAGELOC");
            this.view.ContainerStateLabelText = manager.GetString("CONTAINER_STATE");
            this.view.ToLabelText = "->";
            this.view.BlockedStockTabText = manager.GetString("OUT_OF_BLOCKED_STOCK");
            this.view.ChangeStorageLocTabText = manager.GetString("MOVE_TO_STORAGE_LOCATION");
            this.view.ReturnFromPlantText = manager.GetString("SORT_RETURN_CLAIMS_FROM");
            this.view.ChangeEmptyProductTabText = manager.GetString("SORT_CHANGE_EMPTY_PRODUCT");
            this.view.StockTypeLabelText = manager.GetString("STOCK_TYPE");
            this.view.PlantLabelText = manager.GetString("PLANT");
            
            if (this.view.ProductNumberBoxText.Equals(string.Empty)) {
                this.view.ProductDescriptionLabelText = manager.GetString("PRODUCT_DESC");
            }
            else {
                // On a return visit the existing product number is looked up again, which also
                // resets SelectedProduct; the returned description is not used here.
                ProductNumberChanged(this.view.ProductNumberBoxText);
            }
            this.view.OKButtonText = manager.GetString("OK");
                                   
            // The view instance is reused, so handlers are added only while
            // OutOfBlockedStockButtonClicked is still null; otherwise each visit would fire the
            // callbacks once more.
            if (this.view.OutOfBlockedStockButtonClicked == null) {
                this.view.OutOfBlockedStockButtonClicked += new SortSelectDirectionView.OutOfBlockedStockButtonClickedEventHandler(OutOfBlockedClicked);
                this.view.ChangeStorageLocationButtonClicked += new SortSelectDirectionView.ChangeStorageLocationButtonEventHandler(ChangeStorageLocationClicked);
                this.view.ChangeEmptyProductButtonClicked += new SortSelectDirectionView.ChangeEmptyProductButtonEventHandler(ChangeEmptyProductClicked);
                this.view.ReturnClaimFromPlantButtonClicked += new SortSelectDirectionView.ReturnClaimFromPlantEventHandler(ReturmClaimFromPlantClicked);
                this.view.ProductNumberChanged += new SortSelectDirectionView.ProductNumberChangedEvent(ProductNumberChanged);
            }

            //if combobox empty or language has changed
            if (this.view.ContainerStates.Count == 0 || (cultureInfo != null && !cultureInfo.Equals(Navigator.CultureInfo))) {
                cultureInfo = Navigator.CultureInfo;
                this.view.ResetComboboxes();
                this.view.AddContainerState(new ComboBoxItem("02", manager.GetString("FULL")));
                this.view.AddContainerState(new ComboBoxItem("01", manager.GetString("EMPTY")));
                this.view.AddStockType(new ComboBoxItem("3", manager.GetString("STOCKTYPE_BLOCKED")));
                this.view.AddStockType(new ComboBoxItem("4", manager.GetString("STOCKTYPE_CLAIMED")));
            }

            // Storage locations are rebuilt only when the session plant changed, and the clone
            // becomes the new point of comparison.
            if (plant == null || !plant.Equals(session.Plant)) {
                plant = (Plant)session.Plant.Clone();

                this.view.ResetStorageLocations();

                foreach (StorageLocation sl in session.Plant.StorageLocations) {
                    this.view.AddStorageLocation(new ComboBoxItem(sl.Number, sl.Description));
                }
            }
            // Defaults are set on every visit, so earlier selections in these boxes are replaced
            // each time the screen opens.
            this.view.SetDefaultStorageLocation(StorageLocation.DefaultStorageLocation);
            this.view.SetDefaultContainerState("02");
            this.view.SetDefaultStockType("4");
            
            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(this.CancelClicked);
            Navigator.EnterHandler = new Navigator.EnterActionHandler(this.view.PressEnter);

            this.view.SetInputFocus();
            this.view.Show();
        }

        #endregion

        #region field changed callback

        /// <summary>
        /// Sets SelectedProduct to the product looked up, or to null if the number is unknown, and
        /// then returns an empty description. A product that is not empty is swapped for the empty
        /// product the mapper gives for its number. If that exists, the box shows its number and
        /// the description returned is its own. For example, a full product A mapped to empty
        /// product B shows B and B's description, while SelectedProduct stays A. The description is
        /// taken in the UI culture's two-letter language.
        /// </summary>
        protected string ProductNumberChanged(string matNr) {
            Product p = session.GetProduct(matNr);

            session.SelectedProduct = p;
            if (p != null) {
                //nur mal grad leere produkte ändern können
                //somit zu ersatz leeres produkt holen und in textfeld setzten
                if (!p.IsEmpty) {
                    Product epP = session.GetProduct(session.ProductMapper.GetEmpty(p.ProductNumber));

                    if (epP != null) {
                        p = epP;
                        view.ProductNumberBoxText = p.ProductNumber;
                    }
                }
                return p.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName).Description;
            }
            return string.Empty;
        }

        #endregion

        #region button callback

        /// <summary>
        /// Requires a number, and a product that exists and is not full.
        /// </summary>
        protected void ChangeEmptyProductClicked(string matNr) {
            Product product = null;

            if (matNr.Length == 0) {
                BabelDialog.Show(string.Format(manager.GetString("ERROR_MISSING_MANDATORY_DATA"), manager.GetString("NEW_PRODUCT")));
                return;
            }

            product = session.GetProduct(matNr);
            if (product == null || product.IsFull) {
                BabelDialog.Show(manager.GetString("ERROR_INVALID_NEW_MATERIAL"));
                return;
            }

            //if old LM is the same and this tab was scanned already
            if (session.ScannedDeliverable != null && session.ScannedDeliverable is ProductRededicationMovement &&
                (session.ScannedDeliverable as ProductRededicationMovement).MatNr.Equals(matNr)) {
                
                // Yes keeps the movement already loaded and goes to scanning; No falls through,
                // and a new movement replaces the session's ScannedDeliverable.
                DialogResult rdResult = BabelDialog.Show(manager.GetString("ERROR_GOODSMOVEMENT_ALREADY_LOADED"), manager.GetString(""), MessageBoxButtons.YesNo);
                if (rdResult.Equals(DialogResult.Yes)) {
                    Navigate("sortScanContainersView");
                    return;
                }
            }
            session.ScannedDeliverable = new ProductRededicationMovement(product);
            Navigate("sortScanContainersView");
        }

        /// <summary>
        /// Storage location and state are required, while the stock type is not checked. The
        /// existing movement counts as the same only when all three values match.
        /// </summary>
        protected void OutOfBlockedClicked(string storageLocation, string status, string stockType) {
            if (storageLocation.Length == 0) {
                BabelDialog.Show(string.Format(manager.GetString("ERROR_MISSING_MANDATORY_DATA"), manager.GetString("STORAGELOC")));
                return;
            }

            if (status.Length == 0) {
                BabelDialog.Show(string.Format(manager.GetString("ERROR_MISSING_MANDATORY_DATA"), manager.GetString("CONTAINER_STATE")));
                return;
            }

            //if old SL/Status the same and this tab was scanned already
            if (session.ScannedDeliverable != null && session.ScannedDeliverable is OutOfBlockedStockMovement &&
                (session.ScannedDeliverable as OutOfBlockedStockMovement).StorageLocation.Equals(storageLocation) &&
                (session.ScannedDeliverable as OutOfBlockedStockMovement).Status.Equals(status) &&
                (session.ScannedDeliverable as OutOfBlockedStockMovement).StockType.Equals(stockType)) {

                DialogResult rdResult = BabelDialog.Show(manager.GetString("ERROR_GOODSMOVEMENT_ALREADY_LOADED"), manager.GetString(""), MessageBoxButtons.YesNo);
                if (rdResult.Equals(DialogResult.Yes)) {
                    Navigate("sortScanContainersView");
                    return;
                }
            }
            session.ScannedDeliverable = new OutOfBlockedStockMovement(storageLocation, status, stockType);
            Navigate("sortScanContainersView");
        }

        protected void ReturmClaimFromPlantClicked(string plantFrom) {
            Plant fromPlant = null;

            if (plantFrom.Length == 0) {
                BabelDialog.Show(string.Format(manager.GetString("ERROR_MISSING_MANDATORY_DATA"), manager.GetString("PLANT")));
                return;
            }
            fromPlant = session.GetPlant(plantFrom);
            // An unknown plant returns without any dialog from this method.
            if (fromPlant == null) {
                return;
            }
            // The source plant must differ from the session plant and belong to the user's company
            // code. Otherwise the message reports it as not found within that company code.
            if (fromPlant.Werks.Equals(session.Plant.Werks)) {
                BabelDialog.Show(manager.GetString("ERROR_START_END_PLANT_SAME"));
                return;
            }
            if (!fromPlant.CompanyCode.Equals(session.User.CompanyCode)) {
                BabelDialog.Show(string.Format(manager.GetString("ERROR_OBJECT_NOT_FOUND"), manager.GetString("PLANT"), plantFrom, session.User.CompanyCode));
                return;
            }

            //if old Plant is the same and this tab was scanned already
            if (session.ScannedDeliverable != null && session.ScannedDeliverable is ClaimsP2PMovement &&
                (session.ScannedDeliverable as ClaimsP2PMovement).Plant.Equals(plantFrom)) {

                DialogResult rdResult = BabelDialog.Show(manager.GetString("ERROR_GOODSMOVEMENT_ALREADY_LOADED"), manager.GetString(""), MessageBoxButtons.YesNo);
                if (rdResult.Equals(DialogResult.Yes)) {
                    Navigate("sortScanContainersView");
                    return;
                }
            }
            session.ScannedDeliverable = new ClaimsP2PMovement(plantFrom);
            Navigate("sortScanContainersView");
        }

        protected void ChangeStorageLocationClicked(string storageLocationFrom, string storageLocationTo) {
            // Both storage locations are required before any movement is built; the duplicate
            // check below matches both the from and the to value.
            if (storageLocationFrom.Length == 0) {
                BabelDialog.Show(string.Format(manager.GetString("ERROR_MISSING_MANDATORY_DATA"), manager.GetString("FROM")));
                return;
            }

            if (storageLocationTo.Length == 0) {
                BabelDialog.Show(string.Format(manager.GetString("ERROR_MISSING_MANDATORY_DATA"), manager.GetString("TO")));
                return;
            }

            //if old SL/To are the same and this tab is scanned already
            if (session.ScannedDeliverable != null && session.ScannedDeliverable is ChangeStoreLocMovement &&
                (session.ScannedDeliverable as ChangeStoreLocMovement).From.Equals(storageLocationFrom) &&
                (session.ScannedDeliverable as ChangeStoreLocMovement).To.Equals(storageLocationTo)) {

                DialogResult rdResult = BabelDialog.Show(manager.GetString("ERROR_GOODSMOVEMENT_ALREADY_LOADED"), manager.GetString(""), MessageBoxButtons.YesNo);
                if (rdResult.Equals(DialogResult.Yes)) {
                    Navigate("sortScanContainersView");
                    return;
                }
            }
            session.ScannedDeliverable = new ChangeStoreLocMovement(storageLocationFrom, storageLocationTo);
            Navigate("sortScanContainersView");
        }

        #endregion

    }
}
