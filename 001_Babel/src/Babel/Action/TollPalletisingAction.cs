/*
 * Handles the pallet scan step of toll palletising. A scanned or typed pallet barcode is resolved
 * through the ContainerScanned workflow, then validated for palletisation, with errors and
 * incomplete-cylinder warnings passed to ErrorsHandled. The user may break a loaded pallet;
 * capacity is then checked against the scanned purchase order's cylinders before
 * CompleteTollPalletisation runs and navigation steps back. Most failures clear the barcode and
 * re-arm the scanner through the parameterless SetScanner. Empty or unknown barcodes open the
 * master-data views if the user may use them.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Validating.Validators.Exceptions;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Action
{
	public class TollPalletisingAction : AContainerAction
	{
	    private static ILogger log = LogManager.GetLogger();
		/// <summary>
		/// Byte passed to PalletDialog.Show when the pallet is too small for the cylinders.
		/// </summary>
		private const byte PalletisingCommand = 10;
		private BabelResourceManager manager = BabelResourceManager.Instance;
		private BabelSession session = BabelSession.Instance;
		private TollPalletisingView view = null;

		public override void Navigate(string nextView)
		{
			view.Hide();
			Navigator.Call(nextView);
		}

		public override void Perform(BabelView view)
		{
			try
			{
				this.view = view as TollPalletisingView;

				Navigator.ActionText = manager.GetString("MODHEAD_PALLETIZE");
				Navigator.EscapeHandler = new Navigator.EscapeActionHandler(CancelClicked);
				Navigator.EnterHandler = new Navigator.EnterActionHandler(OkClicked);

				this.view.Show();

				this.view.MessageLabelText = manager.GetString("DIALOG_PALLETIZE_CYLINDER");
				this.view.BarcodeLabelText = manager.GetString("PALLET_BARCODE");
                this.view.NoButtonText = manager.GetString("OK");
                this.view.NoButtonText = manager.GetString("NO");

				// Both button handlers are attached together, so checking only the OK subscription
				// keeps either one from being added twice.
				if (this.view.OkButtonClicked == null)
				{
					this.view.OkButtonClicked += new TollPalletisingView.OkButtonClickedEventHandler(OkClicked);
					this.view.NoButtonClicked += new TollPalletisingView.NoButtonClickedEventHandler(NoClicked);
				}

		        this.view.SetInputFocus();
				SetScanner(true);
				this.view.Barcode = string.Empty;
			}
			catch (Exception error)
			{
				throw error;
			}
		}

		/// <summary>
		/// A scanned barcode is written into the field and then goes down exactly the same path as
		/// pressing OK.
		/// </summary>
		protected override void BarcodeScanned(string barcode)
		{
			this.view.Barcode = barcode;
			this.OkClicked();
        }

		protected void OkClicked()
		{
			IncompleteChildException warning = null;
			bool valid = true;

			try
			{
				ICommand command = new ContainerScanned(new ContainerScannedOperation(), view.Barcode, ContainerType.Pallet, String.Empty, true);
				WorkflowController wc = new WorkflowController(command);
				// Cleared once the command already holds the barcode, so the field is empty
				// whichever path follows.
				this.view.Barcode = string.Empty;

				wc.Process(false);
                IValidator validator = ValidatorFactory.Instance.GetValidator(session.ScannedPallet);

                // An IncompleteChildException is kept as a warning so processing continues; any
                // other validation exception goes to the outer handlers.
                try
                {
                    validator.Validate(Transactions.Palletisation);
                }
                catch (IncompleteChildException icEx)
                {
                    warning = icEx;
                }


                try
					{
                    // Pallet-level errors must be absent or accepted by ErrorsHandled; otherwise
                    // the input is reset and nothing more happens.
                    if (!validator.HasErrors || ErrorsHandled(this, validator.Errors, Transactions.None, session.ScannedPallet))
					{
						// Cylinder warnings are checked only when the pallet already holds
						// cylinders. Every failing validator is still passed to ErrorsHandled, and
						// valid stays false once any one of them is not handled.
						if (warning != null && session.ScannedPallet.Cylinder.Count != 0)
						{
							bool validOutcome;
							foreach (CylinderValidator v in warning.Validators)
							{
								if (v.HasErrors)
								{
									validOutcome = ErrorsHandled(this, v.Errors, Transactions.Palletisation, v.Container);
									valid = (!valid) ? false : validOutcome;
								}
							}
						}
						if (!valid)
						{
							SetScanner();
							return;
						}
					}
					else
					{
						SetScanner();
						return;
					}
				}
				catch (GotoMdmException)
				{
					// Returns without clearing the field or re-enabling the scanner.
					return;
				}

				// A non-numeric MaxCylinderQuantity makes int.Parse throw, which the last catch
				// logs before resetting the input.
				int maxPalletQuantity = int.Parse(session.ScannedPallet.MaxCylinderQuantity);
				List<Cylinder> Cylinder2Palletise = (session.ScannedDeliverable as PurchaseOrder).GetCylinders2Palletise();

				// The break is offered before the capacity check, so the count used below is the
				// one after any break.
				if (session.ScannedPallet.Cylinder.Count > 0)
				{
					DialogResult answer = BabelDialog.Show(manager.GetString("DIALOG_BREAK_PALLET"), string.Empty, MessageBoxButtons.YesNo);
					if (answer.Equals(DialogResult.Yes))
					{
						BreakPalletOperation breakPalletOperation = new BreakPalletOperation();
						command = new BreakPallet(breakPalletOperation, session.ScannedPallet, false);
						wc = new WorkflowController(command);
						wc.Process(false);
					}
				}

				// With a maximum of 20, 5 cylinders on the pallet and 18 to palletise, 23 > 20
				// triggers the error; after a break, 0 + 18 passes.
				if (session.ScannedPallet.Cylinder.Count + Cylinder2Palletise.Count > maxPalletQuantity)
				{
					// Pallet ist nicht gross genug, damit die gewünschten Flaschen drauf passen
					BabelDialog.Show(String.Format(manager.GetString("ERROR_PALLET_TO_SMALL"),
						maxPalletQuantity.ToString(),
						session.ScannedPallet.Cylinder.Count.ToString(),
						Cylinder2Palletise.Count.ToString()));
					PalletDialogResult answer = PalletDialog.Show(PalletisingCommand);
					switch (answer)
					{
						case PalletDialogResult.BreakPallet:
							// A failed break is only logged; in both cases the input is reset and
							// the user scans again.
							try
							{
								BreakPalletOperation operation = new BreakPalletOperation();
								command = new BreakPallet(operation, session.ScannedPallet, false);
								wc = new WorkflowController(command);
								wc.Process(false);
							}
							catch (Exception e)
							{
								log.Error("FillPalletisingAction - OkClicked", e);
							}
							SetScanner();
							return;

						case PalletDialogResult.GoPalletise:
							// Marks the history, starts a Palletisation for this pallet and moves
							// on to scanning cylinders one by one.
							Navigator.SetMark();
							session.Palletisation = new Palletisation(session.ScannedPallet);
							Navigate("palletScanCylindersView");
							return;
						default:
							return;
					}
				}

				// An aborted completion resets the input; a LoadPickableException sends the user
				// back to enter the purchase order number.
				try
				{
					CompleteTollPalletisationOperation completeTollPalletisationOperation = new CompleteTollPalletisationOperation();
					command = new CompleteTollPalletisation(completeTollPalletisationOperation, session.ScannedDeliverable as PurchaseOrder, session.ScannedPallet, Cylinder2Palletise);
					wc = new WorkflowController(command);
					wc.Process(false);
				}
				catch (ActionAbortedException)
				{
					SetScanner();
					return;
				}
				catch (LoadPickableException)
				{
					Navigate("tollEnterPoNumberView");
					return;
				}

				// Reached only after a successful completion.
				Navigator.HistoryStepBack();

			}
			catch (LegacyMappingException)
			{
				SetScanner();
			}
			catch (WasConnectionErrorException)
			{
                SetScanner();
			}
			catch (WrongContainerTypeException e)
			{
                BabelDialog.Show(String.Format(manager.GetString("WRONG_CONTAINERTYPE_SCANNED"), e.TypeOfContainer, manager.GetString("PALLET")));
				SetScanner();
			}
			catch (EmptyBarcodeException)
			{
                // An empty barcode opens the master-data search with the pallet type preselected,
                // but only for users allowed that transaction; everyone else just gets the input
                // reset.
                if (session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance))
                {
					Navigator.SetMark();
					session.SelectedContainerType = ContainerType.Pallet;
					Navigate("mdmSearchContainerView");
				}
				else
				{
					SetScanner();
				}
			}
			catch (Exception e)
			{
				// An unknown container goes to the search-or-maintain choice under the same
				// permission rule; any other exception is logged and the input reset.
				if (e is NoContainerFoundException)
				{
					if (session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance))
					{
						Navigator.SetMark();
						session.SelectedContainerType = ContainerType.Pallet;
						Navigate("mdmDecideSearchOrMdmView");
					}
					else
					{
						SetScanner();
					}
				}
				else
				{
					log.Error("FillPalletisingAction - OkClicked", e);
					SetScanner();
				}
			}
		}


		protected void NoClicked()
		{
			Navigator.HistoryStepBack();
		}

		/// <summary>
		/// The common reset: clears the barcode, returns focus to the input and re-enables the
		/// scanner.
		/// </summary>
		protected void SetScanner()
		{
			view.Barcode = string.Empty;
			view.SetInputFocus();
			SetScanner(true);
		}
	}
}
