/*
 * Drives the screen for creating or maintaining a bundle's master data. Perform labels the view,
 * wires its button events, loads the bundle from the session into the view through InitData, and
 * routes Enter and Escape to OkClicked and CancelClicked. The bundle is kept in
 * session.BundleArrangement, which is seeded from session.ScannedBundle when empty, so edits
 * survive trips to the arrange, change-barcode and scan views. OkClicked runs CheckBundle, which
 * copies the view's values back onto the bundle and validates them, then saves, may book a goods
 * receipt, and navigates on. Navigate and CancelClicked release container and cylinder locks.
 */
using System;
using System.Collections.Generic;

using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Util;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Action
{
	/// <summary>
	/// Summary description for MdmInputBundleDataAction.
	/// </summary>
	public class MdmInputBundleDataAction : AContainerAction
	{
		/// <summary>
		/// The view handed to the last Perform call; every handler reads and writes the screen
		/// through it.
		/// </summary>
		private MdmInputBundleDataView view;
		
		private BabelResourceManager manager = BabelResourceManager.Instance;
		private BabelSession session = BabelSession.Instance;

		/// <summary>
		/// Bundle under edit, the same object as session.BundleArrangement once InitData has run.
		/// An empty ContainerId marks a bundle that has not been stored yet.
		/// </summary>
		private Bundle bundle;
		private static readonly ILogger log = LogManager.GetLogger();		
		public MdmInputBundleDataAction()
		{}

		public override void Navigate(string nextView)
		{
			view.Hide();

			// The container lock is kept while moving among the bundle screens (scan, arrange,
			// change barcode and this view) and released for any other target. A bundle with an
			// empty ContainerId is skipped.
			if(!nextView.Equals("mdmScanContainerView") && !nextView.Equals("mdmArrangeBundleView") && !nextView.Equals("mdmChangeBarcodeView") && !nextView.Equals("mdmInputBundleDataView") && bundle != null && !bundle.ContainerId.Equals(string.Empty))
			{
				session.UnlockContainer(bundle);
			}
			Vallalor.Babel.Navigation.Navigator.Call(nextView);
		}
		
		public override void Perform(BabelView view)
		{
			this.view = view as MdmInputBundleDataView;

			SetScanner(true);

			this.view.BarcodeLabelText = manager.GetString("BARCODE");
			this.view.BundleNoLabelText = manager.GetString("BUNDLENUM");
			this.view.CustomerNoLabelText = manager.GetString("CUSTOMERNUMBER");
			this.view.TestDateLabelText = manager.GetString("TESTDATE");
			this.view.DateFormatLabelText = manager.GetString("FORMAT_DATE");
			this.view.ProductNoLabelText = manager.GetString("PRODUCTNR");
			this.view.ProductLabelText = manager.GetString("PRODUCT");
			this.view.MaxQtyBottlesLabelText = manager.GetString("MAXCYLQTY");
			this.view.OwnerLabelText = manager.GetString("OWNER");
			this.view.StampedForLabelText = manager.GetString("STAMPEDFOR");
			this.view.OkButtonText = manager.GetString("OK");
			this.view.MessageButtonText = manager.GetString("MESSAGE_BUTTON");
			this.view.ChangeBarcodeButtonText = manager.GetString("CHANGEBARCODE");
			this.view.BundelingButtonText = manager.GetString("BUNDLING");
			this.view.BreakBundleButtonText = manager.GetString("BUTTON_BREAK_BUNDLES");
			this.view.WorkInfoButtonText = manager.GetString("WORKINFO");
			this.view.OriginCodeLabeltext = manager.GetString("ORIGINCODE");
			this.view.StatusLabelText = manager.GetString("CONTAINER_STATE");
			

			// Handlers are attached only while the Ok event has no subscriber, so a view instance
			// reused by a later Perform does not get every handler twice.
			if(this.view.OkButtonClickedEvent == null)
			{
				this.view.OkButtonClickedEvent += new MdmInputBundleDataView.OkButtonClickedEventHandler(OkClicked);
				this.view.MessageButtonClickedEvent += new MdmInputBundleDataView.MessageButtonClickedEventHandler(MaintainMessageClicked);
				this.view.ChangeBarcodeButtonClickedEvent += new MdmInputBundleDataView.ChangeBarcodeButtonClickedEventHandler(ChangeBarcodeClicked);
				this.view.BundlingButtonClickedEvent += new MdmInputBundleDataView.BundlingButtonClickedEventHandler(BundelingClicked);
				this.view.BreakBundleButtonClickedEvent += new MdmInputBundleDataView.BreakBundleButtonClickedEventHandler(BreakBundleClicked);
				this.view.WorkInfoButtonClickedEvent += new MdmInputBundleDataView.WorkInfoButtonClickedEventHandler(WorkInfoClicked);
				this.view.ProductNumberChangedEvent += new MdmInputBundleDataView.ProductNumberChangedEventHandler(ProductNumberChanged);
				
				this.view.SearchCustomerButtonClickedEvent += new MdmInputBundleDataView.SearchCustomerButtonClickedEventHandler(SearchCustomerClicked);
			}

			// InitData must run first because it sets bundle; an empty ContainerId selects the
			// create caption, any other bundle the maintain caption.
			InitData();
			if(bundle != null && bundle.ContainerId.Equals(string.Empty))
			{
				Vallalor.Babel.Navigation.Navigator.ActionText = manager.GetString("CREATE_BUNDLE");
			}
			else
			{
				Vallalor.Babel.Navigation.Navigator.ActionText = manager.GetString("MAINTAIN_BUNDLE_DATA");
			}
			this.view.SetInputFocus();
			// Enter and Escape are routed to the same methods as the Ok button and cancel, so both
			// keys follow the same checks.
			Vallalor.Babel.Navigation.Navigator.EnterHandler = new Vallalor.Babel.Navigation.Navigator.EnterActionHandler(OkClicked);
			Vallalor.Babel.Navigation.Navigator.EscapeHandler = new Vallalor.Babel.Navigation.Navigator.EscapeActionHandler(CancelClicked);
			this.view.Show();
		}

		private void InitData()
		{
			bundle = null;

			view.ClearStampedFor();
			view.ClearTextOnCyl();

			foreach(CompanyIdentification compIdentification in session.Companies)
			{
				view.AddToStampedFor(compIdentification.CompanyCode + " " + compIdentification.CompanyName);
			}

			view.AddToStampedFor(" ");

			view.MaxQtyVisible = false;

			// An arrangement already in progress is reused, so coming back from another bundle
			// screen keeps the edits; otherwise the scanned bundle becomes the arrangement.
			if(session.BundleArrangement == null)
			{
				bundle = session.BundleArrangement = session.ScannedBundle;
			}
			else
			{
				bundle = session.BundleArrangement;
			}

			foreach(TextOnCyl towMdm in session.TextOnCyls)
			{
				view.AddTextOnCyl(towMdm.Description);
			}

			if(bundle == null)
			{
				Vallalor.Babel.Dialog.BabelDialog.Show(manager.GetString("ERROR_UNEXPECTED"));
				log.Error("unexpected error: session.ScannedBundle is null");
				Vallalor.Babel.Navigation.Navigator.HistoryStepBack();
				return;
			}

			// The bundle's own text is added to the choices, so its current value can be shown
			// even when it is not among session.TextOnCyls.
			view.AddTextOnCyl(bundle.TextOnCyl);

			view.Barcode = bundle.Barcode;
			view.ContainerNumb = bundle.ContainerNumb;

			view.CustomerNumber = bundle.CustomerNumber;
			view.CustomerVisible = true;
			// The customer field is hidden only for a stored bundle that is not customer owned,
			// and only when the user lacks ALLOW_CONTAINER_MESSER2_CUSTOM.
			if(bundle.IsCustomerOwned == false && !bundle.ContainerId.Equals(string.Empty) && !session.User.ParameterActive("ALLOW_CONTAINER_MESSER2_CUSTOM"))
			{
				view.CustomerVisible = false;
			}
			view.NextImpDate = bundle.NextImpDate;
			view.TextOnCyl = bundle.TextOnCyl;
			// Shows the stamped-for code followed by a space and the company name the session
			// returns for it.
			view.StampedFor = bundle.StampedFor + " " + session.GetCompanyName(bundle.StampedFor);
			view.TextOnCyl = bundle.TextOnCyl;
			view.OriginCode = bundle.OriginCode;

			view.ProductVisible = true;
			view.OriginCodeVisible = session.MdmScreenPropertyIsVisible(MdmScreenConfig.OriginCode);

			view.StatusValueLabelText = bundle.IsFull ? manager.GetString("FULL") : manager.GetString("EMPTY");

			// The full product takes precedence over the empty one, and the material number shown
			// follows the same product. With neither, MatNrFull is shown with a blank description.
			ProductDescription desc = null;
			if(bundle.FullProduct != null)
			{
				desc = bundle.FullProduct.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName);
				view.MaterialNumber = bundle.MatNrFull;
			}
			else if(bundle.EmptyProduct != null)
			{
				desc = bundle.EmptyProduct.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName);
				view.MaterialNumber = bundle.MatNrEmpty;
			}
			else
			{
				view.MaterialNumber = bundle.MatNrFull;
				view.ProductDescription = string.Empty;
			}

			if(desc != null)
			{
				view.ProductDescription = desc.Description;
			}

			// The fields can be edited in every transaction except Testing.
			view.Changeable = !session.Transaction.Transaction.Equals(Transactions.Testing);
			// When the session holds a barcode that differs from the bundle's, it is applied
			// through the ChangeBarcode workflow. On BarcodeChangeFailedException the old barcode
			// is put back into bundle, session and view; other exceptions are only shown in a
			// dialog. Either way the view then shows the bundle's barcode.
			if(!session.Barcode.Equals(string.Empty) && !bundle.Barcode.Equals(session.Barcode))
			{
				string oldBarcode = bundle.Barcode;
				try
				{
					ChangeBarcodeOperation operation = new ChangeBarcodeOperation();
					ICommand theCmd = new ChangeBarcode(operation, bundle, session.Barcode);
					
					WorkflowController controller = new WorkflowController(theCmd);
					controller.Process(false);
				}
				catch(BarcodeChangeFailedException)
				{
					bundle.Barcode = session.Barcode = view.Barcode = oldBarcode;
				}
				catch(Exception exception)
				{
					Vallalor.Babel.Dialog.BabelDialog.Show(string.Format("unexpected excepion occurs: {0}", exception.Message));					
				}
				view.Barcode = bundle.Barcode;
			}
		}

		/// <summary>
		/// A scan fills the customer number when that field has focus and the material number
		/// otherwise, then the scanner is enabled again for the next scan.
		/// </summary>
		protected override void BarcodeScanned(string barcode)
		{
			if(view.CustomerNumberFocused)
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
		/// In Testing, a full container must first be switched to empty, which needs
		/// ALLOW_CONTAINERSTATE_CHANGE and a Yes from the user. A passed test then goes to the
		/// barcode change; otherwise a successful CompleteTesting marks the container processed and
		/// returns to the test list. Other transactions check, save and leave the bundle.
		/// </summary>
		protected void OkClicked()
		{
			Vallalor.Babel.Dialog.DialogResult result;
			if(session.Transaction.Transaction.Equals(Transactions.Testing))
			{
				if(session.Testing.Container.IsFull)
				{
					if(session.User.ParameterActive("ALLOW_CONTAINERSTATE_CHANGE"))
					{
						result = Vallalor.Babel.Dialog.BabelDialog.Show(manager.GetString("TESTING_CONTAINER_NOT_EMPTY") + " " + manager.GetString("BUTTON_CHANGE_TYPE_TO_EMPTY"),  string.Empty, Vallalor.Babel.Dialog.MessageBoxButtons.YesNo);
						if(result != Vallalor.Babel.Dialog.DialogResult.Yes)
						{
							return;
						}
						try
						{
							MdmSwitchContainerTypeOperation operation = new MdmSwitchContainerTypeOperation();
							
							MdmSwitchContainerType theCmd = new MdmSwitchContainerType(operation, session.ScannedContainer, false);
							WorkflowController controller = new WorkflowController(theCmd);
							controller.Process(false);
						}
						catch(Exception exception)
						{
							// A failed switch is only logged, and the flow goes on to the testing
							// checks.
							log.Error("MdmInputBundleDataAction - SwitchStatusOperation(1)", exception);
						}
					}
					else
					{
						Vallalor.Babel.Dialog.BabelDialog.Show(manager.GetString("TESTING_CONTAINER_NOT_EMPTY"));
						return;
					}
				}

				if(session.Testing.Passed)
				{
					Navigate("mdmChangeBarcodeView");
				}
				else if(session.CompleteTesting(session.Testing))
				{
					session.Testing.SetContainerProcessed(session.ScannedContainer);
					Navigate("testContainerListView");
				}
			}
			else
			{
				// A bundle that fails CheckBundle keeps the user here with the input focused.
				if(CheckBundle())
				{
					// A temporary barcode sends the user to the barcode change before anything is
					// saved.
					if(session.BarcodeFormatter.IsBarcodeTemporary(bundle))
					{
						Navigate("mdmChangeBarcodeView");
					}
					else
					{
						// Only a changed bundle is saved; a failed save returns the user to the
						// form.
						if(bundle.PropertyChanged)
						{
							// get the value before saving, because it'll be reset to false by the save command
							bool bookBundleAsFull = bundle.ContainerId.Equals(string.Empty) && bundle.BookSapGoodsReceipt;
							if(session.SaveContainer(bundle))
							{
								bundle.PropertyChanged = false;
								// The goods receipt is booked only for a bundle that was new
								// before this save. Booking errors are only logged at debug level,
								// and the saved bundle stays saved.
								if(bookBundleAsFull)
								{
									// container saved and BookSapGoodsReceipt = true
									try
									{
										ContainerMdmBookSapGoodsReceiptOperation bookSapGiOperation = new ContainerMdmBookSapGoodsReceiptOperation();
										ContainerMdmBookSapGoodsReceipt bookSapGiCommand = new ContainerMdmBookSapGoodsReceipt(bookSapGiOperation, bundle);
										WorkflowController bookSapGiController = new WorkflowController(bookSapGiCommand);
										bookSapGiController.Process();
									}
									catch
									{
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
						// Clearing the arrangement makes the next visit start again from
						// session.ScannedBundle; the saved bundle becomes the template for further
						// containers.
						session.BundleArrangement = null;

						session.TemplateContainer = bundle;

						// With a scanned temporary container, the user is asked to map it onto the
						// scanned container. Yes and a successful mapping go to the barcode
						// change, while a failed mapping stays here. No returns to the last return
						// mark when there is one and otherwise steps back in history.
						if(session.ScannedTemporaryContainer != null)
						{
							Vallalor.Babel.Dialog.DialogResult mapContResult = Vallalor.Babel.Dialog.BabelDialog.Show(string.Format(manager.GetString("DIALOG_MAP_TEMPORARY_CONTAINER"), session.ScannedTemporaryContainer.Barcode, session.ScannedContainer.Barcode), session.ScannedTemporaryContainer.Barcode, Vallalor.Babel.Dialog.MessageBoxButtons.YesNo);
							if(mapContResult.Equals(Vallalor.Babel.Dialog.DialogResult.Yes))
							{
								if(!session.MapContainer(session.ScannedTemporaryContainer, session.ScannedContainer))
								{
									return;
								}
								session.ScannedTemporaryContainer = null;

								Navigate("mdmChangeBarcodeView");
							}
							else if(Vallalor.Babel.Navigation.Navigator.HasReturnMark())
								Vallalor.Babel.Navigation.Navigator.BackToLastMark();
							else
								Vallalor.Babel.Navigation.Navigator.HistoryStepBack();
						}
						else if(Vallalor.Babel.Navigation.Navigator.HasReturnMark())
							Vallalor.Babel.Navigation.Navigator.BackToLastMark();
						else
							Vallalor.Babel.Navigation.Navigator.HistoryStepBack();
					}
				}
				else
				{
					view.SetInputFocus();
				}
			}
		}
		
		/// <summary>
		/// The barcode change view is opened only for a bundle that passes CheckBundle; a
		/// GotoMdmException raised on the way is swallowed.
		/// </summary>
		protected void ChangeBarcodeClicked()
		{
			try
			{
				if(CheckBundle())
				{
					Navigate("mdmChangeBarcodeView");
				}
				else
				{
					view.SetInputFocus();
					return;
				}
			}
			catch(GotoMdmException)
			{
				//avoiding returning to ManageContainer view
			}
		}

		protected void BundelingClicked()
		{
			Navigate("mdmArrangeBundleView");
		}

		/// <summary>
		/// With UPDATE_CYL_ON_BUNDLE_MAINT, every cylinder whose company code, plant, storage
		/// location or stock type differs from the bundle's is updated to match. The first failed
		/// update stops the method before anything is unlocked or removed. After that the cylinder
		/// locks are released, the list is emptied and the bundle is saved.
		/// </summary>
		protected void BreakBundleClicked()
		{
			if(session.User.ParameterActive("UPDATE_CYL_ON_BUNDLE_MAINT"))
			{
				foreach(Cylinder cyl in bundle.Cylinder)
				{
					if(!cyl.CompanyCode.Equals(bundle.CompanyCode) ||
						!cyl.Plant.Equals(bundle.Plant) ||
						!cyl.StorageLoc.Equals(bundle.StorageLoc) ||
						!cyl.StockType.Equals(bundle.StockType))
					{
						cyl.CompanyCode = bundle.CompanyCode;
						cyl.Plant = bundle.Plant;
						cyl.StorageLoc = bundle.StorageLoc;
						cyl.StockType = bundle.StockType;
						if(!session.UpdateContainer(cyl))
						{
							return;
						}
					}
				}
			}

			UnlockCylinders();
			bundle.Cylinder.Clear();
			if(session.SaveContainer(bundle))
			{
				bundle.PropertyChanged = false;
			}
		}

		/// <summary>
		/// Processing info is shown only for a stored bundle.
		/// </summary>
		protected void WorkInfoClicked()
		{
			if(!bundle.ContainerId.Equals(string.Empty))
			{
				Navigate("mdmShowProcessingInfoView");
			}
		}

		/// <summary>
		/// Looks up the typed material number and shows its description in the UI language; the
		/// description is blank when the product or its description is not found.
		/// </summary>
		protected void ProductNumberChanged()
		{
			Vallalor.Babel.BO.Product product = session.GetProduct(view.MaterialNumber);
			ProductDescription desc = null;
			if(product != null)
				desc = product.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName);

			if(desc != null)
			{
				view.ProductDescription = desc.Description;
			}
			else
			{
				view.ProductDescription = string.Empty;
			}
		}

		/// <summary>
		/// Copies the view's fields onto the bundle and validates it. Returns false for an
		/// unreadable date, unhandled validation errors or an exception in SetTextOnCyl; the bundle
		/// may already hold the new values when false is returned.
		/// </summary>
		protected bool CheckBundle()
		{
			//Date has to be filled for Customer Containers
			if(session.User.ParameterActive("MDM_AUTO_DATES4CUSTOMER"))
			{
				if (bundle.ContainerId.Equals(string.Empty))
				{
					if(!view.CustomerNumber.Equals(string.Empty))
					{
						if(view.NextImpDate.Equals(string.Empty))
						{
							// For a new bundle with a customer number and no date, the date one
							// year from today is filled in, in the culture's short date format.
							view.NextImpDate = DateTime.Now.Date.AddYears(1).ToShortDateString();
						}
					}
				}
			}

			try
			{
				bundle.NextImpDate = StringUtil.ConvertDate(view.NextImpDate);
			}
			catch(WrongDateFormatException fe)
			{
				Vallalor.Babel.Dialog.BabelDialog.Show(manager.GetString("INVAL_BOOKING_DATE") + ": " + fe.Date);
				log.Debug("MdmInputBundleDataAction - CheckBundle", fe);
				return false;
			}

			bundle.Barcode = view.Barcode;
			bundle.ContainerNumb = view.ContainerNumb.ToUpper();
			bundle.CustomerNumber = view.CustomerNumber;
			// The product mapping is looked up again when the typed material number matches
			// neither the empty nor the full material number, or when MatNrFull is empty; both
			// products are cleared first so the mapping sets them fresh.
			if((bundle.MatNrEmpty.Equals(view.MaterialNumber) == false && bundle.MatNrFull.Equals(view.MaterialNumber) == false) || 
				bundle.MatNrFull.Equals(string.Empty) || 
				bundle.MatNrFull.Equals(string.Empty))
			{
				bundle.EmptyProduct = null;
				bundle.FullProduct = null;
				Util.ProductUtil.Instance.FindProductMapping(view.MaterialNumber, bundle);

			}
			bundle.TextOnCyl = view.TextOnCyl;
			bundle.StampedFor = view.StampedFor;
			bundle.OriginCode = view.OriginCode;
			
			ResetTempBCFlag(bundle);

			// Validation runs as MasterdataMaintenance. Errors go to ErrorsHandled with the
			// scanned deliverable as context when one exists and this action otherwise, and
			// unhandled errors make the check fail.
			IValidator validator = ValidatorFactory.Instance.GetValidator(bundle);
			validator.Validate(Vallalor.Babel.Transaction.Transactions.MasterdataMaintenance);
			if(validator.HasErrors)
			{
				try
				{
					if(!ErrorsHandled(null != session.ScannedDeliverable ? session.ScannedDeliverable : (object)this, validator.Errors, Vallalor.Babel.Transaction.Transactions.MasterdataMaintenance, bundle))
					{
						return false;
					}
				}
				catch(GotoMdmException)
				{
					//avoiding returning to ManageContainer view
					return false;
				}
			}
			
			try
			{
				// Exceptions from SetTextOnCyl are logged at debug level and reject the bundle.
				SetTextOnCyl();
			}
			catch (Exception e)
			{
				log.Debug("Exception: SetTextOnCyl", e);
				return false;
			}

			return true;
		}

		/// <summary>
		/// The bundle's cylinders are copied into a list of IContainer so they can be unlocked in
		/// one session call.
		/// </summary>
		protected void UnlockCylinders()
		{
			List<IContainer> container = new List<IContainer>();
			foreach(Cylinder cyl in bundle.Cylinder)
			{
				container.Add(cyl);
			}
			session.UnlockContainers(container);
		}
		
		/// <summary>
		/// Releases the cylinder locks and drops the arrangement so the next Perform starts again
		/// from session.ScannedBundle.
		/// </summary>
		public override void CancelClicked()
		{
			UnlockCylinders();
			session.BundleArrangement = null;

			base.CancelClicked();
		}

		protected void MaintainMessageClicked()
		{
			if(!bundle.ContainerId.Equals(string.Empty))
			{
				Navigate("mdmContainerMessagesView");
			}
		}
		
		/// <summary>
		/// For a customer-owned bundle with no text, the text is taken from the first AG contact
		/// whose KunNr2 equals the customer number in internal format. PropertyChanged is set so
		/// that OkClicked saves the new text.
		/// </summary>
		private void SetTextOnCyl()
		{
			string customerId = Vallalor.Babel.Util.StringUtil.ConvertCustomerNumberToInternalFormat(bundle.CustomerNumber);
			if(bundle.IsCustomerOwned && bundle.TextOnCyl.Equals(string.Empty))
			{
				Customer customer = session.GetCustomer(bundle.CustomerNumber, string.Empty, string.Empty);
				if(customer != null)
				{
					foreach(CustomerContact cc in customer.Contacts)
					{
						if(cc.IsAg && cc.KunNr2.Equals(customerId))
						{
							bundle.TextOnCyl = cc.Name1;
							bundle.PropertyChanged = true;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs a customer search for the typed number with the "WE" argument. An aborted search
		/// keeps the current number; otherwise the field gets session.FoundCustomerNumber.
		/// </summary>
		protected void SearchCustomerClicked()
		{
			try
			{
				SearchCustomerOperation operation = new SearchCustomerOperation();
				ICommand theCmd = new SearchCustomer(operation, view.CustomerNumber, "WE");
				WorkflowController controller = new WorkflowController(theCmd);
				controller.Process();
			}
			catch(ActionAbortedException)
			{
				view.SetInputFocus();
				return;
			}

			view.CustomerNumber = session.FoundCustomerNumber;
		}
	}
}
