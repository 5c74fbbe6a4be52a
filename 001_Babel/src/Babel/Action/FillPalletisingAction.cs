/*
 * Drives the step after filling where the operator scans a pallet to hold the cylinders of the
 * filled batch in session.FillBatch. Perform wires the view's buttons, the Enter and Escape keys
 * and the scanner; a scan fills the barcode field and runs OkClicked directly. OkClicked resolves
 * the barcode to session.ScannedPallet through a workflow command and validates it for
 * palletisation. It can then break an occupied pallet, checks capacity against the batch and adds
 * the cylinders. Both a successful OK and the No button end in the parameterless Navigate, which
 * either asks for a batch number or completes filling and clears session.FillBatch.
 */
#region System

using System;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;

#endregion

#region Vallalor

using Vallalor.Utils.Logger;

#endregion

#region Babel

using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.View;

#endregion

namespace Vallalor.Babel.Action
{
    public class FillPalletisingAction : AContainerAction
    {
        #region Attributes

		private static readonly ILogger log = LogManager.GetLogger();
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;
        /// <summary>
        /// Set by Perform from the view it is given; every other method dereferences it, so they
        /// only work after Perform has received a FillPalletisingView (the as cast yields null for
        /// any other view).
        /// </summary>
        private FillPalletisingView view;

        #endregion

        #region Methods

        /// <summary>
        /// Hides this screen before handing control to the navigator; every screen change in this
        /// class, including the parameterless Navigate, goes through here.
        /// </summary>
        public override void Navigate(string nextView)
        {
            this.view.Hide();
            Vallalor.Babel.Navigation.Navigator.Call(nextView);        
        }

        public override void Perform(BabelView view)
        {
            this.view = view as FillPalletisingView;

            Vallalor.Babel.Navigation.Navigator.ActionText = manager.GetString("MODHEAD_PALLETIZE");

            // Escape goes to CancelClicked from the base class and Enter to the same handler as
            // the OK button; assigning them on every Perform replaces whatever handlers the
            // previous screen set.
            Vallalor.Babel.Navigation.Navigator.EscapeHandler = new Vallalor.Babel.Navigation.Navigator.EscapeActionHandler(this.CancelClicked);
            Vallalor.Babel.Navigation.Navigator.EnterHandler = new Vallalor.Babel.Navigation.Navigator.EnterActionHandler(this.OkClicked);

            this.view.Show();

            this.view.MessageLabelText = manager.GetString("DIALOG_PALLETIZE_CYLINDER");
            this.view.BarcodeLabelText = manager.GetString("PALLET_BARCODE");
            this.view.NoButtonText = manager.GetString("OK");
            this.view.NoButtonText = manager.GetString("NO");

            // The view keeps its subscribers between visits, so handlers are attached only while
            // OkButtonClicked is still null; subscribing on every Perform would run OkClicked once
            // per subscription on a single click.
            if( this.view.OkButtonClicked == null )
            {
                this.view.OkButtonClicked += new FillPalletisingView.OkButtonClickedEventHandler(OkClicked);
                this.view.NoButtonClicked += new FillPalletisingView.NoButtonClickedEventHandler(NoClicked);
            }
            this.view.SetInputFocus();

            // Re-arms the scanner and clears any barcode left over from an earlier visit.
            SetScanner(true);
            this.view.Barcode = string.Empty;
        }

        /// <summary>
        /// OnScan declaration, will be called from scanner if a barcode has been scanned
        /// </summary>
        /// <param name="barcode">the scanned barcode</param>
        protected override void BarcodeScanned(string barcode)
        {
            this.view.Barcode = barcode;
            // A scan counts as confirmation, so no separate OK press is needed after scanning.
            OkClicked();
        }

