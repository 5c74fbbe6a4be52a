/*
 * Runs the scanning step of a fill batch. Each scanned or typed barcode is looked up, validated
 * for filling and added to session.FillBatch. The on-screen list is rebuilt from the batch after
 * each scan that is handled fully. OkClicked sends the barcode through the ContainerScanned
 * workflow and reads the result from session.ScannedContainer or session.ScannedUntracked. The
 * container is then validated and passed to the FillContainer workflow. Lookup failures lead to
 * dialogs, master-data screens or a scanner reset. ChargeCompleteClicked chooses the next screen
 * from the first container and the batch settings. Storno and cancel clear the batch.
 */
#region

using System;
using System.Collections.Generic;
using Vallalor.Babel.Config;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Utils.Logger;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Controls;

#endregion

namespace Vallalor.Babel.Action
{
	/// <summary>
	/// Description: Business Logic class for fillScanBarcodeView
	/// </summary>
	public class FillScanBarcodeAction : AContainerAction
	{
		#region Fields
		/// <summary>
		/// Set in Perform; all handlers read it.
		/// </summary>
		private FillScanBarcodeView view;
		
		// text strings
        private BabelResourceManager manager = BabelResourceManager.Instance;
				
		// global session data (application data)
		private BabelSession session = BabelSession.Instance;
		
		// logger
		private static readonly ILogger log = LogManager.GetLogger();

        /// <summary>
        /// InitData points this at session.FillBatch.Container. ChargeCompleteClicked hands it to
        /// the complete workflow and uses its first element to pick the next screen.
        /// </summary>
        private List<IBatchable> container;

		#endregion

		#region IActionController Member

		public override void Navigate(string nextView)
		{
			view.Hide();
			Navigator.Call(nextView);
		}
		
		public override void Perform(BabelView view)
		{
			// fill view with values and assign to local variable
			this.view = view as FillScanBarcodeView;

			// fill titel, message and textboxes
            Navigator.ActionText = manager.GetString("SCANCYLINDER");
			// Escape cancels the batch (see CancelClicked) and Enter submits the barcode field.
			Navigator.EscapeHandler = new Navigator.EscapeActionHandler(this.CancelClicked);
			Navigator.EnterHandler = new Navigator.EnterActionHandler(this.OkClicked);

			this.view.Show();

			// fill labels and ButtonTexts on the view
			this.view.OkButtonText = manager.GetString("OK");
			this.view.BarcodeLabelText = manager.GetString("BARCODE");
			this.view.MessageLabelText = manager.GetString("UNREADABLEBARCODE");
			this.view.ChargeStornoButtonText = manager.GetString("CHARGESTORNO");
			this.view.ChargeCompleteButtonText = manager.GetString("CHARGECOMPLETE");
			this.view.AutomaticCrossBorderMovementCheckBoxText = manager.GetString("AUTO_CBM");

			this.view.BarcodeListTitle = manager.GetString("SCANNEDCYLINDERS");

            // fill product description label
		    this.view.ProductDescriptionLabelText = session.FillBatch.IsProductSpecified 
                    ? session.FillBatch.GetFilling().Product.GetProductDescription().Description 
                    : session.FillBatch.ProductGroup.GetDescription();

		    // A user without the CrossBorderMovement transaction gets no checkbox, and the batch
		    // flag is forced to false, so such a batch never carries the automatic setting.
		    if (session.User.Credentials.IsValidTransaction(Transactions.CrossBorderMovement))
			{
				this.view.AutoCBMCheckBoxChecked = session.FillBatch.AutoCrossBorderMovement;
				this.view.AutoCBMCheckBoxVisible = true;
			}
			else
			{
				this.view.AutoCBMCheckBoxChecked = session.FillBatch.AutoCrossBorderMovement = false;
				this.view.AutoCBMCheckBoxVisible = false;
			}
			
			// The view is reused, so the handlers are attached only while none are set.
			if (this.view.OkButtonClicked == null)
			{
				this.view.OkButtonClicked += new FillScanBarcodeView.OkButtonClickedEventHandler(this.OkClicked);
				this.view.ChargeStornoButtonClicked += new FillScanBarcodeView.ChargeStornoButtonClickedEventHandler(this.ChargeStornoClicked);
				this.view.ChargeCompleteButtonClicked += new FillScanBarcodeView.ChargeCompleteButtonClickedEventHandler(this.ChargeCompleteClicked);
				this.view.AutomaticCrossBorderMovementButtonClicked += new FillScanBarcodeView.AutomaticCrossBorderMovementButtonClickedEventHandler(this.AutomaticCrossBorderMovementClicked);
			}
			
			this.InitData();
		}

