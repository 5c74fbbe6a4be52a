/*
 * Drives a data-entry screen that shows and edits the master data of the cylinder held in the
 * session. Perform must run first: it fills the view's labels from resources, subscribes the
 * view's events and calls InitData, which takes the cylinder from the session and loads its values
 * into the view fields. On OK, OkClicked copies the fields back onto the same cylinder object and
 * validates it. It then saves it, posts an SAP goods receipt once for new cylinders, and navigates
 * back. GetValidDecimal and SetValidDecimal convert between field text and decimals using en-US
 * formatting, with -1 standing for a blank field.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using System;
using System.Globalization;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Action
{
	/// <summary>
	/// Summary description for MdmInputCylinderDataAction.
	/// </summary>
	public class MdmInputCylinderDataAction : AContainerAction
	{
		/// <summary>
		/// Assigned by Perform; every handler below dereferences it without a check, so none may
		/// run before Perform.
		/// </summary>
		private MdmInputCylinderDataView view;
		/// <summary>
		/// Set from session.ScannedCylinder in InitData and edited in place by OkClicked and
		/// SetTextOnCyl.
		/// </summary>
		private Cylinder cylinder;
		private BabelResourceManager manager = BabelResourceManager.Instance;
		private BabelSession session = BabelSession.Instance;
		private static readonly ILogger log = LogManager.GetLogger();

		public override void Navigate(string nextView)
		{
			// The view is hidden before the target view is called, so the two screens are not
			// shown together.
			view.Hide();
			Navigator.Call(nextView);
		}

		public override void Perform(BabelView view)
		{
			this.view = view as MdmInputCylinderDataView;
			this.view.BarcodeNoLabelText = manager.GetString("BARCODENUMMER");
			this.view.StampedForLabelText = manager.GetString("STAMPEDFOR");
			this.view.ProductLabelText = manager.GetString("PRODUCT");
			this.view.ProductNoLabelText = manager.GetString("PRODUCTNR");
			this.view.TextOnCylLabelText = manager.GetString("OWNER");
			this.view.ContainerNumberLabelText = manager.GetString("OWNERNR");
			this.view.ManufacturerLabelText = manager.GetString("MANUFACTURER");
			this.view.ManufCylNumberLabelText = manager.GetString("MANUFACTURERNR");
			this.view.WorkingPressureLabelText = manager.GetString("WORKINGPRESSURE");
			this.view.WaterCapaLabelText = manager.GetString("CAPACITY");
			this.view.WeightLabelText = manager.GetString("WEIGHT");
			this.view.ActualTareLabelText = manager.GetString("TARA1");
			this.view.ManufacturerDateLabelText = manager.GetString("MANUFDATE");
			this.view.TestDateLabelText = manager.GetString("TESTDATE");
			this.view.CompleteTareLabelText = manager.GetString("COMPLETETARE");
			this.view.TestPressureLabelText = manager.GetString("TESTPRESSURE");
			this.view.CertifNumberLabelText = manager.GetString("CERTICATENUMBER");
			this.view.ManufBatchLabelText = manager.GetString("MANUFBATCH");
			this.view.OriginCodeLabelText = manager.GetString("ORIGINCODE");
			this.view.CustomerNoLabelText = manager.GetString("CUSTOMERNUMBER");
			this.view.ValveSerNumberLabelText = manager.GetString("VALVESERNUMBER");
			this.view.SearchCustomerButtonText = manager.GetString("SEARCH");

			this.view.ManufacturerName = string.Empty;
			this.view.ProductDescription = string.Empty;
			this.view.ManufacturerName = string.Empty;
			this.view.CustomerNumberVisible = true;
			this.view.ProductVisible = true;

			// In the Testing transaction the two buttons read as pass and fail instead of OK and
			// end; the handlers stay the same.
			if ((session.Transaction.Transaction == Transaction.Transactions.Testing))
			{
				this.view.OkButtonText = manager.GetString("PASS");
				this.view.CancelButtonText = manager.GetString("FAIL");
			}
			else
			{
				this.view.OkButtonText = manager.GetString("OK");
				this.view.CancelButtonText = manager.GetString("END");
			}

			// Handlers are attached only while none is attached yet. A view reused across Perform
			// calls would otherwise gain one more subscription per visit, and OkClicked would run
			// several times per click.
			if (this.view.OkButtonClickedEvent == null)
			{
				this.view.OkButtonClickedEvent += new MdmInputCylinderDataView.OkButtonClickedEventHandler(OkClicked);
				this.view.CancelButtonClickedEvent += new MdmInputCylinderDataView.CancelButtonClickedEventHandler(CancelClicked);
				this.view.ProductNumberChangedEvent += new MdmInputCylinderDataView.ProductNumberChangedEventHandler(ProductNumberChanged);
				this.view.TextOnCylChangedEvent += new MdmInputCylinderDataView.TextOnCylChangedEventHandler(TextOnCylChanged);
                this.view.SearchCustomerButtonClickedEvent += new MdmInputCylinderDataView.SearchCustomerButtonClickedEventHandler(SearchCustomerClicked);
            }
			this.view.Barcode = session.Barcode;

			// The Enter and Escape keys go through the same handlers as the OK and Cancel buttons.
			Navigator.EnterHandler = new Navigator.EnterActionHandler(this.OkClicked);
			Navigator.EscapeHandler = new Navigator.EscapeActionHandler(this.CancelClicked);

			// InitData must come before the title choice below, because it assigns cylinder.
			this.InitData();
			this.view.SetInputFocus();

			// An empty ContainerId marks a cylinder not yet stored, so the title says create. A
			// null cylinder, where InitData already stepped back, falls to the master-data title.
			if (cylinder != null && cylinder.ContainerId.Equals(string.Empty))
			{
				Navigator.ActionText = manager.GetString("CREATE_CYLINDER");
			}
			else
			{
				Navigator.ActionText = manager.GetString("MODHEAD_MASTERDATA_INPUT");
			}

			SetScanner(true);
			this.view.Show();
			this.view.RecomputeContainer();
			
		} // end Perform


		#region eventhandler


		/// <summary>
		/// A scan fills the customer number when that field has focus and the material number
		/// otherwise. The scanner is then re-enabled for the next scan.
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
		/// The steps run in this order: copy the fields to the cylinder, validate, fill the text on
		/// the cylinder, handle a temporary barcode, save, then unlock or keep the cylinder as a
		/// template and navigate. Every failure returns early and keeps the user on this screen, so
		/// the steps after the try block only run on success.
		/// </summary>
		protected void OkClicked()
		{
			try
			{
				// Only for a new cylinder with a customer number and both dates blank: the
				// manufacturing date becomes today and the next inspection date today plus one
				// year, both in the current culture's short date format.
				if(session.User.ParameterActive("MDM_AUTO_DATES4CUSTOMER") &&
					cylinder.ContainerId.Equals(string.Empty) && !view.CustomerNumber.Equals(string.Empty) && view.NextImpDate.Equals(string.Empty) && view.ManufDate.Equals(string.Empty))
				{
					view.ManufDate = DateTime.Now.Date.ToShortDateString();
					view.NextImpDate = DateTime.Now.Date.AddYears(1).ToShortDateString();
				}

				cylinder.NextImpDate = view.NextImpDate;
				cylinder.ManufDate = view.ManufDate;
				// The products are cleared before the mapping lookup, so a changed or unmapped
				// material number cannot keep stale products.
				if (!cylinder.MatNrEmpty.Equals(view.MaterialNumber) || cylinder.MatNrFull.Equals(string.Empty))
				{
					cylinder.EmptyProduct = null;
					cylinder.FullProduct = null;
					ProductUtil.Instance.FindProductMapping(view.MaterialNumber, cylinder);
				}

				// Blank test pressure and weight fields take the empty product's values, and they
				// are parsed like typed input below.
				if (session.User.ParameterActive("MDM_USE_PRODUCT") && cylinder.EmptyProduct != null)
				{
					view.TestPressure = view.TestPressure.Equals(string.Empty) ? cylinder.EmptyProduct.TestPressure.ToString() : view.TestPressure;
					view.Weight = view.Weight.Equals(string.Empty) ? cylinder.EmptyProduct.BrGew.ToString() : view.Weight;
				}

				cylinder.CustomerNumber = view.CustomerNumber;
				cylinder.TextOnCyl = view.TextOnCyl;
				cylinder.ContainerNumb = view.ContainerNumber.ToUpper();
                var manufacturer = view.ManufacturerName;
                cylinder.ManufacturerId = session.GetManufacturerId(manufacturer);
				cylinder.ManufCylNr = view.ManufCylNr.ToUpper();
				// Blank fields become -1. A value above the limit throws MaxValueException, which
				// is caught below and shown with the value.
				cylinder.WorkingPressure = GetValidDecimal(view.WorkingPressure, 999.99m);
				cylinder.TestPressure = GetValidDecimal(view.TestPressure, 999.99m);
				cylinder.WaterCapa = GetValidDecimal(view.WaterCapa, 9999999999.999m);
				cylinder.Weight = GetValidDecimal(view.Weight, 9999999999.999m);
				cylinder.ActualTare = GetValidDecimal(view.ActualTare, 9999999999.999m);
				cylinder.CompleteTare = GetValidDecimal(view.CompleteTare, 9999999999.999m);
				cylinder.StampedFor = view.StampedFor;

				cylinder.CertifNumber = view.CertifNumber;
				cylinder.ManufBatch = view.ManufBatch;
				cylinder.OriginCode = view.OriginCode;
				cylinder.ValveSerNumber = view.ValveSerNumber;

				ResetTempBCFlag(cylinder);

				IValidator validator = ValidatorFactory.Instance.GetValidator(cylinder);
				validator.Validate(Transaction.Transactions.MasterdataMaintenance);
				if (validator.HasErrors)
				{
					try
					{
						// The scanned deliverable, or this action when there is none, is passed as
						// context. A false result keeps the user here, and GotoMdmException leaves
						// without any dialog.
						if (!ErrorsHandled(session.ScannedDeliverable == null ? (object)this : session.ScannedDeliverable, validator.Errors, Transaction.Transactions.MasterdataMaintenance, cylinder))
						{
							view.SetInputFocus();
							return;
						}
					} catch (GotoMdmException) {
						return;
					}
				}

				// This runs after validation and before saving, so a customer name filled in here
				// is saved with the rest.
				SetTextOnCyl();

				// A temporary barcode sends the user to change it before anything is saved.
				if (session.BarcodeFormatter.IsBarcodeTemporary(cylinder))
				{
					Navigate("mdmChangeBarcodeView");
					return;
				}

				// Save Container
				if (cylinder.PropertyChanged)
				{
					// SAP MDM GI Buchung wird nur beim ersten Speichern durchgeführt
					bool mdm = cylinder.ContainerId.Equals(string.Empty) && cylinder.BookSapGoodsReceipt;

					if (session.SaveContainer(cylinder))
					{
						// The flag is cleared so a second OK without edits does not save again.
						cylinder.PropertyChanged = false;

						if (mdm)
						{
							// A failed booking is only logged at debug level; the save stands and
							// the flow continues.
							try
							{
								var operation = new ContainerMdmBookSapGoodsReceiptOperation();
								var command = new ContainerMdmBookSapGoodsReceipt(operation, cylinder);
								WorkflowController controller = new WorkflowController(command);
								controller.Process();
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
			}
			catch (System.FormatException fe)
			{
				BabelDialog.Show(manager.GetString("ERROR_NOT_ALL_CONTAINERDATA_SPECIFIED"));
				log.Debug("MdmInputCylinderDataAction - OkClicked", fe);
				view.SetInputFocus();
				return;
			}
			catch (MaxValueException mve)
			{
				BabelDialog.Show(string.Format(manager.GetString("ERROR_INVALID_VALUE"), mve.Value.ToString()));
				return;
			}
			catch (InvalidCustomerNumberException)
			{
				// The customer number is cleared on the cylinder only, with no dialog, and the
				// user stays on the screen.
				cylinder.CustomerNumber = string.Empty;
				return;
			}
			catch (Exception e)
			{
				BabelDialog.Show(e.Message);
				log.Error("MdmInputCylinderDataAction - OkClicked", e);
				view.SetInputFocus();
				return;
			}

			// Outside Testing the cylinder's lock is released. In Testing it is kept as the
			// session's template container instead.
			if (session.Transaction.Transaction != Transaction.Transactions.Testing)
			{
				session.UnlockContainer(cylinder);
			}
			else
			{
				session.TemplateContainer = cylinder;
			}

			if(session.ScannedTemporaryContainer != null)
			{
				// On Yes with a successful mapping, the scanned container's lock fields and
				// offline flag are cleared and the user goes on to change the barcode. On Yes with
				// a failed mapping it returns without navigating. On No it falls through to the
				// normal return.
				DialogResult result = BabelDialog.Show(String.Format(manager.GetString("DIALOG_MAP_TEMPORARY_CONTAINER"), session.ScannedTemporaryContainer.Barcode, session.ScannedContainer.Barcode), session.ScannedTemporaryContainer.Barcode, MessageBoxButtons.YesNo);
				if (result.Equals(DialogResult.Yes))
				{
					if (session.MapContainer(session.ScannedTemporaryContainer, session.ScannedContainer))
					{
						session.ScannedContainer.LockNumber = session.ScannedContainer.LockType = session.ScannedContainer.LockUser = session.ScannedContainer.LockUserType = string.Empty;
						session.ScannedContainer.CheckResult.OfflineFlag = string.Empty;
						session.ScannedTemporaryContainer = null;
						Navigate("mdmChangeBarcodeView");
						return;
					}
					return;
				}
			}

			// The user returns to a marked step when one is set, otherwise one step back in the
			// history.
			if (Navigator.HasReturnMark())
			{
				Navigator.BackToLastMark();
			}
			else
			{
				Navigator.HistoryStepBack();
			}
		}

		/// <summary>
		/// A blank field gives -1, and text that will not parse also gives -1, with no error. A
		/// value above MaxValue throws; a MaxValue of zero or less turns the check off. Example:
		/// "12.5" gives 12.5, while "1000" with a limit of 999.99 throws MaxValueException(1000).
		/// </summary>
		private decimal GetValidDecimal(string val, decimal MaxValue)
		{
			decimal returnValue = -1;

			if (val.Equals(string.Empty))
			{
				return returnValue;
			}

			try
			{
				returnValue = decimal.Parse(val, CultureInfo.CreateSpecificCulture("en-US"));
				if (MaxValue > 0)
				{
					if (returnValue > MaxValue)
					{
						throw new MaxValueException(returnValue);
					}
				}
				return returnValue;
			}
			catch (MaxValueException)
			{
				// Rethrown so the catch-all below does not turn an over-limit value into -1.
				throw;
			}
			catch
			{
				return -1;
			}
		}

		/// <summary>
		/// Zero and -1 are both shown as an empty field, so a blank field reloads as blank, and a
		/// stored zero shows as blank too. Example: 200.5 becomes "200.5" with a dot under en-US.
		/// </summary>
		private string SetValidDecimal(decimal val)
		{
			if ((val == 0) || (val == -1))
			{
				return string.Empty;
			}

			return val.ToString(CultureInfo.CreateSpecificCulture("en-US"));
		}

		/// <summary>
		/// The lists are cleared and refilled before the cylinder is checked, so they are populated
		/// even when the cylinder is missing and the method steps back.
		/// </summary>
		protected void InitData()
		{
			view.ClearStampedFor();
			view.ClearTextOnCyls();
			view.ClearManufacturerNames();

			cylinder = session.ScannedCylinder;

			foreach (CompanyIdentification company in session.Companies)
			{
				view.AddToStampedFor(company.CompanyCode + " " + company.CompanyName);
			}
			// A single-space entry is added after the companies.
			view.AddToStampedFor(" ");

			foreach (TextOnCyl textOnCyl in session.TextOnCyls)
			{
				view.AddToTextOnCyl(textOnCyl.Description);
			}

            foreach (string manufacturerName in session.GetManufacturerIdNames())
            {
                view.AddManufacturerName(manufacturerName);
            }
            
            if (cylinder == null)
			{
				BabelDialog.Show(manager.GetString("ERROR_UNEXPECTED"));
				log.Error("unexpected error: session.ScannedCylinder is null");
				Navigator.HistoryStepBack();
				return;
			}

			// The cylinder's own text is added so the list can show it even when the session list
			// lacks it.
			view.AddToTextOnCyl(cylinder.TextOnCyl);

			// When the session barcode differs from the cylinder's, the change-barcode workflow
			// runs. PropertyChanged is then cleared, so the barcode change alone does not trigger
			// a save. If the change fails, the cylinder, session and view all return to the
			// original barcode.
			if (!(cylinder.Barcode.Equals(session.Barcode)))
			{
				string origBarcode = cylinder.Barcode;
				try
				{
					ChangeBarcodeOperation operation = new ChangeBarcodeOperation();
					ChangeBarcode command = new ChangeBarcode(operation, cylinder, session.Barcode);
					WorkflowController controller = new WorkflowController(command);
					controller.Process(false);
					cylinder.PropertyChanged = false;
				}
				catch (BarcodeChangeFailedException)
				{
					cylinder.Barcode = session.Barcode = view.Barcode = origBarcode;
				}
				catch (Exception ex)
				{
					BabelDialog.Show(String.Format("unexpected excepion occurs: {0}", ex.Message));
				}
			}

			view.Barcode = session.Barcode;

			ProductDescription productDescription = null;

		    view.ProductVisible = true;
			// The description is taken in the UI language and left empty when the product or that
			// language's description is missing.
			if (cylinder.EmptyProduct != null && (productDescription = cylinder.EmptyProduct.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName)) != null)
			{
				view.ProductDescription = productDescription.Description;
			}
			else
			{
				view.ProductDescription = string.Empty;
			}

			view.MaterialNumber = cylinder.MatNrEmpty;
			view.TextOnCyl = cylinder.TextOnCyl;
			view.ContainerNumber = cylinder.ContainerNumb;
            // An empty manufacturer id is replaced by "99" on the cylinder object itself before
            // the name lookup.
            if (cylinder.ManufacturerId.Equals(string.Empty))
            {
                cylinder.ManufacturerId = "99";
            }
            view.ManufacturerName = session.GetManufacturerIDName(cylinder.ManufacturerId);
            view.ManufCylNr = cylinder.ManufCylNr;
			view.WorkingPressure = SetValidDecimal(cylinder.WorkingPressure);
			view.TestPressure = SetValidDecimal(cylinder.TestPressure);
			view.WaterCapa = SetValidDecimal(cylinder.WaterCapa);
			view.Weight = SetValidDecimal(cylinder.Weight);
			view.ActualTare = SetValidDecimal(cylinder.ActualTare);
			view.CompleteTare = SetValidDecimal(cylinder.CompleteTare);
			view.ManufDate = cylinder.ManufDate;
			view.NextImpDate = cylinder.NextImpDate;
			// The stamped-for field is shown as code, a space and the company name, the same
			// format used for the list entries above.
			view.StampedFor = cylinder.StampedFor + " " + session.GetCompanyName(cylinder.StampedFor);

			view.CertifNumber = cylinder.CertifNumber;
			view.ManufBatch = cylinder.ManufBatch;
			view.OriginCode = cylinder.OriginCode;
			view.CustomerNumber = cylinder.CustomerNumber;
			view.ValveSerNumber = cylinder.ValveSerNumber;

			// Customer number entry is hidden for a stored, non-customer-owned cylinder that has
			// an empty product, unless the parameter allows it.
			if (!cylinder.IsCustomerOwned && cylinder.EmptyProduct != null && !cylinder.ContainerId.Equals(String.Empty) && (!session.User.ParameterActive("ALLOW_CONTAINER_MESSER2_CUSTOM")))
			{
				view.CustomerNumberVisible = false;
			}
			else
			{
				view.CustomerNumberVisible = true;
			}

			SetConfigurableVisibility();
			SetValveSerNumberVisibility(cylinder.FullProduct);

			view.Refresh();
		}

		/// <summary>
		/// The screen configuration can only hide the customer number further, never show it again
		/// after InitData hid it. The test date is always among the extra fields, and the metrics
		/// start from none before the configured ones are added.
		/// </summary>
		protected void SetConfigurableVisibility()
		{
			if(view.CustomerNumberVisible)
			{
				view.CustomerNumberVisible = session.MdmScreenPropertyIsVisible(MdmScreenConfig.CustomerNumber);
			}
			view.ManufCylNumberVisible = session.MdmScreenPropertyIsVisible(MdmScreenConfig.ManufCylNumber);
			view.TextOnCylVisible = session.MdmScreenPropertyIsVisible(MdmScreenConfig.TextOnCyl);

			MdmInputCylinderDataView.VisibleExtraData extraData = MdmInputCylinderDataView.VisibleExtraData.TestDate;
			if (session.MdmScreenPropertyIsVisible(MdmScreenConfig.ManufDate))
			{
				extraData |= MdmInputCylinderDataView.VisibleExtraData.ManufaturerDate;
			}
			if (session.MdmScreenPropertyIsVisible(MdmScreenConfig.CertifNumber))
			{
				extraData |= MdmInputCylinderDataView.VisibleExtraData.CertifNumber;
			}
			if (session.MdmScreenPropertyIsVisible(MdmScreenConfig.ManufBatch))
			{
				extraData |= MdmInputCylinderDataView.VisibleExtraData.ManufacturerBatch;
			}
			if (session.MdmScreenPropertyIsVisible(MdmScreenConfig.OriginCode))
			{
				extraData |= MdmInputCylinderDataView.VisibleExtraData.OriginCode;
			}
			if (session.MdmScreenPropertyIsVisible(MdmScreenConfig.Valvesernumber))
			{
				extraData |= MdmInputCylinderDataView.VisibleExtraData.ValveSerNumber;
			}
			view.VisibleExtraDatas = extraData;

			MdmInputCylinderDataView.VisibleMetric metric = 0;
			if (session.MdmScreenPropertyIsVisible(MdmScreenConfig.WorkingPressure))
			{
				metric |= MdmInputCylinderDataView.VisibleMetric.WorkingPressure;
			}
			if (session.MdmScreenPropertyIsVisible(MdmScreenConfig.WaterCapa))
			{
				metric |= MdmInputCylinderDataView.VisibleMetric.WaterCapa;
			}
			if (session.MdmScreenPropertyIsVisible(MdmScreenConfig.Weight))
			{
				metric |= MdmInputCylinderDataView.VisibleMetric.Weight;
			}
			if (session.MdmScreenPropertyIsVisible(MdmScreenConfig.ActualTare))
			{
				metric |= MdmInputCylinderDataView.VisibleMetric.ActualTare;
			}
			if (session.MdmScreenPropertyIsVisible(MdmScreenConfig.TestPressure))
			{
				metric |= MdmInputCylinderDataView.VisibleMetric.TestPressure;
			}
			if (session.MdmScreenPropertyIsVisible(MdmScreenConfig.CompleteTare))
			{
				metric |= MdmInputCylinderDataView.VisibleMetric.CompleteTare;
			}
			view.VisibleMetrics = metric;

		}

		/// <summary>
		/// A product that is not a full product is replaced by the full product mapped to it before
		/// the check.
		/// </summary>
		protected void SetValveSerNumberVisibility(Product product)
		{
			Product mappedProduct = product;

			// if custom product mapped to empty product, find mapped full product
			if(product != null && !product.IsFull)
			{
				mappedProduct = session.GetProduct(session.ProductMapper.GetFull(product.ProductNumber));
			}

			// visible if product is always batched or valvesernumber already set
			view.ValveSerNumberVisible =
				session.MdmScreenPropertyIsVisible(MdmScreenConfig.Valvesernumber) &&
					((mappedProduct != null && mappedProduct.IsAlwaysBatched) || session.User.ParameterActive("MDM_VALVE_SERIAL_ALL_PRODUCTS")) || 
					!view.ValveSerNumber.Equals(string.Empty);
			view.Refresh();
		}

		/// <summary>
		/// On each material number change, the product description and the valve serial visibility
		/// are updated. An unknown number clears the description and passes a null product.
		/// </summary>
		protected void ProductNumberChanged()
		{
			Product product = session.GetProduct(view.MaterialNumber);
			if (product != null)
			{
				ProductDescription productDescription = product.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName);
				view.ProductDescription = productDescription != null ? productDescription.Description : string.Empty;
			}
			else
			{
				view.ProductDescription = string.Empty;
			}
			SetValveSerNumberVisibility(product);
		}

		protected void TextOnCylChanged()
		{
		}

		/// <summary>
		/// Only for a customer-owned cylinder with no text: the first contact marked IsAg whose
		/// KunNr2 equals the customer number in internal format supplies Name1. The cylinder is
		/// then flagged as changed so the save step runs.
		/// </summary>
		private void SetTextOnCyl()
		{
			string KunNr2 = StringUtil.ConvertCustomerNumberToInternalFormat(cylinder.CustomerNumber);

			if (cylinder.IsCustomerOwned && cylinder.TextOnCyl.Equals(String.Empty))
			{
				Customer customer = session.GetCustomer(cylinder.CustomerNumber, string.Empty, string.Empty);
				if (customer != null)
				{
					foreach (CustomerContact customerContact in customer.Contacts)
					{
						if (customerContact.IsAg && customerContact.KunNr2.Equals(KunNr2))
						{
							cylinder.TextOnCyl = customerContact.Name1;
							cylinder.PropertyChanged = true;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// The search uses the typed customer number and "WE". If the user aborts, the field is
		/// left unchanged. Otherwise the field takes the number the search stored in the session.
		/// </summary>
		private void SearchCustomerClicked()
		{
			try
			{
				SearchCustomerOperation operation = new SearchCustomerOperation();
				ICommand command = new SearchCustomer(operation, view.CustomerNumber, "WE");
				WorkflowController controller = new WorkflowController(command);
				controller.Process();
			}
			catch (ActionAbortedException)
			{
				return;
			}
				view.CustomerNumber = session.FoundCustomerNumber;
		}
		#endregion

	}
}