        protected void OkClicked()
        {
            try
            {
                //Gebindenummer hinterlegen ( mit prüfung pallet )
                ContainerScannedOperation operation = new ContainerScannedOperation();
                // The command is told to expect a pallet, and the WrongContainerTypeException
                // handler below reports the scanned type against the pallet type; everything after
                // Process reads the result from session.ScannedPallet.
                ICommand command = new ContainerScanned(operation, view.Barcode, ContainerType.Pallet, String.Empty, true);

                WorkflowController controller = new WorkflowController(command);
                // Cleared before Process, so a failed lookup that jumps to a catch block already
                // leaves an empty field for the next scan.
                view.Barcode = String.Empty;
                controller.Process(false);

                //Inhaltsprüfung auf Palette
                IValidator validator = ValidatorFactory.Instance.GetValidator(session.ScannedPallet);
                validator.Validate(Vallalor.Babel.Transaction.Transactions.Palletisation);

                if (validator.HasErrors)
                {
                    try
                    {
                        // False means the operator did not get past the validation errors, so the
                        // field is cleared and the scanner re-armed for another pallet;
                        // GotoMdmException ends the method without re-arming the scanner.
                        if (!ErrorsHandled(this, validator.Errors, Vallalor.Babel.Transaction.Transactions.None, session.ScannedPallet))
                        {
                            this.view.Barcode = string.Empty;
                            SetScanner(true);
                            return;
                        }
                    }
                    catch (GotoMdmException)
                    {
                        return;
                    }
                }

                // pallet is free and ok
                int maxCylinderQty = int.Parse(session.ScannedPallet.MaxCylinderQuantity);

                // ask 
                if (session.ScannedPallet.Cylinder.Count > 0)
                {
                    // Capacity comes from a string parsed with int.Parse, so a non-numeric value
                    // throws and ends in the generic catch, which logs it. If the pallet already
                    // holds cylinders the operator may break it first; answering No keeps those
                    // cylinders in the capacity check below.
                    DialogResult result = BabelDialog.Show(manager.GetString("DIALOG_BREAK_PALLET"),
                                                            string.Empty,
                                                            MessageBoxButtons.YesNo);

                    if (result.Equals(DialogResult.Yes))
                    {
                        // break pallet
                        BreakPalletOperation bpo = new BreakPalletOperation();
                        // The command and controller variables are reused, so the break runs as
                        // its own workflow after the scan workflow has finished.
                        command = new BreakPallet(bpo, session.ScannedPallet, false);
                        controller = new WorkflowController(command);
                        controller.Process(false);
                    }
                }

                // proof if the cylinders fit on the pallet
                if(session.ScannedPallet.Cylinder.Count + session.FillBatch.Cylinder.Count > maxCylinderQty)
                {
                    // pallet too small for the cylinders
                    BabelDialog.Show(String.Format(manager.GetString("ERROR_PALLET_TO_SMALL"), maxCylinderQty.ToString(), session.ScannedPallet.Cylinder.Count.ToString(), session.FillBatch.Cylinder.Count.ToString()));
                    // Reached when existing plus batch cylinders exceed the maximum, e.g. max 20,
                    // 12 on the pallet and 10 in the batch gives 22 > 20; exactly 20 passes. After
                    // the message the operator picks the next step in PalletDialog.
                    PalletDialogResult result = PalletDialog.Show(10);

                    switch (result)
                    {
                        // break pallet and return
                        case PalletDialogResult.BreakPallet:

                            // A failure while breaking is only logged; in either case the scanner
                            // is re-armed so the pallet can be scanned again.
                            try
                            {
                                BreakPalletOperation bpo = new BreakPalletOperation();
                                command = new BreakPallet(bpo, session.ScannedPallet, false);
                                controller = new WorkflowController(command);
                                controller.Process(false);
                            }
                            catch (Exception exc)
                            {
                                log.Error("FillPalletisingAction - OkClicked", exc);
                            }
                            SetScanner(true);
                            break;

                        // go palletise
                        case PalletDialogResult.GoPalletise:
                            // A return mark is set before leaving, and the new Palletisation built
                            // from the scanned pallet is what the palletising screen works on.
                            Navigator.SetMark();
                            session.Palletisation = new Palletisation(session.ScannedPallet);
                            Navigate("palletScanCylindersView");
                            break;

                        default:
                            break;
                    }
                    
                    // Every dialog choice, including the default, leaves without adding cylinders
                    // or completing filling.
                    return;
                }

                // fill cylinders in pallet
                foreach (Cylinder cyl in session.FillBatch.Cylinder)
                {
                    // Only reached when capacity allows; each batch cylinder is added to the
                    // session's pallet object before filling is finished through Navigate().
                    session.ScannedPallet.Cylinder.Add(cyl);
                }

                // all ok
                Navigate();                        
            }
            catch (LegacyMappingException)
            {
                // These lookup failures leave the already cleared field as it is and only re-arm
                // the scanner.
                SetScanner(true);
            }
            catch (WasConnectionErrorException)
            {
                SetScanner(true);
            }
            catch (WrongContainerTypeException e)
            {
                BabelDialog.Show(string.Format(manager.GetString("WRONG_CONTAINERTYPE_SCANNED"), e.TypeOfContainer, manager.GetString("PALLET")));
                SetScanner(true);
            }
            catch (EmptyBarcodeException)
            {
                // An empty barcode opens the pallet container search when the user has master data
                // maintenance rights; otherwise it only re-arms the scanner.
                if (session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance))
                {
                    Navigator.SetMark();
                    session.SelectedContainerType = ContainerType.Pallet;
                    Navigate("mdmSearchContainerView");
                }
                else
                {
                    SetScanner(true);
                }
            }
            catch (Exception e)
            {
                // NoContainerFoundException is told apart inside the general catch; with
                // maintenance rights the user is sent to the search-or-maintain choice with a
                // return mark set.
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
                        SetScanner(true);
                    }
                }
                else
                {
                    // Any other error is logged and the field cleared, but the scanner is not
                    // re-armed on this path.
                    log.Error("FillPalletisingAction - OkClicked", e);
                    view.Barcode = string.Empty;
                }
            }
         }

        /// <summary>
        /// No skips the pallet and finishes filling exactly as a successful OK does.
        /// </summary>
        protected void NoClicked()
        {
            Navigate();
        }

        /// <summary>
        /// A batch-managed fill still needs a batch number, so completion is left to that screen.
        /// Otherwise filling is completed here and session.FillBatch is set to null only once
        /// Process has returned, then product input is shown.
        /// </summary>
        public void Navigate()
        {
            if (session.FillBatch.IsBatchManaged)
            {
                Navigate("fillEnterBatchNumberView");
            }
            else
            {
                try
                {
                    // complete filling 
                    CompleteFillingOperation operation = new CompleteFillingOperation();
                    ICommand command = new CompleteFilling(operation, session.FillBatch);

                    WorkflowController controller = new WorkflowController(command);
                    controller.Process(false);
                    session.FillBatch = null;

                    Navigate("fillInputStationProductView");

                }
                catch (ActionAbortedException)
                {
                    BabelDialog.Show(manager.GetString("ERROR_COMPLETE_FILLING"));
                    // On an aborted completion the batch stays in the session and this palletising
                    // screen is opened again.
                    Navigate("fillPalletisingView");
                }
            }
           
        }
        #endregion
    }
}
