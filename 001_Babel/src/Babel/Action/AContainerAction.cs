using System;
using System.Collections;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.ErrorHandler;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// Base of the actions whose view scans containers: switches the scanner, handles
    /// barcodes without container and validation errors, and leads to the master data maintenance.
    /// </summary>
    public abstract class AContainerAction : AbstractAction, IContainerAction
    {
        #region Fields

        private static readonly ILogger log = LogManager.GetLogger();

        /// <summary>
        /// The resource manager and session are the shared instances, taken once when the action is
        /// created.
        /// </summary>
        private BabelResourceManager manager = BabelResourceManager.Instance;

        private BabelSession session = BabelSession.Instance;

        #endregion

        #region Scanner

        /// <summary>
        /// Called with every barcode the scanner reads while it is switched on.
        /// </summary>
        /// <param name="barcode">the barcode read</param>
        protected abstract void BarcodeScanned(string barcode);

        /// <summary>
        /// Switches the scanner on or off; scans go to BarcodeScanned.
        /// </summary>
        /// <param name="enable">true to switch it on</param>
        protected void SetScanner(bool enable)
        {
            IScanner scanner = ScannerFactory.GetScanner();
            // The handler is set again on every call, also when switching off, so scans always
            // reach this action's BarcodeScanned once it is enabled.
            scanner.SetOnScan(new OnScan(BarcodeScanned));
            scanner.Enable(enable);
        }

        #endregion

        #region Containers

        /// <summary>
        /// A barcode found no container: a user with master data maintenance may search
        /// or create it there (and comes back here afterwards), every other user is told.
        /// </summary>
        /// <param name="barcode">the barcode scanned</param>
        /// <returns>true if the view was left for the master data maintenance</returns>
        public virtual bool HandleNoContainerFound(string barcode)
        {
            // Only users allowed the master data maintenance transaction are taken there; all
            // others only get the message below.
            if (session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance))
            {
                log.Debug("AContainerAction - no container for barcode " + barcode + ", going to the master data maintenance");
                // The scanner is switched off before leaving so scans no longer reach this view,
                // and the mark lets the maintenance return here.
                SetScanner(false);
                Navigator.SetMark();
                // With no specific type selected (None or Offline), the user must first choose the
                // container type.
                if (session.SelectedContainerType == ContainerType.None || session.SelectedContainerType == ContainerType.Offline)
                {
                    Navigate("mdmSelectContainerTypeView");
                }
                else
                {
                    Navigate("mdmDecideSearchOrMdmView");
                }
                return true;
            }

            BabelDialog.Show(string.Format(manager.GetString("OFFLINE_ERROR_NO_CONTAINER_FOR_BARCODE"), barcode));
            return false;
        }

        /// <summary>
        /// Lets the error handler of the reference and transaction handle the validation errors
        /// of a container. Incomplete client data the user wants to complete lead to the
        /// master data maintenance (GotoMDM), unless the caller is the maintenance itself.
        /// </summary>
        /// <param name="reference">object the container is scanned for (delivery, action ...)</param>
        /// <param name="errors">validation errors</param>
        /// <param name="transaction">transaction the container was validated for</param>
        /// <param name="container">the container</param>
        /// <returns>true if the container may be processed</returns>
        /// <exception cref="GotoMdmException">the view was left for the master data maintenance</exception>
        public virtual bool ErrorsHandled(object reference, Hashtable errors, Transactions transaction, IContainer container)
        {
            IValidationErrorHandler handler = ErrorHandlerFactory.GetHandler(reference, transaction);
            try
            {
                handler.Handle(container, errors);
            }
            catch (HandleValidationErrorException e)
            {
                log.DebugFormat("AContainerAction - ErrorsHandled: {0} of {1} ({2})", e.Error.ToString(), container.Barcode, e.DialogResult.ToString());
                // Only incomplete client data that the user did not cancel lead to the
                // maintenance. Inside the maintenance itself this would navigate to it again, so
                // it is skipped there.
                if (e.Error == ValidatingError.IncompleteClientData && e.DialogResult != DialogResult.Cancel
                    && transaction != Transactions.MasterdataMaintenance)
                {
                    GotoMDM(container);
                }
                // Every handled error rejects the container, whether or not the view was left.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens the master data of a container for a user with master data maintenance;
        /// the maintenance returns to this view when done.
        /// </summary>
        /// <param name="container">the container</param>
        /// <exception cref="GotoMdmException">the view was left for the master data maintenance</exception>
        protected void GotoMDM(IContainer container)
        {
            // Without the maintenance right nothing happens and no exception is thrown, so the
            // caller just sees the container rejected.
            if (!session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance))
            {
                return;
            }

            string nextView;
            if (container is Bundle)
            {
                session.ScannedBundle = container as Bundle;
                nextView = "mdmInputBundleDataView";
            }
            else if (container is Cylinder)
            {
                session.ScannedCylinder = container as Cylinder;
                nextView = "mdmInputCylinderDataView";
            }
            else if (container is IceBin)
            {
                session.ScannedIceBin = container as IceBin;
                nextView = "mdmInputIcebinDataView";
            }
            else if (container is Pallet)
            {
                session.ScannedPallet = container as Pallet;
                nextView = "mdmInputPalletDataView";
            }
            else if (container is GenericContainer)
            {
                session.ScannedGenericContainer = container as GenericContainer;
                nextView = "mdmInputGenericDataView";
            }
            else
            {
                return;
            }

            // Type and barcode are stored before navigating because the input view reads them from
            // the session.
            session.SelectedContainerType = container.TypeOfContainer;
            session.Barcode = container.Barcode;
            SetScanner(false);
            Navigator.SetMark();
            Navigate(nextView);
            // Thrown after the navigation so every caller stops processing this view. Callers
            // catch it and return without touching the view.
            throw new GotoMdmException();
        }

        /// <summary>
        /// Resets the temporary barcode flag of a container whose master data were entered,
        /// so that it is validated and saved as a regular container.
        /// </summary>
        /// <param name="container">the container</param>
        protected void ResetTempBCFlag(IContainer container)
        {
            container.CheckResult.TempBarcodeFlag = string.Empty;
        }

        #endregion

        /// <summary>
        /// Leaves the view: the scanner is switched off.
        /// </summary>
        public override void CancelClicked()
        {
            // The scanner must be off before the view is left, or scans would still run this
            // action.
            SetScanner(false);
            base.CancelClicked();
        }
    }
}
