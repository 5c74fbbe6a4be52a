/*
 * Picking-specific helper base that knows which containers the deliverable's items already record
 * as picked and checks container status before picking. Its pallet option mask withholds breaking
 * a pallet once anything on it is already picked. ProcessPallet repeats the base flow, but it
 * always validates on TakePallet and also passes GotoMdmException on. CheckContainerState and
 * CheckPalletisedContainerState route each mismatching container to ShowWrongContainerStateDialog.
 * That method may switch the container type through an MDM workflow or abort with
 * ActionAbortedException.
 */
using System;
using System.Text;
using System.Data;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.BO.Util;
using System.Collections;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.Workflow.Helper.Picking
{
    public abstract class APickingHelper : AHelper, IPickingHelper
    {
        /// <summary>
        /// Separate protected reference to the session singleton, since the one in AHelper is
        /// private.
        /// </summary>
        protected BabelSession session = BabelSession.Instance;

        internal APickingHelper(IDeliverable deliverable, IContainer container) : base(deliverable, container)
        {
        }

        /// <summary>
        /// Same mask as in AHelper except for BreakPallet. Example: a scanned pallet with three
        /// cylinders, one already picked on an item, and a user with the palletisation transaction
        /// gives GoPalletise|TakePallet without BreakPallet.
        /// </summary>
        public override byte PalletDialogButtons2Display 
        { 
          get
	      {
            Pallet palletTarget = container as Pallet;
            byte buttons = (byte)PalletDialogResult.GoPalletise;

            // if criticalDialog is shown, container is cylinder
            if (container is Cylinder)
            {
                buttons |= (byte)PalletDialogResult.TakeContainerOut;
                palletTarget = (container as Cylinder).Pallet;
            }

            if (palletTarget == null)
            {
                return (byte)PalletDialogResult.None;
            }
            
            if (palletTarget.Cylinder.Count > 0)
            {
                buttons |= (byte)PalletDialogResult.TakePallet;
            }
                        
            // AddCondition: ContainerIsAlreadyPicked (only if no other cylinder on other palette is scanned)
            // AddCondition: User has valid palletise transaction
            if (!ContainerIsAlreadyPicked() && session.User.Credentials.IsValidTransaction(Transactions.Palletisation))
            {
                // Breaking is offered only when nothing is picked yet; ContainerIsAlreadyPicked
                // walks every item on each access of this property.
                buttons |= (byte)PalletDialogResult.BreakPallet;
            }

            if ((byte)PalletDialogResult.GoPalletise == buttons)
            {
                return (byte)PalletDialogResult.None;
            }

            return buttons;
        }
	  }

        #region IPickingHelper Members

        /// <summary>
        /// Each item is used as an IPickable. With a pallet, the pallet and each of its cylinders
        /// are checked; without one, only the container itself is checked. The first hit on any
        /// item returns true.
        /// </summary>
        public virtual bool ContainerIsAlreadyPicked()
        {
            IPickable pickable;
            
            // for each item in the deliverable
            foreach (IItem iItem in Deliverable.Items)
            {
                pickable = iItem as IPickable;

                // check the item if it's a pallet or cylinder
                if (pallet != null)
                {
                    // check the pallet if the container is already picked
                    if (pickable.ContainerIsAlreadyPicked(pallet))
                    {
                        return true;
                    }

                    // check the cylinders on the pallet if already picked
                    foreach (Cylinder cylinder in pallet.Cylinder)
                    {
                        if (pickable.ContainerIsAlreadyPicked(cylinder))
                        {
                            return true;
                        }
                    }
                }                
                else if (pickable.ContainerIsAlreadyPicked(this.Container))
                {
                    return true;
                }
            }

            return false;
        }
 
        /// <summary>
        /// Unlike the check above, every item that records the pallet, its cylinders or the
        /// container has them removed, not only the first. For an item that does not record it, an
        /// ice bin whose content MatNr equals the item's MatNr lowers that item's QuantityActual
        /// instead, e.g. 10 minus an ActualAmount of 4 leaves 6.
        /// </summary>
        public virtual void RemovePickedContainer()
        {
            IPickable pickable;
            foreach (IItem iItem in Deliverable.Items)
            {
                pickable = iItem as IPickable;

                if (pallet != null)
                {
                    if (pickable.ContainerIsAlreadyPicked(pallet))
                    {
                        pickable.RemovePickedContainer(pallet);
                    }
                    foreach (Cylinder cylinder in pallet.Cylinder)
                    {
                        if (pickable.ContainerIsAlreadyPicked(cylinder))
                        {
                            pickable.RemovePickedContainer(cylinder);
                        }
                    }
                }
                else if (pickable.ContainerIsAlreadyPicked(Container))
                {
                     pickable.RemovePickedContainer(Container);
                }
                else if ((Container is IceBin) && (iItem.MatNr.Equals((Container as IceBin).ContentMatNr)))
                {
                    iItem.QuantityActual -= (Container as IceBin).ActualAmount;
                }
            }
        }

        #region IHelper

        /// <summary>
        /// Each mapping entry has a container as key and an IPickable item as value; the container
        /// is added to that item as picked.
        /// </summary>
        public override void AddMappedContainer(ContainerItemMapping mapping)
        {
            IContainer container;
            IPickable iPickable;


            foreach (DictionaryEntry d in mapping.Mapping)
            {
                container = d.Key as IContainer;
                iPickable = d.Value as IPickable;
                iPickable.AddPickedContainer(container);

                // if contained container is mapped -> set Quantity at Item/ContainerEntry
                if ((container is IceBin) && (container as IceBin).ContentMapped)
                {
                    // An ice bin whose content is mapped also books that content: a picking helper
                    // is created for the content as an untracked item with "02", and AddUntracked
                    // is called.
                    var helper = PickingHelperFactory.GetInstance(this.Deliverable, (IUntracked)(container as IceBin).Content, "02");
                    helper.AddUntracked();
                }
            }
        }

        #endregion

        /// <summary>
        /// Releases the session's lock on the scanned container.
        /// </summary>
        public void UnlockContainer()
        {
            this.session.UnlockContainer(this.container);
        }

        #endregion

        /// <summary>
        /// OK or Cancel with the container barcode; the result is returned unchanged.
        /// </summary>
        public virtual Dialog.DialogResult ShowAlreadyPickedDialog()
        {
            return BabelDialog.Show(string.Format(manager.GetString("ERROR_CONTAINER_ALREADY_PICKED"), container.Barcode), string.Empty, MessageBoxButtons.OKCancel);
        }

        /// <summary>
        /// Accepts any division unless a subclass overrides it.
        /// </summary>
        public virtual bool IsCorrectDivision()
        {
            return true;
        }

        /// <summary>
        /// Accepts any customer unless a subclass overrides it.
        /// </summary>
        public virtual bool IsCorrectCustomer()
        {
            return true;
        }

        #region IHelper

        /// <summary>
        /// Differs from the base in three ways: the mask is computed inside the try, so a failure
        /// there is logged and yields null; TakePallet validates whether online or not; and
        /// GotoMdmException is also rethrown.
        /// </summary>
        public override WorkflowController ProcessPallet(IContainerAction containerAction)
        {
            // set scanned pallet (or empty if not part of a pallet)
            session.ScannedPallet = container as Pallet;
            if (container is Cylinder)
            {
                Cylinder cylinder = container as Cylinder;
                session.ScannedPallet = cylinder.Pallet;
            }

            try
            {
                byte buttons = this.PalletDialogButtons2Display;
                
                if (buttons == (byte)PalletDialogResult.None)
                {
                    return null;
                }

                // A mode already stored in the session is reused without showing the dialog again.
                session.PalletProcessingMode = session.PalletProcessingMode == PalletDialogResult.None ? PalletDialog.Show(buttons) : session.PalletProcessingMode;               
                
                switch (session.PalletProcessingMode)
                {
                    case PalletDialogResult.TakePallet:

                        // scanned container does not have to turn into a pallet, but of ALL cylinders on the pallet
                        // have to be valid -> if not => they have to be handeled (released, returned, whatever)
                        if (!CheckPalletisedContainers(containerAction))
                        {
                            throw new PalletisedContainerScannedException(PalletDialogResult.Cancel);
                        }

                        break;

                    case PalletDialogResult.TakeContainerOut:
                        // take bottle out from pallet, so we don't change the current DataObject
                        RemoveContainerFromPalletOperation operation = new RemoveContainerFromPalletOperation();
                        // Command built for the caller to run; the in-memory pallet link is cut
                        // immediately.
                        ICommand command = new RemoveContainerFromPallet(operation, session.ScannedPallet, container as Cylinder);
                        WorkflowController wfc = new WorkflowController(command);

                        (container as Cylinder).Pallet = null;
                        this.pallet = null;
                        return wfc;
                                                
                    case PalletDialogResult.BreakPallet:
                                                
                        BreakPalletOperation breakPalletOperation = new BreakPalletOperation();
                        // The break runs only where BreakPalletException is caught, through the
                        // controller it carries.
                        ICommand breakPalletCommand = new BreakPallet(breakPalletOperation, session.ScannedPallet, false);
                        WorkflowController breakPalletWorkflowController = new WorkflowController(breakPalletCommand);

                        if (container is Cylinder)
                        {
                            (container as Cylinder).Pallet = null;
                        }
                        this.pallet = null;

                        throw new BreakPalletException(breakPalletWorkflowController);

                    case PalletDialogResult.GoPalletise:
                        throw new PalletisedContainerScannedException(PalletDialogResult.GoPalletise);

                    default:
                        // if scanned container was not found or unknown ((PalletDialogResponse.CONTAINER_NOT_FOUND == response) || (PalletDialogResponse.CLOSED == response))
                        throw new PalletisedContainerScannedException(PalletDialogResult.Cancel);
                }
            }
            catch (Exception e)
            {
                // Outcome exceptions and GotoMdmException propagate; anything else is logged and
                // ends in null.
                if (e is PalletisedContainerScannedException || e is BreakPalletException || e is Vallalor.Babel.Exceptions.GotoMdmException)
                {
                    throw e;
                }

                log.Error("APickingHelper - ProcessPalett", e);                
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Pallet state is checked per cylinder. Otherwise a container of type "03" is never
        /// checked, one of type "04" with status "01" is accepted, and any other whose status
        /// differs from the expected one gets the dialog. For example, type "04" with status "02"
        /// and expected "01" shows it.
        /// </summary>
        public virtual void CheckContainerState(string status)
        {
            if (this.Pallet != null)
            {
                CheckPalletisedContainerState(status);
            }
            else if (!container.ContainerType.Equals("03"))
            {
                if (!container.ContainerType.Equals("04") || !container.Status.Equals("01"))
                {
                    if (!container.Status.Equals(status))
                    {
                        ShowWrongContainerStateDialog(container);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses an outcome without asking where it can. It forces Cancel if
        /// ALLOW_CONTAINERSTATE_CHANGE is off, or for a non-full container whose full product is
        /// always batched or configurable. It gives an automatic Yes when ALERT_CONTAINERSTATE is
        /// off or the deliverable is a cross-company purchase order. Otherwise the user is asked.
        /// </summary>
        protected virtual void ShowWrongContainerStateDialog(IContainer container)
        {
            // after GoLive - PRD00009290
            // check first, if Container-Status-Change is allowed
            DialogResult result;

            if (!this.session.User.ParameterActive("ALLOW_CONTAINERSTATE_CHANGE") || (!container.IsFull && 
                (container.FullProduct.IsAlwaysBatched || container.FullProduct.IsConfigurable)))
            {
                result = DialogResult.Cancel;
            }
            else if (this.session.User.ParameterActive("ALERT_CONTAINERSTATE") && (!(Deliverable is PurchaseOrder) || !(Deliverable as PurchaseOrder).IsCrossCompany))
            {
                // Arguments are the barcode, the current state and the opposite state, both taken
                // from IsFull.
                result = BabelDialog.Show(string.Format(manager.GetString("QUESTION_WRONG_CONTAINERSTATE"),
                    container.Barcode,
                    container.IsFull ? manager.GetString("FULL") : manager.GetString("EMPTY"),
                    container.IsFull ? manager.GetString("EMPTY") : manager.GetString("FULL")), string.Empty, MessageBoxButtons.YesNoCancel);
            }
            else
            {
                result = DialogResult.Yes;
            }

            switch (result)
            {
                case DialogResult.Yes:

                    try
                    {
                        // Yes switches the container type through MDM synchronously; any exception
                        // from it propagates to the caller.
                        MdmSwitchContainerTypeOperation operation = new MdmSwitchContainerTypeOperation();
                        ICommand command = new MdmSwitchContainerType(operation, container, true);
                        WorkflowController wfc = new WorkflowController(command);

                        wfc.Process(false);
                    }
                    catch
                    {
                        throw;
                    }

                    break;

                // No keeps the state and continues, except for deliveries that are components or
                // returns purchase orders, which are aborted.
                case DialogResult.No:

                    // Anlieferung aus MIG? -> verhindern
                    // Retoure aus MIG? -> verhindern
                    // Umpacken ist aber erlaubt!
                    if (Deliverable is Delivery &&
                        ((Deliverable as Delivery).IsComponent || (Deliverable as Delivery).IsReturnsPO))
                    {
                        throw new ActionAbortedException();
                    }

                    break;

                // Cancel, whether chosen or forced above, aborts the action.
                default:
                    throw new ActionAbortedException();
            }
        }

        /// <summary>
        /// Returns at once when the pallet has no cylinder list. It iterates over an array copy, so
        /// changes to the pallet's list during a dialog do not affect the loop; an abort on one
        /// cylinder leaves the later ones unchecked.
        /// </summary>
        public virtual void CheckPalletisedContainerState(string status)
        {
            if (this.Pallet.Cylinder == null)
            {
                return;
            }

            Cylinder[] cylinders = this.Pallet.Cylinder.ToArray();

            for (int i = 0; i < cylinders.Length; i++)
            {
                if (!cylinders[i].Status.Equals(status))
                {
                    ShowWrongContainerStateDialog(cylinders[i]);
                }
            }
        }

        /// <summary>
        /// Accepts any type unless a subclass overrides it.
        /// </summary>
        public virtual bool IsCorrectContainerType()
        {
            return true;
        }
    }
}
