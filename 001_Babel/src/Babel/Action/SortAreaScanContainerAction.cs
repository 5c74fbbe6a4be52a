/*
 * Runs the sorting-area screen, where containers are scanned into the session's sorting area and
 * then completed into deliveries. Perform must run first: it stores the view, subscribes the
 * view's events once, sets the empties selection, fills the list and turns the scanner on. A scan
 * or OK runs a ContainerScanned workflow, validates session.ScannedContainer and runs a
 * SortAreaAddContainer workflow. InitData then moves the sorting area's added and removed
 * container lists into the view list. Complete creates one delivery per group from the sorting
 * area, runs SortAreaComplete and leaves for glSelectApplicationView. All of these steps share
 * their state through the BabelSession singleton, mainly SortingArea, ScannedContainer and
 * SelectedDelivery.
 */
using System;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Process;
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

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// Action class for scanning containers in the sorting area
    /// </summary>
    public class SortAreaScanContainerAction : AContainerAction
    {
        private static readonly ILogger log = LogManager.GetLogger();
        private BabelResourceManager manager = BabelResourceManager.Instance;
        /// <summary>
        /// Shared singleton: the workflows run here and the validator read and write the same
        /// SortingArea and ScannedContainer through it.
        /// </summary>
        private BabelSession session = BabelSession.Instance;

        /// <summary>
        /// Set only in Perform; every other member dereferences it, so none of them may run before
        /// Perform.
        /// </summary>
        private SortAreaScanContainerView view;

        /// <summary>
        /// Hides the view and turns the scanner off before navigating, so scans made on the next
        /// view do not reach this action's BarcodeScanned.
        /// </summary>
        public override void Navigate(string nextView)
        {
            view.Hide();
            SetScanner(false);
            Navigator.Call(nextView);
        }
        
        /// <summary>
        /// Creates the viw dialog and shows it.
        /// </summary>
        /// <param name="view">view of the action</param>
        public override void Perform(BabelView view)
        {
            this.view = view as SortAreaScanContainerView;

            session.SelectedContainerType = ContainerType.None;

            // Routes the Enter and Escape keys to the same handlers as the OK and END buttons.
            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(CancelClicked);
            Navigator.EnterHandler = new Navigator.EnterActionHandler(OkClicked);

            //event handling
            if (this.view.OkButtonClickedEvent == null)
            {
                // Subscriptions are guarded by the OK event being null, so a second Perform on the
                // same view adds no second handler, which would run each handler twice per click.
                this.view.OkButtonClickedEvent += new SortAreaScanContainerView.OkButtonClickedEventHandler(OkClicked);
                this.view.CompleteButtonClickedEvent += new SortAreaScanContainerView.CompleteButtonClickedEventHandler(CompleteClicked);
                this.view.CancelButtonClickedEvent += new SortAreaScanContainerView.CancelButtonClickedEventHandler(CancelClicked);
                this.view.SelectionItemChangedEvent += new SortAreaScanContainerView.SelectionItemChangedEventHandler(SelectionItemChanged);
                // Also inside the guard, so the list columns are set up once per view instance.
                this.view.ContainerList.Init(ContainerListColumn.DefaultColums, HardwareType.Instance.LargeScreen);
            }

            //set status for empties reception on init
            this.view.SelectionItemType = SelectionItemType.Empties;
            // Writes Empties into session.SortingArea.Status, updates the texts and rebuilds the
            // list from GetContainer before InitData applies the pending deltas.
            SelectionItemChanged(this.view.SelectionItemType);
            
            //init view
            SetHeaders();
            InitData();
            
            // Scanning is enabled only after the handlers and the list are ready; Navigate turns
            // it off again.
            SetScanner(true);
            SetText();
            this.view.Show();
        }

        protected void SetText()
        {
            Navigator.FormTitle = manager.GetString("SORTING_AREA");

            view.OkButtonText = manager.GetString("OK");
            view.CompleteButtonText = manager.GetString("COMPLETE");
            view.CancelButtonText = manager.GetString("END");

            view.FullsLabelText = manager.GetString("FULL");
            view.EmptiesLabelText = manager.GetString("EMPTY");

            view.BarcodeLabelText = manager.GetString("BARCODE");
            view.ScannedContainersText = manager.GetString("SCANNEDCONTAINERS");

            // ActionText follows the status that SelectionItemChanged last stored; any status
            // other than Fulls or Empties shows the unknown text.
            switch (session.SortingArea.Status)
            {
                case SelectionItemType.Fulls:
                    Navigator.ActionText = manager.GetString("SORT_AREA_SELECTION_FULL");
                    break;
                case SelectionItemType.Empties:
                    Navigator.ActionText = manager.GetString("SORT_AREA_SELECTION_EMPTIES");
                    break;
                default:
                    Navigator.ActionText = manager.GetString("SORT_AREA_SELECTION_UNKNOWN");
                    break;
            }

            // Clears the barcode field and puts focus back on it, ready for the next entry.
            view.Barcode = String.Empty;
            view.SetInputFocus();
        }

        protected override void BarcodeScanned(string barcode)
        {
            // A hardware scan fills the barcode field and then takes exactly the same path as a
            // click on OK.
            view.Barcode = barcode;
            OkClicked();
        }

        protected void SetHeaders()
        {
            view.ContainerList.SetHeaderTitle(ContainerListColumnType.Barcode,manager.GetString("BARCODE"));
            view.ContainerList.SetHeaderTitle(ContainerListColumnType.ContainerType,manager.GetString("CONTAINER_TYPE"));
            view.ContainerList.SetHeaderTitle(ContainerListColumnType.MaterialNumber,manager.GetString("MATERIAL"));
            view.ContainerList.SetHeaderTitle(ContainerListColumnType.Type,manager.GetString("SCANNED_TYPE"));
        }

        protected void InitData()
        {
            // Complete can be clicked only while the sorting area reports Ready2Process; this is
            // re-read after every successful add.
            view.CompleteEnabled = session.SortingArea.Ready2Process;

            view.ScannedContainers = session.SortingArea.ContainerCount.ToString();
            
            // AddedContainer and RemovedContainer hold only the changes since the last call. Each
            // is applied to the view list and then cleared, so after one scan the first InitData
            // adds one row and a second call adds none.
            foreach (ContainerListPosition containerListPosition in session.SortingArea.AddedContainer)
            {
                view.ContainerList.AddContainer(containerListPosition);
            }
            session.SortingArea.AddedContainer.Clear();

            foreach (ContainerListPosition containerListPosition in session.SortingArea.RemovedContainer)
            {
                view.ContainerList.RemoveContainer(containerListPosition);
            }
            session.SortingArea.RemovedContainer.Clear();
        }
        
        /// <summary>
        /// Handles the click on button OK.
        /// </summary>
        public void OkClicked()
        {
            try
            {
                ContainerScannedOperation containerScannedop = new ContainerScannedOperation();
                // First step: resolve the entered barcode. The validator and the add step below do
                // not use a return value from this call; they read session.ScannedContainer.
                ICommand containerScanned = new Vallalor.Babel.Workflow.Command.ContainerScanned(containerScannedop, view.Barcode, ContainerType.None, "X", true);
                WorkflowController containerScannedWorkflow = new WorkflowController(containerScanned);
                containerScannedWorkflow.Process(false);

                // container needs to be validate in case of configurations, that needs configuration
                IValidator validator = ValidatorFactory.Instance.GetValidator(session.ScannedContainer);

                // Validation always uses the SortingArea transaction, while ErrorsHandled below
                // receives SortingArea for Fulls and SortingAreaEmpties for any other status.
                validator.Validate(Transactions.SortingArea);

                if (validator.HasErrors)
                {
                    if (!ErrorsHandled(
                            session.SortingArea, 
                            validator.Errors, 
                            session.SortingArea.Status.Equals(SelectionItemType.Fulls) ? 
                                Transactions.SortingArea : 
                                Transactions.SortingAreaEmpties,
                            session.ScannedContainer))
                    {
                        // This exception is caught by the general handler at the end, which logs
                        // it. The add step is skipped and the barcode field is cleared.
                        throw new Exception("SortAreaScanContainerAction - OkClicked - !ErrorsHandled");
                    }
                }

                SortAreaAddContainerOperation sortAreaAddContainerop = new SortAreaAddContainerOperation();
                // Second step: adds the scanned container to session.SortingArea and passes this
                // action along to the command.
                containerScanned = new Vallalor.Babel.Workflow.Command.SortAreaAddContainer(sortAreaAddContainerop, session.ScannedContainer, session.SortingArea, this);
                containerScannedWorkflow = new WorkflowController(containerScanned);
                containerScannedWorkflow.Process(false);                
                
                // Pulls the rows added or removed by the add step into the view and refreshes the
                // count and Complete state.
                InitData();

            }
            catch(GotoMdmException)
            {
                //goto master data maintenance view
                return;
            }
            catch (EmptyBarcodeException)
            { }
            catch (NoContainerFoundException)
            {
                // Runs while view.Barcode still holds the unknown code, because the field is
                // cleared only after the catch blocks.
                HandleNoContainerFound(view.Barcode);
            }
            catch(LegacyMappingException)
            { }
            catch (WasConnectionErrorException)
            {
                //handled inside exception
            }
            catch(PalletisedContainerScannedException x)
            {
                switch(x.Result)
                {
                    case PalletDialogResult.GoPalletise:
                        {
                            // Sets a mark before leaving for palletisation. The palletisation uses
                            // the scanned Pallet itself, or the Pallet of a scanned Cylinder.
                            Navigator.SetMark();
                            session.Palletisation = new Palletisation((session.ScannedContainer is Pallet) ? session.ScannedContainer as Pallet : (session.ScannedContainer as Cylinder).Pallet);
                            Navigate("palletScanCylindersView");
                            return;
                        }
                    case PalletDialogResult.Cancel:
                        {
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            catch (Exception x)
            {
                log.Error("SortAreaScanContainerAction - OkClicked",x);
            }
            // Reached by every path except GotoMdmException and GoPalletise, both of which return
            // first and leave the field and the scanner as they are.
            view.Barcode = String.Empty;
            view.SetInputFocus();
            SetScanner(true);
        }

        /// <summary>
        /// Handles the click on button COMPLETE.
        /// </summary>
        public void CompleteClicked()
        {
            // Two phases: all deliveries are created first, and any failure there returns before
            // SortAreaComplete runs. InvalidCustomerNumberException shows its message; any other
            // exception is only logged.
            try
            {
                //create deliveries
                foreach(Delivery delivery in session.SortingArea.GetDeliveries())
                {
                    CreateDeliveryOperation createDeliveryop = new CreateDeliveryOperation();
                    ICommand createDelivery = new CreateDelivery(createDeliveryop, false, delivery.ShipToParty, session.User.Werks, delivery.VkOrg, session.User.VtWeg, delivery.Spart, delivery.DeliveryType, session.User.VkBur, string.Empty, string.Empty, false);
                    WorkflowController createDeliveryWorkflow = new WorkflowController(createDelivery);
                    // Uses the parameterless Process, unlike the Process(false) calls elsewhere in
                    // this action.
                    createDeliveryWorkflow.Process();

                    //safe setting
                    delivery.ShipToCustomer = session.SelectedDelivery.ShipToCustomer;
                    // The customer fields are copied from session.SelectedDelivery after each
                    // creation, so each delivery receives whatever that object holds at that
                    // moment.
                    delivery.SoldToCustomer = session.SelectedDelivery.SoldToCustomer;
                    delivery.SoldToParty = session.SelectedDelivery.SoldToParty;                    

                    delivery.IsOpen = false; // all deliveries initialized here are not handled open
                }
            }
            catch(InvalidCustomerNumberException x)
            {
                BabelDialog.Show(x.Message);
                return;
            }
            catch(Exception x)
            {
                log.Error("SortAreaInitDeliveriesAction - OkClicked",x);
                return;
            }

            try
            {
                SortAreaCompleteOperation sortAreaCompleteop = new SortAreaCompleteOperation();
                ICommand sortAreaComplete = new SortAreaComplete(sortAreaCompleteop, session.SortingArea);
                WorkflowController sortAreaCompleteWorkflow = new WorkflowController(sortAreaComplete);
                // Navigation happens only if the complete workflow returns without throwing; on an
                // exception the error is logged and the screen stays open.
                sortAreaCompleteWorkflow.Process(false);
                
                //go back to delivery / glSelctApppView
                Navigate("glSelectApplicationView");
            }
            catch (Exception x)
            {
                log.Error("SortAreaInitDeliveriesAction - CompleteClicked", x);
            }
        }

        public override void CancelClicked()
        {            
            // Only Yes continues; No and any other dialog result return with the list and the
            // session unchanged.
            DialogResult result = BabelDialog.Show(manager.GetString("DIALOG_CANCEL_TRANSACTION"), string.Empty, MessageBoxButtons.YesNo);
            switch (result)
            {
                case DialogResult.Yes:
                    {
                        break;
                    }
                case DialogResult.No:
                    {
                        return;
                    }
                default:
                    {
                        return;
                    }
            }

            // The list is emptied before the base cancel handling runs.
            view.ContainerList.Items.Clear();
            base.CancelClicked();
        }

        //SelectionItem changed
        protected void SelectionItemChanged(SelectionItemType type)
        {
            // Stores the chosen type as the sorting area status. SetText reads it to pick the
            // action text, and GetContainer is then used to rebuild the list from scratch.
            session.SortingArea.Status = type;
            SetText();

            //refil control
            view.ContainerList.Items.Clear();   // be sure to have an empty list
            foreach (IContainerItem item in session.SortingArea.GetContainer())
            {
                view.ContainerList.AddContainer(item);
            }
        }
    }
}
