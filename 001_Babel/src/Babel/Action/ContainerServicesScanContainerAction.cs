/*
 * Runs the container-services scan screen. Each barcode, typed or scanned, first goes through a
 * container-scanned workflow and is validated for the container-services transaction, and a second
 * workflow then adds it to the session's container-services set. InitData moves the positions
 * queued in session.ContainerServices into the on-screen list and empties those queues, so it runs
 * again after every successful add. Complete passes the set to the session and leaves only if that
 * call returns true, while both complete and cancel clear the list and reset the set.
 */
using Vallalor.Babel.Configuration;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.Navigation;
using System;
using log = Vallalor.Utils.Logger.LogManager;
using Vallalor.Utils.Logger;
using System.Collections.Generic;
using view = Vallalor.Babel.View;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Controls;
using ops = Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Resources;
using validators = Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow;

namespace Vallalor.Babel.Action
{
    public class ContainerServicesScanContainerAction : AContainerAction
    {
        private static readonly ILogger log = Vallalor.Utils.Logger.LogManager.GetLogger();

        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession        session = BabelSession.Instance;
        /// <summary>
        /// Perform assigns this typed view, and every other member dereferences it, so Perform must
        /// run first.
        /// </summary>
        private view.ContainerServicesScanContainerView view;                
        
        public override void Navigate(string nextView)
        {
            view.Hide();
            Navigator.Call(nextView);
        }

        public override void Perform(BabelView view)
        {
            Navigator.ActionText = manager.GetString("CONTAINER_SERVICES");
            // Clears any container type chosen on an earlier screen before scanning starts here.
            session.SelectedContainerType = ContainerType.None;

            this.view = view as view.ContainerServicesScanContainerView;
            this.view.OkButtonText = manager.GetString("OK");
            this.view.CompleteButtonText = manager.GetString("COMPLETE");
            this.view.BarcodeLabelText = manager.GetString("BARCODE");

            // Perform can run again on the same view instance, and this null check stops the
            // handlers and list columns from being attached twice, which would run OkClicked twice
            // per click.
            if (this.view.OkButtonClickedEvent == null)
            {
                this.view.OkButtonClickedEvent += OkClicked;
                this.view.CompleteButtonClickedEvent += CompleteClicked;                

                List<ContainerListColumn> columns = new List<ContainerListColumn>();
                columns.Add(new ContainerListColumn(ContainerListColumnType.Barcode, 0));                
                columns.Add(new ContainerListColumn(ContainerListColumnType.Material, 100));

                this.view.ContainerList.Init(columns, HardwareType.Instance.LargeScreen);
            }

            // Enter takes the same path as the OK button, and Escape takes the cancel path.
            Navigator.EnterHandler = OkClicked;
            Navigator.EscapeHandler = CancelClicked;

            this.view.Show();
            this.view.SetInputFocus();

            // Headers and data are refreshed on every visit, so positions queued in the session
            // since the last visit show up in the list.
            SetHeaders();
            InitData();
            SetScanner(true);
        }

        protected void InitData()
        {
            // Complete is enabled only while the container-services set reports Ready2Process.
            view.CompleteEnabled = session.ContainerServices.Ready2Process;

            foreach (ContainerListPosition position in session.ContainerServices.AddedContainer)
                view.ContainerList.AddContainer(position);
            // Each queue is emptied once it has been applied, so a later InitData call does not
            // add or remove the same positions again.
            session.ContainerServices.AddedContainer.Clear();

            foreach (ContainerListPosition position in session.ContainerServices.RemovedContainer)
                view.ContainerList.RemoveContainer(position);            
            session.ContainerServices.RemovedContainer.Clear();
        }

        protected void SetHeaders()
        {
            view.ContainerList.SetHeaderTitle(ContainerListColumnType.Barcode, manager.GetString("BARCODE"));
            view.ContainerList.SetHeaderTitle(ContainerListColumnType.ScannedType, manager.GetString("CONTAINER_TYPE"));
            view.ContainerList.SetHeaderTitle(ContainerListColumnType.Material, manager.GetString("MATERIAL"));
            view.ContainerList.SetHeaderTitle(ContainerListColumnType.Description, manager.GetString("DESCRIPTION"));
            view.ContainerList.SetHeaderTitle(ContainerListColumnType.DestinationType, manager.GetString("SCANNED_TYPE"));
        }

