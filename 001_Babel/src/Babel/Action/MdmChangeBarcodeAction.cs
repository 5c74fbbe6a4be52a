/*
 * Lets the user give a scanned container a new barcode, optionally write an RFID tag, and outside
 * analysis, testing and container services also enter a temporary barcode. Perform resets the
 * three input fields and check boxes and wires buttons, keys and scanner to ContinueClicked and
 * CancelClicked. A scan goes into whichever field has focus and then runs ContinueClicked.
 * ContinueClicked checks the inputs, writes the RFID tag if one was entered, then branches on the
 * session's current transaction: testing and container services change the barcode through a
 * workflow command, analysis moves on, and any other transaction may map the temporary barcode to
 * the container history before storing the new one and stepping back.
 */
#region System
using System;
using System.Text;
using Vallalor.Utils.Logger;
#endregion

#region Babel
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.View;
#endregion

namespace Vallalor.Babel.Action
{
    public class MdmChangeBarcodeAction : AbstractAction
    {
        /// <summary>
        /// Set by Perform; the other methods dereference it, so they only work after Perform has
        /// received an MdmChangeBarcodeView.
        /// </summary>
        private MdmChangeBarcodeView view;

        private static readonly ILogger log = LogManager.GetLogger();

        #region Attributes

        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;
        #endregion

        #region Methods

        /// <param name="nextView"></param>
        /// <see cref="Vallalor.Babel.Action.IAction.Navigate"/>
        public override void Navigate(string nextView)
        {
            view.Hide();
            Vallalor.Babel.Navigation.Navigator.Call(nextView);
        }

        /// <see cref="Vallalor.Babel.Action.IAction.Perform"/>
        public override void Perform(BabelView view)
        {
            this.view = view as MdmChangeBarcodeView;

            SetScanner();

            this.view.Barcode               = string.Empty;
            this.view.TempBarcode           = string.Empty;
            this.view.Rfid                  = string.Empty;

            Vallalor.Babel.Navigation.Navigator.ActionText = manager.GetString("BARCODE_CHANGE");

            // The temporary barcode box appears only outside analysis, testing and container
            // services; of the switch branches in ContinueClicked, only the default one reads it.
            this.view.TempBarcodeVisible    = (!session.Transaction.Transaction.Equals(Transactions.Analysis)) && 
                                               (!session.Transaction.Transaction.Equals(Transactions.Testing)) && 
                                               (!session.Transaction.Transaction.Equals(Transactions.ContainerServices));

            this.view.TempBarcodeChecked    = false;
            this.view.RfidVisible           = true;
            this.view.RfidChecked           = false;

            this.view.ScanBarcodeLabelText  = manager.GetString("SCAN_CONTAINER");
            this.view.TempBarcodeCheckBoxText = manager.GetString("TEMPORARY_BARCODE");
            this.view.RfidCheckBoxText      = manager.GetString("RFID");
            this.view.ContinueButtonText    = manager.GetString("PROCEED");
            this.view.CancelButtonText      = manager.GetString("END");

            // Handlers are attached only on the first visit, while ContinueButtonClicked is still
            // null, so a click never runs ContinueClicked more than once.
            if( this.view.ContinueButtonClicked == null )
            {
                this.view.ContinueButtonClicked += new MdmChangeBarcodeView.ContinueButtonClickedEventHandler(ContinueClicked);
                this.view.CancelButtonClicked += new MdmChangeBarcodeView.CancelButtonClickedEventHandler(CancelClicked);
            }

            // Assigning these replaces whatever Enter and Escape handlers the previous screen set.
            Vallalor.Babel.Navigation.Navigator.EnterHandler = new Vallalor.Babel.Navigation.Navigator.EnterActionHandler(ContinueClicked);
            Vallalor.Babel.Navigation.Navigator.EscapeHandler = new Vallalor.Babel.Navigation.Navigator.EscapeActionHandler(CancelClicked);

            this.view.SetInputFocus();
            

            this.view.Show();
        }

        /// <summary>
        /// OnScan declaration, will be called from scanner if a barcode has been scanned
        /// </summary>
        /// <param name="barcode">the scanned barcode</param>
        protected void BarcodeScanned(string barcode)
        {
            // Focus decides which field the scan fills: RFID, then temporary barcode, and any
            // other focus sends it to the main barcode. Every scan then tries to continue, and the
            // check at the start of ContinueClicked keeps the screen waiting while a ticked field
            // is still empty.
            if (view.RfidFocused)
            {
                view.Rfid = barcode;
            }
            else if (view.TempBarcodeFocused)
            {
                view.TempBarcode = barcode;
            }
            else
            {
                view.Barcode = barcode;
            }

            ContinueClicked();
        }

