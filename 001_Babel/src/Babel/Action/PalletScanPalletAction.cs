/*
 * Handles the first step of palletisation. It accepts a pallet barcode, resolves it through the
 * ContainerScanned workflow and validates the resulting pallet. If all errors are handled, it
 * stores a new Palletisation in the session and opens the cylinder scanning screen. EnterClicked
 * (the text field) and BarcodeScanned (the scanner) both funnel into OkClicked. Every rejected
 * scan ends in SetScanner, which re-enables the scanner, clears the barcode field and restores
 * focus, so the user can scan again at once.
 */
using System;
using Vallalor.Babel.Action;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Validating.Validators.Exceptions;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Utils.Logger;


namespace Vallalor.Babel.Action
{
    public class PalletScanPalletAction : AContainerAction
    {
        private PalletScanPalletView view;

        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;

		/// <summary>
		/// Navigates to next view
		/// </summary>
		/// <value><see cref="Navigate"/></value>
		public override void Navigate(string nextView)
		{
			view.Hide();
			Navigator.Call(nextView);
		}

		public override void Perform(BabelView view)
		{
            // Releases every lock the session holds before a new pallet is chosen.
            session.UnlockAll();
			this.view = view as PalletScanPalletView;
            SetScanner();
            Navigator.ActionText = manager.GetString("ENTER_PALLET");
            // One null check guards both subscriptions, so it relies on Cancel having been
            // attached whenever OK was.
            if (this.view.OkClicked == null)
            {
                this.view.OkClicked += new PalletScanPalletView.OkClickedEventHandler(EnterClicked);
                this.view.CancelClicked += new PalletScanPalletView.CancelClickedEventHandler(CancelClicked);
            }
            this.view.OkButtonText = manager.GetString("OK");
			this.view.CancelButtonText = manager.GetString("END");
			this.view.BarcodeLabelText = manager.GetString("BARCODE");
            Navigator.EnterHandler = new Navigator.EnterActionHandler(EnterClicked);
			Navigator.EscapeHandler = new Navigator.EscapeActionHandler(CancelClicked);
			this.view.Show();
		}

		protected void EnterClicked()
		{
			OkClicked(view.Barcode);
        }

		protected override void BarcodeScanned(string barcode)
		{
			OkClicked(barcode);
		}

		protected void OkClicked(string barcode)
        {
            try
            {
                // The workflow resolves the barcode as a pallet. On success, the pallet is read
                // back from session.ScannedPallet further down, not from a return value.
                ContainerScannedOperation containerScannedOperation = new ContainerScannedOperation();
                ContainerScanned containerScannedCommand = new ContainerScanned(containerScannedOperation,
                    barcode, ContainerType.Pallet, "X", true);
                WorkflowController containerScannedController = new WorkflowController(containerScannedCommand);
                containerScannedController.Process(false);                
            }
            catch (EmptyBarcodeException)                                               // EmptyBarcode received
            {
                // An empty barcode opens the master data container search, but only for users
                // authorised for MasterdataMaintenance; all other users just get the scan field
                // reset.
                if (session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance))
                {
                    session.SelectedContainerType = ContainerType.Pallet;
                    Navigate("mdmSearchContainerView");
                } 
                else
                {
                    SetScanner();
                }
                return;
            }
            catch (NoContainerFoundException)                                    // Container was e.g. deleted by MDM operator
            {
                // Calls the override below, which first marks the selected container type as
                // pallet. A false result means nothing took over, so the screen is reset for a new
                // scan.
                if (!HandleNoContainerFound(barcode))
                {
                    SetScanner();
                }
                return;
            }
            catch (WrongContainerTypeException e)
            {
                // The message is filled with the type of container actually scanned and the
                // localized word for pallet.
                BabelDialog.Show(string.Format(manager.GetString("WRONG_CONTAINERTYPE_SCANNED"),
                                    e.TypeOfContainer,
                                    manager.GetString("PALLET")));
                SetScanner();
                return;
            }
            catch (ContainerLockedException)
            {
                SetScanner();
                return;
            }
            catch (LegacyMappingException)
            {
                SetScanner();
                return;
            }
            catch (WasConnectionErrorException)
            {
                // already handled
                SetScanner();
                return;
            }
            catch (Exception e)
            {
                // Any other failure shows the exception message and resets the scan field.
                BabelDialog.Show(string.Format("unexpected excepion occurs: {0}", e.Message));
                SetScanner();
                return;
            }
            
            // Reached only when the scan workflow finished without throwing.
            IContainer pallet = session.ScannedPallet;
            
            // If the workflow left no pallet in the session, the method ends without resetting the
            // scanner.
            if (pallet != null)
            {
                IValidator validator = ValidatorFactory.Instance.GetValidator(pallet);

                // Keeps the IncompleteChildException, so the cylinders' own errors can be handled
                // after the pallet's errors.
                IncompleteChildException incompleteChilds = null;
                bool handled = true;

                try
                {
                    // Only IncompleteChildException is caught here. Any other exception still runs
                    // the finally block below and then propagates.
                    validator.Validate(Transactions.Palletisation);
                }
                catch (IncompleteChildException e)
                {
                    incompleteChilds = e;
                }
                finally
                {
                    try
                    {
                        // Continues if the pallet validated cleanly or if ErrorsHandled accepts
                        // its errors for palletisation; otherwise the scan field is reset.
                        if (!validator.HasErrors || ErrorsHandled(this, validator.Errors, Transactions.Palletisation, pallet))
                        {
                            // Child errors are looked at only when at least one cylinder sits on
                            // the pallet.
                            if (incompleteChilds != null && session.ScannedPallet.Cylinder.Count > 0)   // do nothing on empty pallet
                            {
                                foreach (CylinderValidator childValidator in incompleteChilds.Validators)
                                {
                                    if (childValidator.HasErrors)
                                    {
                                        bool childHandled = ErrorsHandled(this, childValidator.Errors,
                                            Transactions.Palletisation, childValidator.Container);
                                        // Once one child fails, handled stays false, yet
                                        // ErrorsHandled still runs for every later child. For
                                        // example, child results true, false, true leave handled
                                        // false.
                                        handled = (!handled) ? false : childHandled;
                                    }
                                }
                            }
                            if (handled)
                            {
                                // The new Palletisation wraps the scanned pallet and is stored in
                                // the session before the cylinder screen opens.
                                Palletisation palletisation = new Palletisation(session.ScannedPallet);
                                session.Palletisation = palletisation;
                                Navigate("palletScanCylindersView");
                            }
                            else
                            {
                                SetScanner();
                            }
                        }
                        else
                        {
                            SetScanner();
                        }
                    }
                    catch (GotoMdmException)
                    {
                    }
                }
            }
        }
        
        /// <summary>
        /// Resets the screen for the next scan: enables the scanner, empties the barcode field and
        /// focuses the input.
        /// </summary>
        protected void SetScanner()
        {
            SetScanner(true);
            view.Barcode = string.Empty;
            view.SetInputFocus();
        }

        /// <summary>
        /// Overrides functionality of handling container not found.
        /// </summary>
        /// <param name="barcode">Barcode scanned.</param>
        /// <returns>True if information about not found container is handled.</returns>
        public override bool HandleNoContainerFound(string barcode)
        {
            // Marks the selected type as pallet before the base handling runs, so that handling
            // works with pallets.
            session.SelectedContainerType = ContainerType.Pallet;
            return base.HandleNoContainerFound(barcode);
        }
    }
}
