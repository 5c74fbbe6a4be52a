/*
 * Runs a barcode-scan screen for containers, used for masterdata maintenance and also for the
 * analysis, calibration, batch-label reprint and reduce-content transactions. Perform sets the
 * texts from the selected container type and then from the transaction, wires the view's buttons
 * and the Enter and Escape keys, and shows the view. A scan, OK or Enter runs OkClicked, which
 * runs a ContainerScanned workflow. Afterwards it reads the session's ScannedContainer or
 * ScannedUntracked, validates a container, and hands it to one Process method per transaction.
 * Each Process method either navigates on or unlocks the container and re-arms the scanner. The
 * session singleton carries all state between these steps, and WrongContainerScanned can change
 * SelectedContainerType and run OkClicked again.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Validating.Validators.Exceptions;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;

namespace Vallalor.Babel.Action {

        public class MdmScanContainerAction : AContainerAction {

            #region Fields

            /// <summary>
            /// Shared resource manager; every text shown on the view, in dialogs or as the action
            /// title is looked up through it by key.
            /// </summary>
            private BabelResourceManager manager = BabelResourceManager.Instance;

            /// <summary>
            /// Session singleton holding the current transaction, the selected container type, the
            /// scanned barcode and the typed Scanned* objects that this action reads and writes.
            /// </summary>
            BabelSession session = BabelSession.Instance;

            /// <summary>
            /// Set only by Perform, so Navigate, BarcodeScanned and the callbacks all assume
            /// Perform has already run for this action.
            /// </summary>
            private MdmScanContainerView view;

            private string cylinderNavigation = "mdmShowCylinderDataView";

            #endregion

            #region Navigator implementation

            /// <summary>
            /// Clearing the barcode before leaving means the field starts empty when the view is
            /// shown again.
            /// </summary>
            public override void Navigate(string nextView) {
                view.Hide();
                //reset barcode
                view.Barcode = string.Empty;
                Navigator.Call(nextView);
            }

            #endregion

            #region Abstract Overrides

            /// <summary>
            /// The view is cast with as, so passing any view other than MdmScanContainerView leaves
            /// this.view null and the next property access throws NullReferenceException.
            /// </summary>
            public override void Perform(BabelView view) {
                session.UnlockAll();

                this.view = view as MdmScanContainerView;
                SetScanner(true);

                // These texts are only a default: the transaction switch below overwrites both
                // texts for its four transactions. None or any unlisted type keeps whatever texts
                // the view already had.
                switch (session.SelectedContainerType) {
                    case ContainerType.Bundle:
                        Navigator.ActionText = manager.GetString("MAINTAINANCE_BUNDLE");
                        this.view.MessageLabelText = manager.GetString("ENTRY_BUNDLE_BARCODE");
                        break;
                    case ContainerType.Cylinder:
                        Navigator.ActionText = manager.GetString("MAINTAINANCE_CYLINDER");
                        this.view.MessageLabelText = manager.GetString("ENTRY_CYLINDER_BARCODE");
                        break;
                    case ContainerType.IceBin:
                        Navigator.ActionText = manager.GetString("MAINTENANCE_ICEBIN");
                        this.view.MessageLabelText = manager.GetString("ENTRY_ICEBIN_BARCODE");
                        break;
                    case ContainerType.Pallet:
                        Navigator.ActionText = manager.GetString("MAINTAINANCE_PALLET");
                        this.view.MessageLabelText = manager.GetString("ENTRY_PALLET_BARCODE");
                        break;
                    case ContainerType.Generic:
                        Navigator.ActionText = manager.GetString("MAINTENANCE_GENERIC");
                        this.view.MessageLabelText = manager.GetString("ENTRY_GENERIC_BARCODE");
                        break;
                    default:
                        break;
                }

                // Analysis, calibration and reprint reset the selected type to None so that any
                // container type is accepted, and ReduceContent forces IceBin. Other transactions
                // keep the selected type, which ProcessMdm later uses to choose a handler. For
                // example, Cylinder selected under masterdata maintenance shows the cylinder texts
                // and later goes to HandleCylinder.
                switch (session.Transaction.Transaction) {
                    case Transactions.Analysis:
                        this.view.MessageLabelText = manager.GetString("SCAN_CONTAINER");
                        Navigator.ActionText = manager.GetString("ANALYSIS");
                        //reset selected container type, because foreach analysis type is a new container type
                        //so every contianertype must be scannable
                        session.SelectedContainerType = ContainerType.None;
                        break;
                    case Transactions.Calibration:
                        this.view.MessageLabelText = manager.GetString("SCAN_CONTAINER");
                        Navigator.ActionText = manager.GetString("CALIBRATION");
                        //reset selected container type, because foreach analysis type is a new container type
                        //so every contianertype must be scannable
                        session.SelectedContainerType = ContainerType.None;
                        break;
                    case Transactions.ReprintBatchLabel:
                        this.view.MessageLabelText = manager.GetString("SCAN_CONTAINER");
                        Navigator.ActionText = manager.GetString("BATCH_LABEL");
                        session.SelectedContainerType = ContainerType.None;
                        break;
                    case Transactions.ReduceContent:
                        this.view.MessageLabelText = manager.GetString("SCAN_CONTAINER");
                        Navigator.ActionText = manager.GetString("REDUCE_CONTENT");
                        session.SelectedContainerType = ContainerType.IceBin;
                        break;
                }

                // Whether the serial field is visible also decides how BarcodeScanned routes scans
                // and whether ProcessCalibration demands a serial, so this must be set before the
                // view takes input.
                if (session.Transaction.Transaction.Equals(Transactions.Calibration) && session.User.ParameterActive("CALIBRATION_SCAN_SERIAL")) {
                    this.view.SerialNumberVisible = true;
                }
                else {
                    this.view.SerialNumberVisible = false;
                }

                this.view.BarcodeLabelText = manager.GetString("BARCODE");
                this.view.OkButtonText = manager.GetString("OK");
                this.view.CancelButtonText = manager.GetString("END");
                this.view.SerialNumberLabelText = manager.GetString("SERIAL_NUMBER");
                // Cleared on every visit so a serial from an earlier calibration is not sent with
                // the next container.
                this.view.SerialNumber = string.Empty;

                //subscribe events
                if (this.view.OkButtonClicked == null) {
                    // The same view instance can come back on every Perform, so handlers are added
                    // only while OkButtonClicked is still null. Without this check each visit
                    // would add another handler, and one click would run OkClicked several times.
                    this.view.OkButtonClicked += new MdmScanContainerView.OkButtonClickedEventHandler(OkClicked);
                    this.view.CancelButtonClicked += new MdmScanContainerView.CancelButtonClickedEventHandler(CancelClicked);
                }

                this.view.SetInputFocus();
                // Reassigned on each visit so that Enter and Escape go to this action while its
                // view is showing.
                Navigator.EnterHandler = new Navigator.EnterActionHandler(this.EnterClicked);
                Navigator.EscapeHandler = new Navigator.EscapeActionHandler(this.CancelClicked);

                this.view.Show();
            }
            #endregion

            /// <summary>
            /// Clears the barcode after the OK path so a second Enter does not resubmit the same
            /// code when OkClicked stayed on this screen.
            /// </summary>
            protected void EnterClicked() {
                OkClicked();
                view.Barcode = string.Empty;
            }

            #region barcodescanner implementation

            /// <summary>
            /// Routes a scan into the barcode or serial field before submitting. For calibration
            /// with a serial: the first scan, with the barcode field focused, fills the barcode and
            /// moves focus to the empty serial without submitting. The second scan, now outside the
            /// barcode field, fills the serial and calls OkClicked. If the serial was already
            /// filled, a scan in the barcode field submits at once.
            /// </summary>
            protected override void BarcodeScanned(string barcode) {
                //when Serialnumber is scanned
                if (view.SerialNumberVisible && view.BarcodeFocused) {
                    view.Barcode = barcode;

                    //barcode nur fokus ändern (weil sonst als serienummer gesetzt würde)
                    if (view.SerialNumber.Equals(string.Empty)) {
                        view.FocusSerialNumber();
                        SetScanner(true);
                        return;
                    }
                } else if (view.SerialNumberVisible) {
                    view.SerialNumber = barcode;
                } else {
                    //barcode-view als default
                    view.Barcode = barcode;
                }

                OkClicked();
            }
            #endregion


            #region button/enter callback

            protected void OkClicked() {
                // The barcode is copied into the session first, so WrongContainerScanned can show
                // it later even after the view has changed.
                String barcode = session.Barcode = view.Barcode;
                try {
                    ContainerScannedOperation cso = new ContainerScannedOperation();
                    // The expected type argument is IceBin only for ReduceContent and None
                    // otherwise, and the last argument is true for every transaction except
                    // Analysis.
                    ContainerScanned containerScanned = new ContainerScanned(cso,
                        barcode,
                        session.Transaction.Transaction.Equals(Transactions.ReduceContent) ? ContainerType.IceBin : ContainerType.None,
                        "X",
                        !session.Transaction.Transaction.Equals(Transactions.Analysis)
                        );
                                        
                    WorkflowController controller = new WorkflowController(containerScanned);
                    controller.Process(false);
                }
                catch (EmptyBarcodeException) {
                    // An empty barcode is not reported as an error; it opens the container search
                    // view instead.
                    Navigate("mdmSearchContainerView");
                    return;
                }
                catch (NoContainerFoundException) {
                    HandleNoContainerFound(barcode);
                    return;
                }
                catch (ContainerLockedException) {
                    // Locked, legacy-mapping and connection failures get no dialog from this
                    // method; it only refocuses the input and re-arms the scanner.
                    SetScanner();
                    return;
                }
                catch (LegacyMappingException) {
                    SetScanner();
                    return;
                }
                catch (WasConnectionErrorException) {
                    SetScanner();
                    return;
                }
                catch (WrongContainerTypeException c) {
                    // The message always names the ice bin as the expected type, since only
                    // ReduceContent passes a specific expected type to the workflow.
                    BabelDialog.Show(string.Format(manager.GetString("WRONG_CONTAINERTYPE_SCANNED"), c.TypeOfContainer, manager.GetString("ICEBIN")));
                    SetScanner();
                    return;
                }
                catch (System.Exception e) {
                    BabelDialog.Show(string.Format("unexpected excepion occurs: {0}", e.Message));
                    SetScanner();
                    return;
                }

                // For ReduceContent the ice bin is copied into ScannedContainer, so validation and
                // the dispatch below act on it.
                if (session.Transaction.Transaction.Equals(Transactions.ReduceContent) && session.ScannedIceBin != null) {
                    session.ScannedContainer = session.ScannedIceBin;
                }

                // A scanned container goes through validation and the transaction dispatch, and an
                // untracked item goes straight to batch analysis. If both are null, nothing
                // further happens and the scanner is not re-armed here.
                if (session.ScannedContainer != null) {
                    //check on complete container
                    try {
                        if (!CheckContainer(session.ScannedContainer)) {
                            SetScanner();
                            return;
                        }
                    }
                    catch (GotoMdmException) {
                        // GotoMdmException comes out of the error handling in CheckContainer; it
                        // ends processing without re-arming the scanner.
                        return;
                    }

                    switch (session.Transaction.Transaction) {
                        case Transactions.Analysis:
                            ProcessAnalysis();
                            break;
                        case Transactions.Calibration:
                            ProcessCalibration();
                            break;
                        case Transactions.ReprintBatchLabel:
                            ProcessBatchLabel();
                            break;
                        case Transactions.ReduceContent:
                            ProcessReduceContent();
                            break;
                        default:
                            // Masterdata maintenance, and any transaction not listed above, is
                            // routed by SelectedContainerType.
                            ProcessMdm();
                            break;
                    }
                }
                else if (session.ScannedUntracked != null) {//get quantity
                    try {
                        // Analysing is cleared before the untracked batch workflow runs. An abort
                        // returns to scanning, and otherwise the batch analysis view opens
                        // whatever the transaction.
                        session.Analysing = null;

                        AnalysisGetBatchUntrackedOperation anback = new AnalysisGetBatchUntrackedOperation();
                        AnalysisGetBatchUntracked anb = new AnalysisGetBatchUntracked(anback);

                        WorkflowController c = new WorkflowController(anb);
                        c.Process(false);
                    }
                    catch (ActionAbortedException) {
                        SetScanner();
                        return;
                    }

                    Navigate("analysisBatchMainView");
                }
            }

            /// <summary>
            /// Each Handle method checks the runtime type of the scanned container against the
            /// selected type. On a match it stores the container in the typed session field the
            /// next view reads and navigates; on a mismatch it asks via WrongContainerScanned.
            /// </summary>
            protected void HandleBundle() {
                if (session.ScannedContainer is Bundle) {
                    session.ScannedBundle = session.ScannedContainer as Bundle;
                    Navigate("mdmInputBundleDataView");
                }
                else { 
                    //Falscher Behälter gescannt
                    WrongContainerScanned();
                }
            }

            protected void HandleCylinder() {
                if (session.ScannedContainer is Cylinder) {
                    session.ScannedCylinder = session.ScannedContainer as Cylinder;
                    // Unlike the other handlers, the cylinder target view comes from the
                    // cylinderNavigation field.
                    Navigate(cylinderNavigation);
                }
                else { 
                    //Falscher Behälter gescannt
                    WrongContainerScanned();
                }
            }

            protected void HandleIceBin() {
                if (session.ScannedContainer is IceBin) {
                    session.ScannedIceBin = session.ScannedContainer as IceBin;
                    Navigate("mdmInputIcebinDataView");
                }
                else { 
                    //Falscher Behälter gescannt
                    WrongContainerScanned();
                }
            }

            protected void HandlePallet() {
                if (session.ScannedContainer is Pallet) {
                    session.ScannedPallet = session.ScannedContainer as Pallet;
                    Navigate("mdmInputPalletDataView");
                }
                else { 
                    //Falscher Behälter gescannt
                    WrongContainerScanned();
                }
            }

            protected void HandleGenericContainer() {
                if (session.ScannedContainer is GenericContainer) {
                    session.ScannedGenericContainer = session.ScannedContainer as GenericContainer;
                    Navigate("mdmInputGenericDataView");
                }
                else { 
                    //Falscher Behälter gescannt
                    WrongContainerScanned();
                }
            }

            /// <summary>
            /// None, and any type without a handler, does nothing: the screen stays as it is and
            /// the scanner is not re-armed.
            /// </summary>
            protected void ProcessMdm() {
                switch (session.SelectedContainerType) {
                    case ContainerType.Bundle:
                        HandleBundle();
                        break;
                    case ContainerType.Cylinder:
                        HandleCylinder();
                        break;
                    case ContainerType.IceBin:
                        HandleIceBin();
                        break;
                    case ContainerType.Generic:
                        HandleGenericContainer();
                        break;
                    case ContainerType.Pallet:
                        HandlePallet();
                        break;
                    default:
                        break;
                }
            }

            /// <summary>
            /// After the workflow the switch reads session.Analysing.Product.Analysis, so a
            /// workflow that finishes without an abort must leave Analysing set. Filling-station
            /// and R3 batch analyses share the batch view, individual analyses get their own view,
            /// and any other kind stays here.
            /// </summary>
            protected void ProcessAnalysis() {
                try {
                    session.Analysing = null;

                    AnalysisGetBatchContainerOperation anbc = new AnalysisGetBatchContainerOperation();
                    AnalysisGetBatchContainer anb = new AnalysisGetBatchContainer(anbc);

                    WorkflowController c = new WorkflowController(anb);
                    c.Process(false);
                }
                catch (ActionAbortedException) {
                    view.SetInputFocus();
                    SetScanner(true);
                    return;
                }

                switch (session.Analysing.Product.Analysis) {
                    case Analysis.FillingStationBatchAnalysis:
                    case Analysis.R3BatchAnalysis:
                        Navigate("analysisBatchMainView");
                        break;
                    case Analysis.IndividualAnalyses:
                        Navigate("analysisIndividualMainView");
                        break;
                    default:
                        break;
                }
            }

            /// <summary>
            /// Checks run in order: a container not fit for calibration, then a missing serial when
            /// one is required, then CompleteCalibration with the serial upper-cased. Every failure
            /// refocuses input, re-arms the scanner and unlocks the container. Because of
            /// short-circuit ||, IsEmpty and the IBatchable cast are evaluated only for IBatchable
            /// containers.
            /// </summary>
            protected void ProcessCalibration() {
                // If Container is not a batched product scanned OR container is OP14x with empty batch number
                if (!(session.ScannedContainer is IBatchable) ||
                    session.ScannedContainer.IsEmpty ||
                    ((session.ScannedContainer.FullProduct.IsAlwaysBatched) && ((session.ScannedContainer as IBatchable).BatchNumber.Equals(string.Empty)))
                    ) {
                    BabelDialog.Show(string.Format(manager.GetString("ERROR_CONTAINER_NOT_FOR_CALIBRATION"), session.ScannedContainer.Barcode));

                    view.SetInputFocus();
                    SetScanner(true);
                    session.UnlockContainer(session.ScannedContainer);
                }
                else if (view.SerialNumberVisible && view.SerialNumber.Equals(string.Empty)) {
                    BabelDialog.Show(string.Format(manager.GetString("ERROR_NO_SERIAL_NUMBER_FOR_CALIBRATION"), session.ScannedContainer.Barcode));

                    view.SetInputFocus();
                    SetScanner(true);
                    session.UnlockContainer(session.ScannedContainer);
                }
                else if (session.CompleteCalibration(session.ScannedContainer, view.SerialNumber.ToUpper())) {
                    Navigate("glSelectApplicationView");
                }
                else {
                    view.SetInputFocus();
                    SetScanner(true);
                    session.UnlockContainer(session.ScannedContainer);
                }
            }

            protected void ProcessBatchLabel() {
                // The container is unlocked whatever the result. On success the navigator steps
                // back to the previous view, and otherwise the user can scan again.
                bool pl = session.CompleteBatchLabel(session.ScannedContainer);
                session.UnlockContainer(session.ScannedContainer);
                if (pl) {
                    Navigator.HistoryStepBack();
                }
                else {
                    view.SetInputFocus();
                    SetScanner(true);
                }
            }

            /// <summary>
            /// Only a full ice bin can have its content reduced. Otherwise the state error names
            /// the EMPTY and FULL states, and the bin is unlocked before the scanner is re-armed.
            /// </summary>
            protected void ProcessReduceContent() {
                if (!session.ScannedIceBin.IsFull) {
                    BabelDialog.Show(string.Format(manager.GetString("ERROR_WRONG_CONTAINER_STATE"), manager.GetString("EMPTY"), manager.GetString("FULL")), session.ScannedContainer.Barcode);
                    session.UnlockContainer(session.ScannedIceBin);
                    SetScanner();
                    return;
                }

                // The as cast yields null if the cloned content is not IUntracked.
                session.ScannedUntracked = session.ScannedIceBin.Content.Clone() as IUntracked;
                Navigate("glEnterQuantityView");
            }

            /// <summary>
            /// Validates against MasterdataMaintenance whatever the current transaction is. With
            /// errors, the result of ErrorsHandled decides true or false. With
            /// IncompleteChildException, each child cylinder's errors go through ErrorsHandled,
            /// their results are ignored and the method returns true. GotoMdmException is rethrown
            /// at both levels before the general catch can turn it into a false result. Any other
            /// exception shows ERROR_UNEXPECTED and returns false.
            /// </summary>
            protected bool CheckContainer(IContainer iContainer) {
                //check complete container
                Validating.Validators.IValidator v = Validating.ValidatorFactory.Instance.GetValidator(iContainer);
                try {
                    v.Validate(Transactions.MasterdataMaintenance);

                    if (v.HasErrors) {
                        return ErrorsHandled(this, v.Errors, Transactions.MasterdataMaintenance, iContainer);
                    }
                }
                catch (GotoMdmException) {
                    throw;
                }
                catch (IncompleteChildException ex) {
                    foreach (CylinderValidator cv in ex.Validators) {
                        IContainer IncompleteCylinder = cv.Container;
                        try {
                            this.ErrorsHandled(this, cv.Errors, Transactions.MasterdataMaintenance, IncompleteCylinder);
                        }
                        catch (GotoMdmException) {
                            throw;
                        }
                    }
                }
                catch (System.Exception) {
                    BabelDialog.Show(manager.GetString("ERROR_UNEXPECTED"));
                    return false;
                }

                return true;
            }

            protected void WrongContainerScanned() {
                // OK adopts the type that was actually scanned and reruns OkClicked with the
                // barcode still in the view, so ProcessMdm now reaches the matching handler.
                // Cancel unlocks the container and re-arms the scanner.
                DialogResult dr = BabelDialog.Show(string.Format(manager.GetString("ERROR_WRONG_TYPE_SCANNED"), session.Barcode), string.Empty, MessageBoxButtons.OKCancel);

                switch (dr) {
                    case DialogResult.OK:
                        try {
                            // Compares exact runtime types, unlike the is checks in the Handle
                            // methods, so a type not listed here leaves the screen unchanged. Any
                            // exception from the rerun is swallowed by the empty catch.
                            Type containerType = session.ScannedContainer.GetType();

                            if (containerType == typeof(Bundle)) {
                                session.SelectedContainerType = ContainerType.Bundle;
                                session.ScannedBundle = session.ScannedContainer as Bundle;
                                OkClicked();
                            }
                            else if (containerType == typeof(Cylinder)) {
                                session.SelectedContainerType = ContainerType.Cylinder;
                                session.ScannedCylinder = session.ScannedContainer as Cylinder;
                                OkClicked();
                            }
                            else if (containerType == typeof(GenericContainer)) {
                                session.SelectedContainerType = ContainerType.Generic;
                                session.ScannedGenericContainer = session.ScannedContainer as GenericContainer;
                                OkClicked();
                            }
                            else if (containerType == typeof(IceBin)) {
                                session.SelectedContainerType = ContainerType.IceBin;
                                session.ScannedIceBin = session.ScannedContainer as IceBin;
                                OkClicked();
                            }
                            else if (containerType == typeof(Pallet)) {
                                session.SelectedContainerType = ContainerType.Pallet;
                                session.ScannedPallet = session.ScannedContainer as Pallet;
                                OkClicked();
                            }
                        }
                        catch {
                        }
                        break;
                    default:
                        session.UnlockContainer(session.ScannedContainer);
                        SetScanner();
                        break;
                }
            }

            /// <summary>
            /// Shorthand used after failures: focus the input field, then enable the scanner
            /// through the base overload.
            /// </summary>
            protected void SetScanner() {
                view.SetInputFocus();
                SetScanner(true);
            }
            #endregion
        }
    }