		#endregion
		
		#region Events
		/// <summary>
		/// Scanner input is written into the barcode field first because OkClicked reads the
		/// barcode from the view.
		/// </summary>
		protected override void BarcodeScanned(string barcode)
		{
			view.Barcode = barcode;
			this.OkClicked();
		}

		protected void InitData()
		{
			// On each call the scanner is re-enabled, the field is cleared and focused, the
			// untracked flag is reset, and the container type being searched is set to the batch's
			// required type.
			this.ResetScanner();
			this.view.ClearBarcodes();
            session.FillBatch.TrackedUsedAsUntracked = false;

            // define container type that we are searching!
		    session.SelectedContainerType = session.FillBatch.RequiredContainerType;

			container = session.FillBatch.Container;
			// The list on screen is rebuilt from the batch, so it always matches
			// session.FillBatch.Container.
			foreach (IContainer c in container)
			{
				this.view.AddBarcode(c.Barcode);
			}
			this.view.SetListViewHeaderText();
		}

		private void ResetScanner()
		{
			this.SetScanner(true);
			this.view.Barcode = string.Empty;
			this.view.SetInputFocus();
		}
		
		protected void OkClicked()
		{
			try
			{
				ContainerScannedOperation fillScanOp = new ContainerScannedOperation();
			    // The boolean after the company code is true when the user parameter
			    // ALLOW_UNTRACKED_TRACKED_EMPTY is empty and the filling's product is not ice-bin
			    // content or there is no filling, or when the batch already holds a container. For
			    // example, with the parameter set and an empty batch it is false; once one
			    // container is in the batch it is true.
			    ICommand fillScanCmd = new ContainerScanned(fillScanOp, view.Barcode, ContainerType.None, string.Empty, // company code for ecc6
			        (session.User.GetParameterValue("ALLOW_UNTRACKED_TRACKED_EMPTY").Equals(string.Empty)
			         && (session.FillBatch.GetFilling() == null || !session.FillBatch.GetFilling().Product.IsIceBinContent))
			            || session.FillBatch.Container.Count != 0, true, // force stock load for all containers
			        true); // force stock load for all filled containers
				WorkflowController controller = new WorkflowController(fillScanCmd);
				controller.Process(false);

				// A tracked container was found, so it is validated for filling before it is
				// added.
				if (session.ScannedContainer != null)
				{
					IValidator validator = ValidatorFactory.Instance.GetValidator(session.ScannedContainer);
					validator.Validate(Transactions.Filling);

					if (validator.HasErrors)
					{
						try
						{
					    	// If ErrorsHandled returns false the scan is dropped and the scanner
					    	// reset. GotoMdmException leaves without a reset.
					    	if (!ErrorsHandled(this, validator.Errors, Transactions.Filling, session.ScannedContainer))
							{
								ResetScanner();
								return;
							}
						}
						catch (GotoMdmException)
						{
							return;
						}
					}

					FillContainerOperation fillOp = new FillContainerOperation();
					// The command and controller variables are reused for the second workflow,
					// which adds the scanned container to the batch.
					fillScanCmd = new FillContainer(fillOp, session.FillBatch, session.ScannedContainer, this);
					controller = new WorkflowController(fillScanCmd);
					controller.Process(false);
				}
				else if (session.ScannedUntracked != null && session.ScannedUntracked.Product.Equals(session.FillBatch.GetFilling().Product))
				{
					// An untracked scan whose product matches the filling's product is cleared
					// from the session, and the user moves to quantity entry instead of the list
					// being rebuilt.
					session.ScannedUntracked = null;
					Navigate("glEnterQuantityView");
					return;
				}
			}
			catch (InvalidStorageLocationException)
			{
				// Each handled lookup failure here and below returns before InitData runs, so the
				// list stays unchanged.
				BabelDialog.Show(manager.GetString("INVALID_STORAGE_LOCATION"));
				ResetScanner();
				return;
		
			}
			catch (LegacyMappingException)
			{
				ResetScanner();
				return;
			}
			catch (WasConnectionErrorException)
			{
				ResetScanner();
				return;
			}
			catch (ContainerLockedException)
			{
				ResetScanner();
				return;
			}
			catch (EmptyBarcodeException e)
			{
				// Only users with the MasterdataMaintenance transaction are sent to master data;
				// other users stay on the screen without a scanner reset. SetMark records where to
				// return. A batch with a specified product goes to container search, and any other
				// batch goes to container-type selection.
				if (session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance))
				{
					Navigator.SetMark();
					if (session.FillBatch.IsProductSpecified)
					{
						Navigate("mdmSearchContainerView");
					}
					else 
					{
						Navigate("mdmSelectContainerTypeView");
					}
				}

				log.Debug("FillScanBarcodeAction - OkClicked", e);
				return;
			}
			catch(NoContainerFoundException)
			{
                // The scanned barcode is passed on to HandleNoContainerFound.
                HandleNoContainerFound(view.Barcode);
				return;
			}
			catch (Exception e)
			{
				log.Debug("FillScanBarcodeAction - Unexpected Exception:", e);
				ResetScanner();
				return;
			}
			
