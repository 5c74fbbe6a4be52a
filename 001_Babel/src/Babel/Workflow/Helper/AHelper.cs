/*
 * Base for helpers that tie a deliverable to one scanned container and the pallet that container
 * belongs to. The constructor resolves that pallet once through GetPallet. The pallet field is
 * cleared later when a cylinder is taken out or the pallet is broken. ProcessPallet stores the
 * scanned pallet in the session and computes the option mask from PalletDialogButtons2Display. It
 * then takes a mode from the pallet dialog or from the session and either returns a workflow
 * controller, throws an exception that steers the caller, or returns null.
 * CheckPalletisedContainers validates the pallet's members before a whole pallet is taken.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Session;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Workflow.Helper
{
    public abstract class AHelper : IHelper
    {
        /// <summary>
        /// Scanned container; replacing it through the Container setter does not recompute the
        /// pallet field.
        /// </summary>
        protected IContainer container;
        /// <summary>
        /// Pallet resolved from the container at construction; ProcessPallet sets it to null after
        /// TakeContainerOut or BreakPallet, so later logic treats the container as standing alone.
        /// </summary>
        protected Pallet pallet;

        protected BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;
        protected static readonly ILogger log = LogManager.GetLogger();

        /// <summary>
        /// Deliverable is assigned through its abstract setter here, so a derived override runs
        /// before the derived constructor body.
        /// </summary>
        internal AHelper(IDeliverable deliverable, IContainer container)
        {
            Deliverable = deliverable;
            Container = container;
            pallet = GetPallet(container);
        }

        public abstract IDeliverable Deliverable
        {
            get;
            set;
        }

        public abstract bool ContainerNeeded();

        public abstract void AddContainer();

        public abstract void AddContainerAsExtraload();

        public abstract void AddMappedContainer(ContainerItemMapping mapping);

        public Pallet Pallet
        {
            get
            {
                return pallet;
            }
        }

        /// <summary>
        /// Builds a flag mask for the pallet dialog. Example: a scanned pallet with two cylinders
        /// and a user lacking the palletisation transaction yields GoPalletise|TakePallet; a
        /// cylinder on such a pallet adds TakeContainerOut. A cylinder with no pallet gives None.
        /// </summary>
        public virtual byte PalletDialogButtons2Display
        {
            get
            {
                Pallet palletTarget = container as Pallet;
                byte buttons = (byte)PalletDialogResult.GoPalletise;

                // if container is a cylinder, it can be taken out of its pallet
                if (container is Cylinder)
                {
                    buttons |= (byte)PalletDialogResult.TakeContainerOut;
                    palletTarget = (container as Cylinder).Pallet;
                }

                if (palletTarget == null)
                {
                    return (byte)PalletDialogResult.None;
                }

                // Taking the whole pallet is offered only when it actually carries cylinders.
                if (palletTarget.Cylinder.Count > 0)
                {
                    buttons |= (byte)PalletDialogResult.TakePallet;
                }

                // user has valid palletise transaction
                if (session.User.Credentials.IsValidTransaction(Transactions.Palletisation))
                {
                    buttons |= (byte)PalletDialogResult.BreakPallet;
                }

                // A mask holding only GoPalletise offers no real choice, so None is returned and
                // ProcessPallet skips the dialog.
                if ((byte)PalletDialogResult.GoPalletise == buttons)
                {
                    buttons = (byte)PalletDialogResult.None;
                }

                return buttons;
            }
        }

        public IContainer Container
        {
            get
            {
                return container;
            }
            set
            {
                container = value;
            }
        }

        /// <summary>
        /// Returns the container if it is a pallet, else the cylinder's pallet, else null; a null
        /// container also yields null.
        /// </summary>
        protected Pallet GetPallet(IContainer container)
        {
            Pallet result = container as Pallet;

            // a cylinder may be part of a pallet
            if (result == null && container is Cylinder)
            {
                result = (container as Cylinder).Pallet;
            }

            return result;
        }

        public virtual bool AllowsContainerAsExtraLoad()
        {
            return session.User.Credentials.IsValidTransaction(Transactions.ExtraLoad);
        }

        /// <summary>
        /// Message arguments are the container barcode and the deliverable number, with Yes and No
        /// as the answers.
        /// </summary>
        public virtual DialogResult ShowNotNeededDialog()
        {
            return BabelDialog.Show(string.Format(manager.GetString("QUESTION_CONTAINER_NOT_NECESSARY"), container.Barcode, Deliverable.Number), string.Empty, MessageBoxButtons.YesNo);
        }

        /// <summary>
        /// Same question, with all given barcodes joined by FormatNotNeededBarcodes in place of a
        /// single barcode.
        /// </summary>
        public DialogResult ShowNotNeededDialog(List<IContainer> containers)
        {
            string barcodes = FormatNotNeededBarcodes(containers);
            return BabelDialog.Show(string.Format(manager.GetString("QUESTION_CONTAINER_NOT_NECESSARY"), barcodes, Deliverable.Number), string.Empty, MessageBoxButtons.YesNo);
        }

        public virtual DialogResult ShowNotNeededInformation()
        {
            return BabelDialog.Show(string.Format(manager.GetString("INFO_CONTAINER_NOT_NECESSARY"), container.Barcode, Deliverable.Number));
        }

        public DialogResult ShowNotNeededInformation(List<IContainer> containers)
        {
            string barcodes = FormatNotNeededBarcodes(containers);
            return BabelDialog.Show(string.Format(manager.GetString("INFO_CONTAINER_NOT_NECESSARY"), barcodes, Deliverable.Number));
        }

        public virtual WorkflowController ProcessPallet(IContainerAction iContainerAction)
        {
            // set scanned pallet (or empty if not part of a pallet)
            session.ScannedPallet = container as Pallet;
            if (container is Cylinder)
            {
                Cylinder cylinder = container as Cylinder;
                session.ScannedPallet = cylinder.Pallet;
            }

            // On None no dialog is shown and null is returned, but session.ScannedPallet stays
            // set.
            byte buttons = this.PalletDialogButtons2Display;

            if (buttons == (byte)PalletDialogResult.None)
            {
                return null;
            }

            try
            {
                // The dialog appears only when the session holds no mode yet; a stored mode is
                // reused, so later scans follow the same choice without asking.
                session.PalletProcessingMode = session.PalletProcessingMode == PalletDialogResult.None ? PalletDialog.Show(buttons) : session.PalletProcessingMode;

                switch (session.PalletProcessingMode)
                {
                    // Validation of the pallet's cylinders runs only when online; offline the
                    // pallet is taken unchecked.
                    case PalletDialogResult.TakePallet:

                        // all cylinders on the pallet have to be valid
                        if (session.BabelIsOnline && !CheckPalletisedContainers(iContainerAction))
                        {
                            throw new PalletisedContainerScannedException(PalletDialogResult.Cancel);
                        }

                        // Taking the pallet leaves the switch and ends in the final return of null
                        // with the pallet still attached.
                        break;

                    case PalletDialogResult.TakeContainerOut:
                        // take bottle out from pallet
                        RemoveContainerFromPalletOperation operation = new RemoveContainerFromPalletOperation();
                        // The command is only built here, not run; the returned controller carries
                        // it, while the in-memory link is cut right away so this helper no longer
                        // sees the pallet.
                        ICommand command = new RemoveContainerFromPallet(operation, session.ScannedPallet, container as Cylinder);
                        WorkflowController wfc = new WorkflowController(command);

                        (container as Cylinder).Pallet = null;
                        this.pallet = null;
                        return wfc;

                    case PalletDialogResult.BreakPallet:

                        // The break command is handed to the caller inside BreakPalletException
                        // rather than run here; both the cylinder's pallet link and this helper's
                        // are cleared first.
                        BreakPalletOperation breakPalletOperation = new BreakPalletOperation();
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
                        throw new PalletisedContainerScannedException(PalletDialogResult.Cancel);
                }
            }
            catch (Exception e)
            {
                // These two exceptions carry the chosen outcome and are passed on; any other
                // failure, including one from validation or the dialog, is logged and ends in
                // null.
                if (e is PalletisedContainerScannedException || e is BreakPalletException)
                {
                    throw e;
                }

                log.Error("AHelper - ProcessPallet", e);
            }

            return null;
        }

        /// <summary>
        /// Precondition: pallet is not null. For a scanned cylinder, its pallet is validated first,
        /// then every other cylinder on the pallet; for a scanned pallet, all its cylinders are
        /// validated. Each error set goes to containerAction.ErrorsHandled, and the first set it
        /// does not handle returns false.
        /// </summary>
        public bool CheckPalletisedContainers(IContainerAction containerAction)
        {
            IValidator validator = null;

            // a scanned cylinder requires the pallet itself to be valid
            if (container is Cylinder)
            {
                validator = ValidatorFactory.Instance.GetValidator(pallet);
                validator.Validate(session.Transaction.Transaction);

                if (validator.HasErrors && !containerAction.ErrorsHandled(Deliverable, validator.Errors, session.Transaction.Transaction, pallet))
                {
                    return false;
                }
            }

            // validate the other cylinders on the pallet
            foreach (Cylinder cylinder in pallet.Cylinder)
            {
                // For a scanned cylinder, that cylinder itself is skipped here.
                if (container is Pallet || !cylinder.Equals(container as Cylinder))
                {
                    validator = ValidatorFactory.Instance.GetValidator(cylinder);
                    validator.Validate(session.Transaction.Transaction);

                    if (validator.HasErrors && !containerAction.ErrorsHandled(Deliverable, validator.Errors, session.Transaction.Transaction, cylinder))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Joins barcodes with a comma and space, e.g. A1 and B2 give "A1, B2"; an empty list gives
        /// an empty string.
        /// </summary>
        private string FormatNotNeededBarcodes(List<IContainer> containers)
        {
            string barcodes = string.Empty;

            foreach (IContainer notNeeded in containers)
            {
                if (barcodes == string.Empty)
                {
                    barcodes = notNeeded.Barcode;
                }
                else
                {
                    barcodes = barcodes + ", " + notNeeded.Barcode;
                }
            }

            return barcodes;
        }
    }
}
