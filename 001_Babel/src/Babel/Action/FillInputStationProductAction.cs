/*
 * Drives the filling start screen, where the user picks a filling station, a product or product
 * group, a booking date and a storage location for the fill batch in session.FillBatch. Perform
 * unlocks the session and wires the view, and InitData restores the batch's choices.
 * ProductNumberChanged resolves each typed or scanned number into the batch and decides whether OK
 * is enabled. OkClicked validates the station through the ReadFillingStation workflow, checks
 * product, calibration and date, and routes to the next view by the kind of batch. Navigate saves
 * the typed station and product in the session so InitData can restore them on return.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Exceptions;
using Vallalor.Utils.Logger;
using Vallalor.Babel.Session;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.Process;
using Vallalor.Babel.Navigation;

namespace Vallalor.Babel.Action {
	public class FillInputStationProductAction : AContainerAction {
		
		private static readonly ILogger log = LogManager.GetLogger();

		BabelResourceManager manager = BabelResourceManager.Instance;
		BabelSession session = BabelSession.Instance;
		FillInputStationProductView view;

		public override void Navigate( string nextView ) {
			// Saved on every exit, including to the search view, so InitData can refill these
			// fields when this screen is performed again.
			session.ActualFillingProduct = view.ProductNumber;
			session.ActualFillingStation = view.FillingStation;  
			SetScanner( false );
			view.Hide();
			Navigator.Call( nextView );
		}

		public override void Perform( BabelView view ) {
            session.UnlockAll();

			this.view = view as FillInputStationProductView;
			Navigator.ActionText = manager.GetString( "FILLING" );
			Navigator.EscapeHandler = new Navigator.EscapeActionHandler( CancelClicked );
			Navigator.EnterHandler = new Navigator.EnterActionHandler( OkClicked );
			this.view.Show();
			this.view.SelectFillingStationLabelText = manager.GetString( "MODHEAD_CHOOSE_STATION" );
			this.view.FillingStationNoLabelText = manager.GetString("STATIONNR") + ":";
			this.view.SelectProductLabelText = manager.GetString( "MODHEAD_CHOOSE_PRODUCT" );
            this.view.ProductNoLabelText = manager.GetString("PRODUCTNR") + ":";
			this.view.OkButtonText = manager.GetString( "OK" );
			this.view.SearchButtonText = manager.GetString( "BUTTON_SEARCH_PRODUCT" );
            this.view.BookingDateLabelText = manager.GetString("MODHEAD_BOOKINGDATE");
            this.view.ReserveTimeLabelText = manager.GetString("BOOKINGDATE") + ":";
			this.view.StorageLocationLabelText = manager.GetString( "STORAGE_LOCATION" );

			// Handlers are attached once per view; OK starts disabled only on that first pass and
			// later keeps whatever ProductNumberChanged last set.
			if ( this.view.OkButtonClicked == null ) {
				this.view.OkButtonClicked += new FillInputStationProductView.OkButtonClickedEventHandler( OkClicked );
				this.view.SearchButtonClicked += new FillInputStationProductView.SearchButtonClickedEventHandler( SearchClicked );
				this.view.ProductNumberChangedEvent += new FillInputStationProductView.ProductNumberChangedEventHandler( ProductNumberChanged );
				this.view.OkButtonEnabled = false;
			}

			SetScanner( true );
			InitData();
			this.view.SetInputFocus();
		}

		protected void InitData() {
			this.view.FillingStation = string.Empty;

			// A batch is created only when none exists, e.g. on first entry or after Cancel. Its
			// station comes from the user unless the session already holds a typed station, which
			// goes to the view only; the booking date starts as the current date.
			if ( session.FillBatch == null ) {
				session.FillBatch = new FillBatch();
				
                if (session.ActualFillingStation.Equals(string.Empty)) {
                    session.FillBatch.FillingStation = session.User.FillingStation;
                }
                else {
                    view.FillingStation = session.ActualFillingStation;
                }

                session.FillBatch.BookingDate = StringUtil.ConvertDate( DateTime.Now );
			}
			session.FillBatch.Clear();

			// A station on the batch overrides the value placed in the view above.
			if ( session.FillBatch.FillingStation != null ) {
				this.view.FillingStation = session.FillBatch.FillingStation.FillStation;
			}

			// Read from the batch before the plant list is loaded; when the batch has none, the
			// loop below makes the plant's first location the default, and with no plant locations
			// the view gets null.
			StorageLocation storageLocation = session.FillBatch.StorageLocation;

			if ( session.FillBatch.Product != null ) {
				this.view.ProductNumber = session.FillBatch.Product.ProductNumber;
			}
			else if ( !session.ActualFillingProduct.Equals( string.Empty ) && session.FillBatch.Product == null ) {
				this.view.ProductNumber = session.ActualFillingProduct;
				ProductNumberChanged();
			}
			else {
				this.view.ProductNumber = string.Empty;
				this.view.Description = string.Empty;
			}
			this.view.BookingDate = session.FillBatch.BookingDate;
		    // The date field is editable only when the user has ALLOW_FILL_DATE_CHANGE active.
		    this.view.BookingDateEnabled = session.User.ParameterActive("ALLOW_FILL_DATE_CHANGE");

            this.view.ClearStorageLocations();
            foreach ( StorageLocation location in session.Plant.StorageLocations ) {
				if ( storageLocation == null ) {
					storageLocation = location;
				}
				this.view.AddStorageLocation( location );
			}

			this.view.StorageLocation = storageLocation;
		}

		protected void OkClicked() {
			try {
				// Nothing is checked until ProductNumberChanged has put a product or group on the
				// batch.
				if ( !session.FillBatch.IsProductInformationAvailable ) {
					this.view.SetInputFocus();
					return;
				}

			    // Uppercased in the view first, so the lookup below receives the uppercased
			    // station.
			    this.view.FillingStation = this.view.FillingStation.ToUpper(); 
                // FillingstationOp setzt alle Daten wenn FS-Nummer ok
			    ReadFillingStationOperation readFillStatOp = new ReadFillingStationOperation();
			    ICommand cmdReadFillingStation = new ReadFillingStation(readFillStatOp, this.view.FillingStation, session.User);
			    WorkflowController contrReadFillStat = new WorkflowController( cmdReadFillingStation );
			    contrReadFillStat.Process( false );
                
                if ( ! session.FillBatch.IsSelectedProductAllowedAtFillstation ) {
					// The message names the product number when a single product is chosen and the
					// group description otherwise.
					BabelDialog.Show( string.Format( manager.GetString( "ERROR_FILLSTATION_PRODUCT" ), ( ( session.FillBatch.IsProductSpecified ) ? session.FillBatch.Product.ProductNumber : session.FillBatch.ProductGroup.GetDescription() ), session.FillBatch.FillingStation.FillStation ) );
					this.view.SetInputFocus();
					return;
				}
                if (!session.FillBatch.IsCalibrationOk) {
					BabelDialog.Show (manager.GetString( "FILLING_ERROR_NO_CALIBRATION" ));
					this.view.SetInputFocus();
					return;
				}
				// Storage location and date reach the batch only after station, product and
				// calibration passed. ConvertDate both normalises the view's text and rejects a
				// bad format, whose offending text is shown in the message.
				session.FillBatch.StorageLocation = view.StorageLocation;
				try {
					view.BookingDate = StringUtil.ConvertDate( view.BookingDate );
					session.FillBatch.BookingDate = view.BookingDate;
				}
				catch ( WrongDateFormatException exception ) {
					BabelDialog.Show( manager.GetString( "WRONG_DATE_FORMAT" ) + ": " + exception.Date );
					this.view.SetInputFocus();
					return;
				}
				// Routing order: configurable batches go to process order entry. A single product
				// needs a process order, then goes to barcode scanning if tracked or to quantity
				// entry if not. A product group goes straight to scanning with the batch's
				// required container type. A single product without a process order falls through
				// and keeps the user here.
				if ( session.FillBatch.IsConfigurable ) {
					Navigate( "fillEnterProcessOrderView" );
					return;
				}
				if ( session.FillBatch.IsProductSpecified ) {
                    ReadProcessOrderOperation readProcessOrderOp = new ReadProcessOrderOperation();
                    ICommand cmdReadProcessOrder = new ReadProcessOrder(readProcessOrderOp, session.FillBatch.GetFilling(), session.FillBatch.InspectionPlan);
				    WorkflowController contrReadProcessOrder = new WorkflowController(cmdReadProcessOrder);
				    contrReadProcessOrder.Process( false );

                    if (session.FillBatch.GetFilling().ProcessOrder != null) {
                        if (session.FillBatch.IsTrackedHandling) {
                            // Just if we have a ProductOrder the container is predetermined.
                            session.SelectedContainerType = session.FillBatch.RequiredContainerType;
                            Navigate("fillScanBarcodeView");
                        }
                        else {
                            Navigate("glEnterQuantityView");
                        }
                        return;
                    }
                }
                else {
                    session.SelectedContainerType = session.FillBatch.RequiredContainerType;
                    Navigate("fillScanBarcodeView");
                    return;					
				}
			}
			catch ( ActionAbortedException ) {
				// Nothing to do...
			}
			catch ( Exception exception ) {
				// Aborted workflows stay silent and other errors are logged; both end with focus
				// back on the input.
				log.Error("FillInputStationProductAction - OkClicked", exception );
			}
			this.view.SetInputFocus();
		}

		/// <summary>
		/// The command is built with the station currently in the view; only afterwards is the view
		/// overwritten with the user's FillStation. Location and date are saved to the batch before
		/// the workflow runs. A successful run leads to the product search view, and Navigate
		/// stores the station and product on the way.
		/// </summary>
		protected void SearchClicked() {
			try {
                ReadFillingStationOperation readFillStatOp = new ReadFillingStationOperation();
                ICommand cmdReadFillingStation = new ReadFillingStation(readFillStatOp, view.FillingStation, session.User);
                WorkflowController contrReadFillStat = new WorkflowController( cmdReadFillingStation );
				view.FillingStation = session.User.FillStation;
				session.FillBatch.StorageLocation = view.StorageLocation;
				session.FillBatch.BookingDate = view.BookingDate;
				contrReadFillStat.Process( false );
			}
			catch ( ActionAbortedException ) {
				this.view.SetInputFocus();
				return;
			}
			catch ( Exception exception ) {
				log.Error("FillInputStationProductAction - SearchClicked", exception );
				this.view.SetInputFocus();
				return;
			}
			Navigate( "fillSearchProductView" );
		}

		/// <summary>
		/// Resolves the number in the view to either a product group or a single product. Groups
		/// are tried only when FILLING_USE_PRODUCT_GROUPS is active and the user may run group
		/// filling. A known product qualifies through its own group only if tracked, not
		/// configurable, not ice bin content and of standard number length, while an unknown number
		/// is looked up as a group itself.
		/// </summary>
		protected void ProductNumberChanged() {
            Product product = session.GetProduct(view.ProductNumber);
            ProductGroup productGroup = null;
            ProductDescription productDescription = null;

            if (session.User.ParameterActive("FILLING_USE_PRODUCT_GROUPS")
                && session.User.Credentials.IsValidTransaction(Transaction.Transactions.GroupFilling)
                ) 
            {
                if (product != null) {
                    if (product.IsTracked && !product.IsConfigurable && !product.IsIceBinContent 
                        && product.IsStandardProductNumberLength
                        ) {
                        productGroup = ProductGroupUtil.Instance.GetProductGroup(product.ProductGroup);
                    }
                }
                else {
                    productGroup = ProductGroupUtil.Instance.GetProductGroup(view.ProductNumber);
                }
            }

            // A group takes precedence over the product, and the view's number is replaced by the
            // group's GasCode. A product without a description changes neither the batch nor the
            // OK state; only when neither is found is the group cleared and OK disabled.
            if (productGroup != null) {
                view.ProductNumber = productGroup.GasCode;
                session.FillBatch.SetProductGroup(productGroup);
                view.OkButtonEnabled = true;
                view.Description = productGroup.GetDescription();
            }
            else if (product != null) {
                productDescription = product.GetProductDescription();
                if (productDescription != null) {
                    session.FillBatch.SetProduct(product);
                    view.OkButtonEnabled = true;
                    view.Description = productDescription.Description;
                }
            }
            else {
                session.FillBatch.SetProductGroup(null);
                view.OkButtonEnabled = false;
                view.Description = string.Empty;
            }
		}

		public override void CancelClicked() {
			// Dropping the batch makes the next Perform build a fresh one dated with the current
			// date.
			session.FillBatch = null;
			base.CancelClicked();
		}

		protected override void BarcodeScanned( string barcode ) {
			// Precedence: a focused station field takes the barcode as station. Otherwise, with
			// SCAN_CONTAINER4PRODUCT_NO active, the barcode is resolved through a container
			// lookup; otherwise it is taken as the product number.
			if ( view.FillingStationFocused ) { 
				view.FillingStation = barcode;
			} else if (session.User.ParameterActive("SCAN_CONTAINER4PRODUCT_NO")) {
				// New functionality: search for container to obtain the matnr
				// which will then be used for filling.
				log.Debug("Barcode 4 product scanned: " + barcode);
				try {
					ContainerScannedOperation containerScannedOperation = new ContainerScannedOperation();
					ICommand containerScannedCommand = new ContainerScanned(containerScannedOperation, barcode, 
						ContainerType.None, "X", false);
					WorkflowController containerScannedWorkflowController = new WorkflowController( containerScannedCommand );
					containerScannedWorkflowController.Process( false );
					// A tracked container's full material number is preferred over an untracked
					// item's product number. With neither set, the same not-found message is shown
					// as for NoContainerFoundException; other exceptions leave the product field
					// unchanged.
					if (session.ScannedContainer != null) {
						view.ProductNumber = session.ScannedContainer.MatNrFull;
					} else if (session.ScannedUntracked != null) {
						view.ProductNumber = session.ScannedUntracked.ProductNumber;
					} else {
						BabelDialog.Show( string.Format( manager.GetString( "OFFLINE_ERROR_NO_CONTAINER_FOR_BARCODE" ), barcode ) );
					}
				} catch (NoContainerFoundException) {
					BabelDialog.Show( string.Format( manager.GetString( "OFFLINE_ERROR_NO_CONTAINER_FOR_BARCODE" ), barcode ) );
				} catch (Exception) {
				}
			} else {
				view.ProductNumber = barcode;
			}
			view.SetInputFocus();
			SetScanner( true );
		}

		/// <summary>
		/// Offers each storage location description once, keeping the first location with a given
		/// description. It returns the chosen location, or null when the dialog returns no choice.
		/// The first description is preselected, so at least one plant location is needed.
		/// </summary>
		private StorageLocation GetStorageLocation4Untracked() {
			System.Collections.Hashtable ht = new System.Collections.Hashtable(); 
			object key = null;
			System.Collections.Generic.List<string> storageLocationsList = new System.Collections.Generic.List<string>();

			foreach ( StorageLocation location in session.Plant.StorageLocations ) {
				key = location.Description;
				if ( !ht.ContainsKey( key ) ) {
					ht.Add(  key, location );
					storageLocationsList.Add(location.Description);
				}
			}

			string Response = MultipleChoiceDialog.Show( string.Empty, manager.GetString( "DIALOG_SELECT_STORAGE_LOCATION" ), storageLocationsList, storageLocationsList[0] );

			if ( Response != null ) {
				return ht[Response] as StorageLocation;
			}

			return null; 
		}

	}
}