        protected void ContinueClicked()
        {
            // Both values are read up front; the default branch compares them to decide on history
            // mapping.
            string barcode      = view.Barcode;
            string OldBarcode   = view.TempBarcode;
            
            if(!view.Barcode.Equals( string.Empty ))
            {
                // With a barcode entered, a ticked RFID or temporary box whose field is empty
                // keeps the screen open without a message, e.g. barcode entered, RFID ticked and
                // empty: focus and scanner are reset so the missing value can be scanned.
                if((view.RfidChecked && view.Rfid.Equals(string.Empty)) || 
                   (view.TempBarcodeChecked && view.TempBarcode.Equals(string.Empty)))
                {
                    view.SetInputFocus();
                    SetScanner();
                    return;
                }
            }

            // An empty main barcode is always reported as a wrong format, whatever the other
            // fields hold.
            if( barcode.Equals( string.Empty ))
            {
                BabelDialog.Show(manager.GetString("WRONG_BARCODE_FORMAT"));
                view.Barcode = string.Empty;
                SetScanner();
                return;
            }

            // The RFID is written whenever its field has text. The container id comes from the
            // testing container during testing and from the scanned container otherwise. Any
            // failure returns here, before the barcode is changed.
            if( !view.Rfid.Equals( string.Empty ))
            {
                try
                {
                    SetRfidTagOperation operation = new SetRfidTagOperation();
                    SetRfidTag command = new SetRfidTag(
                                            operation, 
                                            ( session.Transaction.Transaction.Equals(Transactions.Testing) ? 
                                              session.Testing.Container.ContainerId : 
                                              session.ScannedContainer.ContainerId ), 
                                            view.Rfid);

                    WorkflowController controller = new WorkflowController(command);
                    controller.Process(false);                    
                }
                catch (ActionAbortedException)
                {
                    SetScanner();
                    return;
                }
                catch (Exception e)
                {
                    log.Error("MdmChangeBarcodeAction - ContinueClicked", e);
                    SetScanner();
                    return;
                }
            }

            switch( session.Transaction.Transaction )
            {
                case Transactions.Analysis:
                    // Analysis changes nothing in this method and only moves on to the individual
                    // analysis screen.
                    Navigate("analysisIndividualMainView");
                    break;

                case Transactions.Testing:
                    try
                    {
                        ChangeBarcodeOperation operation = new ChangeBarcodeOperation();
                        ChangeBarcode command = new ChangeBarcode(operation, session.Testing.Container, barcode);
                        WorkflowController controller = new WorkflowController(command);
                        controller.Process(false);
                    }
                    catch (BarcodeChangeFailedException)
                    {
                        // A failed barcode change ends the branch without re-arming the scanner or
                        // navigating; other errors are logged and the scanner re-armed.
                        break;
                    }
                    catch (Exception e)
                    {
                        log.Error("MdmChangeBarcodeAction - ContinueClicked", e);
                        SetScanner();
                        break;
                    }

                    // The container is collected and the container list shown only when the
                    // session reports the test complete; otherwise the screen stays.
                    if (session.CompleteTesting(session.Testing))
                    {
                        session.Testing.CollectContainer();
                        Navigate("testContainerListView");
                    }
                
                    break;

                case Transactions.ContainerServices:
                    try
                    {
                        ChangeBarcodeOperation operation = new ChangeBarcodeOperation();
                        ChangeBarcode command = new ChangeBarcode(operation, session.ScannedContainer, barcode);
                        WorkflowController controller = new WorkflowController(command);
                        controller.Process(false);
                    }
                    catch (BarcodeChangeFailedException)
                    {
                        break;
                    }
                    catch (Exception e)
                    {
                        // A general error is logged and, unlike BarcodeChangeFailedException,
                        // still falls through to the navigation below.
                        log.Error("MdmChangeBarcodeAction - ContinueClicked", e);
                    }

                    // Returns to the last return mark when one is set, otherwise one step back in
                    // history.
                    if (Navigator.HasReturnMark())
                        Navigator.BackToLastMark();
                    else
                        Navigator.HistoryStepBack();            
                
                    break;

                default:
                    // History mapping runs only when a temporary barcode was entered and differs
                    // from the new one, e.g. temporary A1 and new B2 map A1 to the container; an
                    // empty or equal value skips it. An abort or error leaves without storing the
                    // new barcode.
                    if(!OldBarcode.Equals(string.Empty) && !OldBarcode.Equals(barcode))
                    {                    
                        try
                        {
                            MapContainerHistoryOperation operation = new MapContainerHistoryOperation();
                            MapContainerHistory command = new MapContainerHistory(operation, session.ScannedContainer.ContainerId, OldBarcode);
                            WorkflowController controller = new WorkflowController(command);
                            controller.Process(false);
                        }
                        catch (ActionAbortedException)
                        {
                            SetScanner();
                            break;
                        }
                        catch (Exception e)
                        {
                            log.Error("MdmChangeBarcodeAction - ContinueClicked", e);
                            SetScanner();
                            break;
                        }
                    }
                
                    // The new barcode is stored formatted in session.Barcode, and the previous
                    // screen is reached by stepping back.
                    session.Barcode = session.BarcodeFormatter.GetFormattedBarcode(barcode);
                    Navigator.HistoryStepBack();   
                break;
            }
        }

        /// <summary>
        /// Enables the scanner and points it at this class's BarcodeScanned; called again after
        /// each rejected input so the next scan is received.
        /// </summary>
        private void SetScanner()
        {
            ScannerFactory.GetScanner().Enable(true);
            ScannerFactory.GetScanner().SetOnScan(new OnScan(BarcodeScanned));
        }

        #endregion
    }
}