        protected override void BarcodeScanned(string barcode)
        {
            // A hardware scan is handled like typing the barcode and pressing OK, and the scanner
            // is re-armed afterwards even when OkClicked returned early.
            view.Barcode = barcode;
            OkClicked();
            SetScanner(true);
        }

        protected void OkClicked()
        {    
            try
            {
                ops.ContainerScannedOperation containerScannedOperation = new ops.ContainerScannedOperation();
                ICommand command = new Vallalor.Babel.Workflow.Command.ContainerScanned(containerScannedOperation, view.Barcode, ContainerType.None, "X", true);
                WorkflowController workflow = new WorkflowController(command);
                workflow.Process(false);

                // The validator is picked for the container now held in session.ScannedContainer
                // and is checked against the container-services transaction.
                validators.IValidator validator = ValidatorFactory.Instance.GetValidator(session.ScannedContainer);
                validator.Validate(Transactions.ContainerServices);
                // If there are errors and ErrorsHandled returns false, the input is cleared and
                // the method returns early, so nothing is added and the scanner is not re-armed
                // here.
                if ( validator.HasErrors && !ErrorsHandled(this, validator.Errors, Transactions.MasterdataMaintenance, session.ScannedContainer) )
                {
                    view.Barcode = string.Empty;
                    view.SetInputFocus();
                    return;
                }

                // The second workflow adds the scanned container to session.ContainerServices, and
                // InitData then copies the queued positions into the list.
                ops.ContainerServicesAddContainerOperation op = new ops.ContainerServicesAddContainerOperation();
                command = new Vallalor.Babel.Workflow.Command.ContainerServicesAddContainer(op, session.ScannedContainer, session.ContainerServices);
                workflow = new WorkflowController(command);
                workflow.Process(false);

                InitData();
            }
            catch(GotoMdmException) 
            { 
                // Returns at once, skipping the field reset below.
                return; 
            }
            catch(ops.Exceptions.EmptyBarcodeException) {}
            catch (ops.Exceptions.NoContainerFoundException)
            { 
                HandleNoContainerFound(view.Barcode); 
            }                        
            catch(ops.Exceptions.LegacyMappingException) {}
            catch(ops.Exceptions.WrongContainerTypeException)
            {
                BabelDialog.Show(manager.GetString("PALLET_NOT_PROCESSABLE"));
            }
            catch(WasConnectionErrorException) {}
            catch(Exception ex)
            {
                log.Error("TestScanContainerAction - OkClicked", ex);
            }

            // Reached after a successful add and after every caught exception except
            // GotoMdmException, and it clears the field for the next scan.
            view.Barcode = string.Empty;
            view.SetInputFocus();
            SetScanner(true);
        }

        protected void CompleteClicked()
        {
            try
            {
                // Navigation and reset happen only when the session accepts the set. On false the
                // screen stays as it is and the list is kept.
                if ( session.SetContainerServices(session.ContainerServices) )
                {
                    Navigate("glSelectApplicationView");
                    // Runs after Navigate, so the list and set are cleared once this screen is
                    // hidden.
                    BeforeLeaveTransaction();
                }
            }
            catch(Exception ex)
            {
                log.Error("TestScanContainerAction - CompleteClicked", ex);
                // On failure the error is logged and its message shown, and the user stays on this
                // screen.
                BabelDialog.Show(ex.Message);
            }
        }

        public override void CancelClicked()
        {   
            BeforeLeaveTransaction();
            // Cancel clears the list and set and calls UnlockAll before the base cancel behaviour
            // runs.
            session.UnlockAll(); 
            base.CancelClicked();
        }

        protected void BeforeLeaveTransaction()
        {
            view.ContainerList.Items.Clear();
            session.ContainerServices.Reset();
        }
    }
}