			// Reached only when the scan went through fully, so the new container appears in the
			// list.
			this.InitData();
		}

		protected void ChargeStornoClicked()
		{
			// Storno empties the batch and returns to the previous screen.
			session.FillBatch.Clear();
			Navigator.HistoryStepBack();
		}
		
		protected void ChargeCompleteClicked()
		{
			// With nothing scanned there is nothing to complete, and the user goes straight to
			// station and product selection.
			if (view.BarcodeCount > 0)
			{
                // For a batch-managed batch the medical confirmation must be answered Yes,
                // otherwise completion stops here.
                if (!ShowFillMedicalDialog())
                {
                    return;
                }

				try
				{
					FillScanBarcodeCompleteOperation fillScanCompleteOp = new FillScanBarcodeCompleteOperation();
				    ICommand fillScanCompleteCmd = new FillScanBarcodeComplete(fillScanCompleteOp, container);
					WorkflowController controller = new WorkflowController(fillScanCompleteCmd);
					controller.Process(false);

				    // Only the first container decides the route for the whole batch. A cylinder
				    // goes to palletising unless FILLING_NO_PALLETISATION is active, an ice bin
				    // goes to quantity entry, and a batch-managed batch goes to batch-number
				    // entry. Any other batch is completed here.
				    if (container[0].IsCylinder && !session.User.ParameterActive("FILLING_NO_PALLETISATION"))
				    {
				        Navigate("fillPalletisingView");
				    }
                    else if (container[0].IsIceBin)
                    {
				        Navigate("fillIcebinEnterQuantityView");
                    }
				    else if (session.FillBatch.IsBatchManaged)
					{
						Navigate("fillEnterBatchNumberView");
					}
					else
					{
						// complete filling op
						try
						{
							CompleteFillingOperation compleFillingOp = new CompleteFillingOperation();
						    ICommand compleFillingCmd = new CompleteFilling(compleFillingOp, session.FillBatch);
							controller = new WorkflowController(compleFillingCmd);
							controller.Process(false);
							// The batch is removed from the session only after CompleteFilling
							// succeeded.
							session.FillBatch = null;
							// change view
							Navigate("fillInputStationProductView");
							return;
						}
						catch (ActionAbortedException)
						{
							BabelDialog.Show(manager.GetString("ERROR_COMPLETE_FILLING"));
							// If completion is aborted the error is shown and the scan view
							// reopens with the batch still in the session.
							Navigate("fillScanBarcodeView");
							return;
						}
					}
				}
				catch (Exception e)
				{
					// Other failures are only logged, and the user stays on this screen.
					log.Error("FillScanBarcodeAction - ChargeCompleteClicked", e);
				}
			}
			else
			{
				Navigate("fillInputStationProductView");
			}
		}

		protected void AutomaticCrossBorderMovementClicked(bool active)
		{
			// The checkbox state is written straight into the batch.
			session.FillBatch.AutoCrossBorderMovement = active;
		}

		protected void SearchFinished()
		{
			Navigate("fillScanBarcodeView");
		}

		#endregion

		public override void CancelClicked()
		{
			
			// The batch is emptied before the base cancel runs.
			session.FillBatch.Clear();

			base.CancelClicked();
		}
  
        private bool ShowFillMedicalDialog()
        {
            
            // Only a batch-managed batch needs confirmation. If the FILLING_MED text is missing,
            // or the answer is anything but Yes, completion stops; any other batch always
            // continues.
            if (session.FillBatch.IsBatchManaged)
            {
                CompanyCodeSpecificText textMRC = session.GetText("FILLING_MED");

                if (textMRC != null)
                {
                    DialogResult result = BabelDialog.Show(textMRC.FormattedText, string.Empty, MessageBoxButtons.YesNo);

                    switch (result)
                    {
                        case DialogResult.No:
                            return false;
                        case DialogResult.Yes:
                            return true;
                        default:
                            return false;
                    }
                }
                else
                    return false;
            }

            return true;
        }
        
	}
}
