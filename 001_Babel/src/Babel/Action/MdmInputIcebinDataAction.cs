/*
 * Drives the screen for viewing and editing an ice bin's master data. Perform sets the labels,
 * wires the view's events once, loads the session's scanned ice bin into the view through
 * InitData, and maps Enter and Escape to OK and cancel. OkClicked either finishes a Testing
 * transaction or, in other transactions, uses CheckIcebin to copy the view back into the ice bin
 * and validate it, saves the bin if it changed, and then navigates on. Navigate releases the
 * container lock whenever the user leaves the three views that keep working on the same bin.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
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

namespace Vallalor.Babel.Action
{
	public class MdmInputIcebinDataAction : AContainerAction
	{
        /// <summary>
        /// Assigned in Perform; every handler below reads it, so Perform must run before any of
        /// them.
        /// </summary>
        MdmInputIcebinDataView view;
        /// <summary>
        /// Taken from session.ScannedIceBin in InitData; CheckIcebin writes the view's edits back
        /// into this same object before SaveContainer stores it.
        /// </summary>
        IceBin iceBin;
        private static readonly ILogger log = LogManager.GetLogger();
        readonly BabelResourceManager manager = BabelResourceManager.Instance;
        readonly BabelSession session = BabelSession.Instance;

        public override void Navigate(string nextView)
		{
			view.Hide();

            // The lock is kept for the three views that keep editing the same bin, and for a bin
            // with an empty ContainerId, which has not been stored yet. For example,
            // Navigate("testContainerListView") on a stored bin unlocks it first, but
            // Navigate("mdmChangeBarcodeView") keeps the lock.
            if (nextView != "mdmScanContainerView" &&
                nextView != "mdmChangeBarcodeView" &&
                nextView != "mdmInputIcebinDataView" &&
                iceBin != null			    &&
				!iceBin.ContainerId.Equals(string.Empty))
			{
				session.UnlockContainer(iceBin);
			}

			Navigator.Call(nextView);
		}

		public override void Perform(Controls.BabelView view)
		{
            this.view = view as MdmInputIcebinDataView;
			SetScanner(true);

			this.view.BarcodeLabelText = manager.GetString("BARCODE");
			this.view.ContainerNumbLabelText = manager.GetString("ICEBINNUM");
			this.view.CustomerNoLabelText = manager.GetString("CUSTOMERNUMBER");
			this.view.CleaningDateLabelText = manager.GetString("CLEANDATE");
			this.view.NextImpDateLabelText = manager.GetString("TESTDATE"); 
			this.view.OkButtonText = manager.GetString("OK");
			this.view.CancelButtonText = manager.GetString("END_SHORT");
			this.view.ChangeBarcodeButtonText = manager.GetString("CHANGEBARCODE");

			this.view.ProductNumberLabelText = manager.GetString("PRODUCTNR");
            this.view.ContentProductLabelText = manager.GetString("CONTENT_PRODUCT");
            this.view.ContentQuantityLabelText = manager.GetString("CONTENT_QUANTITY");

			this.view.MessageButtonText = manager.GetString("MESSAGE_BUTTON");
			this.view.WorkInfoButtonText = manager.GetString("WORKINFO");

		    // Handlers are attached only while OkButtonClicked has no subscriber, so calling
		    // Perform again on the same view does not attach each handler a second time and fire
		    // it twice per click.
		    if (this.view.OkButtonClicked == null)
		    {
		        this.view.OkButtonClicked += OkClicked;
		        this.view.CancelButtonClicked += CancelClicked;

		        this.view.ChangeBarcodeButtonClicked += ChangeBarcodeClicked;
		        this.view.ProductNumberChanged += ProductNumberChanged;
                this.view.ContentProductChanged += ContentProductChanged;
		        this.view.MessageButtonClicked += MaintainMessageClicked;
		        this.view.WorkInfoButtonClicked += WorkInfoClicked;
		        this.view.SearchCustomerButtonClicked += SearchCustomerClicked;
		    }

		    // Must run before the title is chosen, because it sets iceBin; if it returns early on
		    // a null bin, iceBin stays null and the else branch picks the maintain title.
		    InitData();

		    // An empty ContainerId marks a bin not yet stored, so the title reads create instead
		    // of maintain.
		    if (iceBin != null && iceBin.ContainerId.Equals(string.Empty))
		    {
		        Navigator.ActionText = manager.GetString("CREATE_ICEBIN");
		    }
		    else
		    {
		        Navigator.ActionText = manager.GetString("MAINTAIN_ICEBIN_DATA");
		    }

		    this.view.SetInputFocus();

			Navigator.EnterHandler = new Navigator.EnterActionHandler(OkClicked);
			Navigator.EscapeHandler = new Navigator.EscapeActionHandler(CancelClicked);
			
			this.view.Show();			
		}

		private void InitData()
		{
			iceBin = session.ScannedIceBin;

		    // With no scanned bin it shows an error, steps back in history and returns before any
		    // view field is filled.
		    if (iceBin == null)
		    {
		        BabelDialog.Show(manager.GetString("ERROR_UNEXPECTED"));
		        log.Error("unexpected error: session.ScannedGenericContainer is null");
		        Navigator.HistoryStepBack();
		        return;
		    }

		    view.Barcode = session.Barcode;
		    view.ContainerNumb = iceBin.ContainerNumb;
		    view.CustomerNumber = iceBin.CustomerNumber;
		    view.CustomerVisible = true;
		    // The customer field is hidden only when all four conditions hold: the bin is not
		    // customer owned, it has an empty product, it is already stored, and the user lacks
		    // parameter ALLOW_CONTAINER_MESSER2_CUSTOM. If any one fails, the field stays visible.
		    if (!iceBin.IsCustomerOwned
		        && iceBin.EmptyProduct != null
		        && !iceBin.ContainerId.Equals(string.Empty)
		        && !session.User.ParameterActive("ALLOW_CONTAINER_MESSER2_CUSTOM"))
		    {
		        view.CustomerVisible = false;
		    }

		    view.CleanDateVisible = session.MdmScreenPropertyIsVisible(MdmScreenConfig.CleanDate);
		    view.CleanDate = iceBin.CleanDate;

		    view.NextImpDate = iceBin.NextImpDate;

		    Product iceBinProduct = session.GetProduct(iceBin.MatNrEmpty);
		    Product contentProduct = session.GetProduct(iceBin.ContentMatNr);
		    ProductDescription iceBinProductDescript = null;
		    ProductDescription contentProductDescript = null;
		    view.ProductVisible = true;
		    view.ProductDescription = string.Empty;

		    // The fields are cleared first, so a missing product or description leaves them blank
		    // instead of showing values from a bin shown earlier in the same view.
		    view.MaterialNumber = string.Empty;
		    view.ContentMaterialNumber = string.Empty;
		    view.ContentProductUnit = string.Empty;
		    view.ContentMaterialQuantity = string.Empty;
		    view.ContentProductDescription = string.Empty;
		    // The content product and quantity fields are visible only for a full bin.
		    view.ContentProductVisible = view.ContentQuantityVisible = iceBin.IsFull;

		    if (iceBinProduct != null)
		    {
		        view.MaterialNumber = iceBinProduct.ProductNumber;
		        iceBinProductDescript =
		            iceBinProduct.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName);
		    }
		    if (iceBinProductDescript != null)
		    {
		        view.ProductDescription = iceBinProductDescript.Description;
		    }

		    if (contentProduct != null)
		    {
		        view.ContentMaterialNumber = contentProduct.ProductNumber;
		        view.ContentProductUnit = contentProduct.SalesUnit;
		        // The quantity is filled only when the content product resolves; otherwise it
		        // stays an empty string.
		        view.ContentMaterialQuantity = iceBin.ActualAmount.ToString();
		        contentProductDescript =
		            contentProduct.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName);
		    }
		    if (contentProductDescript != null)
		    {
		        view.ContentProductDescription = contentProductDescript.Description;
		    }

            // The fields are read-only during the Testing transaction.
            view.Changeable = !session.Transaction.Transaction.Equals(Transactions.Testing);

			// When the scanned barcode differs from the bin's stored one, a change-barcode
			// workflow runs. On BarcodeChangeFailedException the bin, the session and the view all
			// go back to the old barcode so the three agree. Any other exception only shows its
			// message in a dialog.
			if(!iceBin.Barcode.Equals(session.Barcode))
			{
				string oldBarcode = iceBin.Barcode;
				try
				{
					ChangeBarcodeOperation operation = new ChangeBarcodeOperation();
					ChangeBarcode command = new ChangeBarcode(operation, iceBin, session.Barcode);
					WorkflowController workflowController = new WorkflowController(command);
					workflowController.Process(false);
				}
				catch(BarcodeChangeFailedException)
				{
					//do nothing, oldBarcode remains in device
					iceBin.Barcode = session.Barcode = view.Barcode = oldBarcode;
				}
				catch(Exception ex)
				{
					BabelDialog.Show(string.Format("unexpected excepion occurs: {0}", ex.Message));
				}
			}
		}

		/// <summary>
		/// A scan fills the customer number when that field has focus and the material number
		/// otherwise; the scanner is re-enabled after each scan.
		/// </summary>
		protected override void BarcodeScanned(string barcode)
		{
		    if (view.CustomerNumberFocused)
		    {
		        view.CustomerNumber = barcode;
		    }
		    else
		    {
		        view.MaterialNumber = barcode;
		    }

		    SetScanner(true);
		}

		/// <summary>
		/// In Testing, a full container blocks completion unless the user may change its state and
		/// agrees to switch it to empty. After that, a passed test leads to the barcode change, and
		/// a completed test marks the container processed and returns to the test list. In other
		/// transactions the bin is checked, saved when changed, and the user is sent on.
		/// </summary>
		protected void OkClicked()
		{
			if (session.Transaction.Transaction == Transactions.Testing)
			{
				if (session.Testing.Container.IsFull)
				{
				    if (session.User.ParameterActive("ALLOW_CONTAINERSTATE_CHANGE"))
				    {
				        DialogResult result = BabelDialog.Show(
				            manager.GetString("TESTING_CONTAINER_NOT_EMPTY") + " " +
				            manager.GetString("BUTTON_CHANGE_TYPE_TO_EMPTY"),
				            string.Empty, MessageBoxButtons.YesNo);

				        // Any answer other than Yes ends the OK handling. A failed switch is only
				        // logged, and the code goes on to the Passed check.
				        if (!result.Equals(DialogResult.Yes)) return;
				        try
				        {
				            MdmSwitchContainerTypeOperation operation2 = new MdmSwitchContainerTypeOperation();
				            MdmSwitchContainerType command2 = new MdmSwitchContainerType(operation2,
				                                                                        session.ScannedContainer, false);
				            WorkflowController workflowController2 = new WorkflowController(command2);
				            workflowController2.Process(false);
				        }
				        catch (Exception ex)
				        {
				            log.Error("MdmInputIcebinDataAction - SwitchStatusOperation(1)", ex);
				        }
				    }
				    else
				    {
				        BabelDialog.Show(manager.GetString("TESTING_CONTAINER_NOT_EMPTY"));

				        view.SetInputFocus();
				        return;
				    }
				}

				if (session.Testing.Passed)
				{
					Navigate("mdmChangeBarcodeView");
					return;
				}

				// If CompleteTesting returns false, nothing else happens and the screen stays
				// open.
				if (session.CompleteTesting(session.Testing))
				{
					session.Testing.SetContainerProcessed(session.ScannedContainer);
					Navigate("testContainerListView");
					return;
				}
			}
			else
			{

				if (CheckIcebin())
				{
					if (session.BarcodeFormatter.IsBarcodeTemporary(iceBin))
					{
						Navigate("mdmChangeBarcodeView");
						return;
					}

					if (iceBin.PropertyChanged)
					{
					    // Computed before SaveContainer runs: a goods receipt is booked only for a
					    // bin that had no ContainerId and has BookSapGoodsReceipt set.
					    bool doBookGoodsReceipt = iceBin.ContainerId.Equals(string.Empty) && iceBin.BookSapGoodsReceipt;
					    // If the save fails, focus returns to the form and PropertyChanged stays
					    // true, so the next OK tries to save again.
					    if (session.SaveContainer(iceBin))
					    {
					        iceBin.PropertyChanged = false;
					        if (doBookGoodsReceipt)
					        {
					            try
					            {
					                ContainerMdmBookSapGoodsReceiptOperation operation2 = new ContainerMdmBookSapGoodsReceiptOperation();
					                ContainerMdmBookSapGoodsReceipt command2 = new ContainerMdmBookSapGoodsReceipt(operation2, iceBin);
					                WorkflowController workflowController2 = new WorkflowController(command2);
					                workflowController2.Process();
					            }
					            catch
					            {
					                // A failed booking is only logged at debug level; the save has
					                // already succeeded and navigation goes on.
					                log.Debug("Exception during SAP MDM GI booking");
					            }

					        }
					    }
					    else
						{
							view.SetInputFocus();
							return;
						}
					}

					session.TemplateContainer = iceBin;

					//handle some temporary container
					if(session.ScannedTemporaryContainer != null)
					{
						DialogResult result = BabelDialog.Show(
							string.Format(manager.GetString("DIALOG_MAP_TEMPORARY_CONTAINER"), session.ScannedTemporaryContainer.Barcode, session.ScannedContainer.Barcode),
							session.ScannedTemporaryContainer.Barcode,
							MessageBoxButtons.YesNo);

						if(result.Equals(DialogResult.Yes))
						{
							if(!session.MapContainer(session.ScannedTemporaryContainer, session.ScannedContainer))
							{
								return;
							}

							session.ScannedTemporaryContainer = null;
							Navigate("mdmChangeBarcodeView");
							return;
						}
					}

					// A return mark takes priority over a plain step back in history.
					if (Navigator.HasReturnMark())
					{
						Navigator.BackToLastMark();
						return;
					}

					Navigator.HistoryStepBack();
					return;
				}

				// Reached only when CheckIcebin failed; its dialogs have already told the user
				// why.
				view.SetInputFocus();
			}
		}
		/// <summary>
		/// Unlike OK, this only checks the bin and does not save it before going to the barcode
		/// change screen.
		/// </summary>
		protected void ChangeBarcodeClicked()
		{
			try
			{
				if (CheckIcebin())
				{
					Navigate("mdmChangeBarcodeView");
				}
				else
				{
					view.SetInputFocus();
				}
			}
			catch(GotoMdmException)
			{
				//do nothing, navigate by this exception to mdm dialog
			}
		}

		/// <summary>
		/// Shows the description for the typed material number in the current UI language, or an
		/// empty string when the product or its description is not found.
		/// </summary>
		protected void ProductNumberChanged()
		{
            string desc = string.Empty;
            Product product = session.GetProduct(view.MaterialNumber);
            if (product != null)
            {
                ProductDescription productDesc =
                    product.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName);
                if (productDesc != null)
                {
                    desc = productDesc.Description;
                }
            }
            view.ProductDescription = desc;
		}

        /// <summary>
        /// Works like ProductNumberChanged and also shows the sales unit, which is set even when
        /// the product has no description.
        /// </summary>
        protected void ContentProductChanged()
        {
            string desc = string.Empty;
            string unit = string.Empty;
            Product product = session.GetProduct(view.ContentMaterialNumber);
            if (product != null)
            {
                ProductDescription productDesc =
                    product.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName);
                if (productDesc != null)
                {
                    desc = productDesc.Description;
                }
                unit = product.SalesUnit;
            }
            view.ContentProductDescription = desc;
            view.ContentProductUnit = unit;
        }

		/// <summary>
		/// Copies the view into the bin and then validates it for MasterdataMaintenance. It returns
		/// false on a non-numeric quantity, a bad date, or validation errors that ErrorsHandled
		/// does not resolve. Fields assigned before an exception stay changed on the bin.
		/// </summary>
		protected bool CheckIcebin()
		{
            Product newProduct = null;
			try
			{
				// An empty clean date stays empty. When the field is visible, the date goes
				// through StringUtil.ConvertDate; when it is hidden, the view's value is copied
				// unchanged.
				iceBin.CleanDate = view.CleanDate.Equals(string.Empty) ? string.Empty :
					session.MdmScreenPropertyIsVisible(MdmScreenConfig.CleanDate) ? StringUtil.ConvertDate(view.CleanDate) : view.CleanDate;
				iceBin.NextImpDate = StringUtil.ConvertDate(view.NextImpDate);
				iceBin.ContainerNumb = view.ContainerNumb.ToUpper();
				iceBin.CustomerNumber = view.CustomerNumber;

                    // The content product is replaced only when the number differs, so an
                    // unchanged number keeps the existing ContentProduct object.
                    if (!view.ContentMaterialNumber.Equals(iceBin.ContentMatNr))
                    {
                        newProduct = session.GetProduct(view.ContentMaterialNumber);
                        iceBin.ContentMatNr = view.ContentMaterialNumber;
                        iceBin.ContentProduct = newProduct;
                    }
                        // A changed empty-material number clears both EmptyProduct and FullProduct
                        // before FindProductMapping, so no product from the old mapping is left
                        // behind.
                        if (!view.MaterialNumber.Equals(iceBin.MatNrEmpty))
                        {
                            iceBin.EmptyProduct = null;
                            iceBin.FullProduct = null;
                            ProductUtil.Instance.FindProductMapping(view.MaterialNumber, iceBin);
                        }

				// Convert.ToDecimal throws FormatException for text that is not a number,
				// including an empty string. So "abc" shows ERROR_NAN and returns false, while ""
				// sets the amount to 0 and goes on.
				iceBin.ActualAmount = Convert.ToDecimal(view.ContentMaterialQuantity);
			}
			catch(FormatException)
			{
				if (view.ContentMaterialQuantity.Length > 0)
				{
					BabelDialog.Show(string.Format(manager.GetString("ERROR_NAN"), view.ContentMaterialQuantity));
					return false;
				}
				else
					iceBin.ActualAmount = new decimal(0);
			}
			catch(WrongDateFormatException wrongDateEx)
			{
				BabelDialog.Show(manager.GetString("INVAL_BOOKING_DATE") + ": " + wrongDateEx.Date);
				log.Debug("MdmInputIcebinDataAction - CheckIcebin", wrongDateEx);
				return false;
			}

			iceBin.AmountUnit = view.ContentProductUnit;

			// A zero amount forces IsFull to false; a nonzero amount leaves IsFull as it was.
			if(iceBin.ActualAmount == new decimal(0))
			{
				iceBin.IsFull = false;
			}

			ResetTempBCFlag(iceBin);

			IValidator validator = ValidatorFactory.Instance.GetValidator(iceBin);
			validator.Validate(Transactions.MasterdataMaintenance);

			if (validator.HasErrors)
			{
				try
				{
					// ErrorsHandled receives the scanned deliverable when there is one, and this
					// action otherwise.
					if(!ErrorsHandled(session.ScannedDeliverable == null ? (object)this : session.ScannedDeliverable, validator.Errors, Transactions.MasterdataMaintenance, iceBin))
					{
						return false;
					}
				}
				catch(GotoMdmException)
				{
					//could not store container, go to mdm forms
					return false;
				}
			}
			return true;
		}

		protected void MaintainMessageClicked()
		{
			// Messages exist only for a stored bin; for a new bin the button does nothing.
			if (!iceBin.ContainerId.Equals(string.Empty))
			{
				Navigate("mdmContainerMessagesView");
			}
		}

		protected void WorkInfoClicked()
		{
			// Processing info is shown only for a stored bin, in the same way as messages.
			if (!iceBin.ContainerId.Equals(string.Empty))
			{
				Navigate("mdmShowProcessingInfoView");
			}
		}

		/// <summary>
		/// Runs a customer search with the typed number and "WE". An abort keeps the typed number;
		/// otherwise the field takes session.FoundCustomerNumber.
		/// </summary>
		protected void SearchCustomerClicked()
		{
			try
			{
				SearchCustomerOperation operation2 = new SearchCustomerOperation();
				Workflow.Command.ICommand command2 = new SearchCustomer(operation2, view.CustomerNumber, "WE");
				WorkflowController workflowController2 = new WorkflowController(command2);
				workflowController2.Process();
			}
			catch (ActionAbortedException)
			{
				view.SetInputFocus();
				return;
			}

			view.CustomerNumber = session.FoundCustomerNumber;
		}
	}
}
