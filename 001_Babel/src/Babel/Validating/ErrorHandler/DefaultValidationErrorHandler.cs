/*
 * Turns the errors found by container validation into dialogs, container repairs or a thrown
 * HandleValidationErrorException. Handle walks the errors in the order Configuration.Errors gives
 * them. For each one present in the error table, it uses reflection to call the method named
 * Handle plus the error's name, passing the container, the error's text, a caption built from the
 * barcode and a shared list of messages. Errors the configuration marks as collecting first
 * rebuild that list from the table, and many Missing and NoValid handlers append to it instead of
 * showing anything. A handler that returns an exception stops the walk, because Handle throws it,
 * while returning null lets the next error be handled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Validating.ErrorHandler
{
    /// <summary>
    /// ErrorHandler for validator tests.
    /// </summary>
    public class DefaultValidationErrorHandler : IValidationErrorHandler
    {
        #region Variables

        /// <summary>
        /// Shared by all instances; Handle writes to it only when invoking a handler fails with
        /// something other than HandleValidationErrorException.
        /// </summary>
        private static readonly ILogger log = LogManager.GetLogger();

        /// <summary>
        /// Both singletons are read once when the handler is created; the handlers use manager for
        /// dialog texts and session for the user's parameters, credentials and container updates.
        /// </summary>
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;

        /// <summary>
        /// Prepended to the error's name to find its handler, e.g. ValidatingError.WrongPlant gives
        /// HandleWrongPlant, so each handler's name must match an error name exactly and keep the
        /// signature (IContainer, string, string, List&lt;string&gt;) returning
        /// HandleValidationErrorException.
        /// </summary>
        private const string methodPrefix = "Handle";

        #endregion

        /// <summary>
        /// Gets ot sets the Configuration.
        /// </summary>
        public Configuration Configuration { get; set; }

        /// <summary>
        /// Handles validation error (shows MsgBox).
        /// </summary>
        /// <param name="container">Container.</param>
        /// <param name="errorTable">The errorTable.</param>
        public virtual void Handle(IContainer container, Hashtable errorTable)
        {
            // Starts empty so handlers get a list even when no collecting error has come up yet.
            List<string> messages = new List<string>();
            // An empty table returns before Configuration is touched; any other call needs
            // Configuration to be set, since Errors, Collects and GetCollected are read from it.
            if (errorTable.Count == 0)
            {
                return;
            }

            // The order of this array decides the handling order, and so which handler gets to
            // stop the rest.
            ValidatingError[] errors = Configuration.Errors;
            // Stays null between errors, because any non-null value is thrown at once.
            HandleValidationErrorException result = null;
            string caption = this.GetCaption(container);
            foreach (ValidatingError error in errors)
            {
                // A collecting error replaces the list with the texts of its collected errors
                // found in the table; the same list object then goes to every handler until the
                // next collecting error, so handlers that append to it and a handler that reads it
                // work on one list.
                if (Configuration.Collects(error))
                {
                    messages = CollectErrors(errorTable, error);
                }

                if (errorTable.Contains(error))
                {
                    try
                    {
                        // Looks up the handler on the runtime type, public or not, so protected
                        // handlers and subclass overrides are found. The message is the table's
                        // value as text, or the error's own name when the value is null, e.g. a
                        // null entry for MissingWeight gives the message MissingWeight. If no
                        // method has that name, GetMethod returns null and the resulting exception
                        // is caught below and logged.
                        result = (HandleValidationErrorException)GetType().GetMethod(methodPrefix + error, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(this, new object[] { container, errorTable[error] != null ? errorTable[error].ToString() : error.ToString(), caption, messages });
                    }
                    catch (Exception e)
                    {
                        // A HandleValidationErrorException is rethrown; any other failure is
                        // logged and the walk goes on to the next error.
                        if (e is HandleValidationErrorException)
                        {
                            throw e;
                        }
                        log.Error("DefaultValidationErrorHandler - Handle", e);
                    }
                    // A returned exception is thrown here, which ends the walk: errors later in
                    // Configuration.Errors are not handled in this call.
                    if (result != null)
                    {
                        throw result;
                    }
                }
            }
        }


        /// <summary>
        /// Gathers, in the order Configuration.GetCollected gives, the text of each collected error
        /// present in the table, using the error's name when its value is null; collected errors
        /// absent from the table are skipped, so the list can be empty.
        /// </summary>
        protected virtual List<string> CollectErrors(Hashtable errorTable, ValidatingError error)
        {
            List<string> messages = new List<string>();

            ValidatingError[] collectedErrors = Configuration.GetCollected(error);
            foreach (ValidatingError collected in collectedErrors)
            {
                if (errorTable.Contains(collected))
                {
                    messages.Add((errorTable[collected] != null ? errorTable[collected].ToString() : collected.ToString()));
                }
            }
            return messages;

        }

        /// <summary>
        /// Handles ValidatingError.UnexpectedError.
        /// </summary>
        protected virtual HandleValidationErrorException HandleUnexpectedError(IContainer container, string message, string caption, List<string> messages)
        {
            // Shows the message in an OK dialog and blocks; every handler that only calls
            // ShowAndReturnException follows this pattern.
            return ShowAndReturnException(message, caption, ValidatingError.UnexpectedError);
        }

        /// <summary>
        /// Handles ValidatingError.ExpiredBestBeforeDate.
        /// </summary>
        protected virtual HandleValidationErrorException HandleExpiredBestBeforeDate(IContainer container, string message, string caption, List<string> messages)
        {
            return ShowAndReturnException(message, caption, ValidatingError.ExpiredBestBeforeDate);
        }

        /// <summary>
        /// Handles ValidatingError.UnderRunMinRemainingShelfLife.
        /// </summary>
        protected virtual HandleValidationErrorException HandleUnderRunMinRemainingShelfLife(IContainer container, string message, string caption, List<string> messages)
        {
            // One user parameter gives three outcomes: when it is active the message is shown and
            // blocks; when it is inactive but has a non-empty value the message is only shown and
            // validation goes on; when the value is empty nothing is shown.
            if (session.User.ParameterActive("ALERT_UNDERRUN_MIN_SHELF_LIFE"))
            {
                return ShowAndReturnException(message, caption, ValidatingError.UnderRunMinRemainingShelfLife);
            }
            else if (!session.User.GetParameterValue("ALERT_UNDERRUN_MIN_SHELF_LIFE").Equals(String.Empty))
            {
                BabelDialog.Show(message, caption);
            }

            // Returning null lets Handle go on to the next error.
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.ExpiredTestDate.
        /// </summary>
        protected virtual HandleValidationErrorException HandleExpiredTestDate(IContainer container, string message, string caption, List<string> messages)
        {
            // Without the AlertExpiredTestDate transaction the error is ignored silently; with it,
            // the same active, non-empty or empty parameter rule as for shelf life applies.
            if (session.User.Credentials.IsValidTransaction(Transactions.AlertExpiredTestDate))
            {
                if (session.User.ParameterActive("ALERT_EXPIRED_TEST_DATE"))
                {
                    return ShowAndReturnException(message, caption, ValidatingError.ExpiredTestDate);
                }
                else if (!session.User.GetParameterValue("ALERT_EXPIRED_TEST_DATE").Equals(String.Empty))
                {
                    BabelDialog.Show(message, caption);
                }
            }
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.MissingBatchNumber.
        /// </summary>
        protected virtual HandleValidationErrorException HandleMissingBatchNumber(IContainer container, string message, string caption, List<string> messages)
        {
            return ShowAndReturnException(message, caption, ValidatingError.MissingBatchNumber);
        }

        /// <summary>
        /// Handles ValidatingError.WrongContainerState.
        /// </summary>
        protected virtual HandleValidationErrorException HandleWrongContainerState(IContainer container, string message, string caption, List<string> messages)
        {
            // The container state may only be changed when this parameter is active and the
            // container is full or its full product has no batch; in every other case the message
            // is shown and blocks.
            if (session.User.ParameterActive("ALLOW_CONTAINERSTATE_CHANGE"))
            {
                if (container.IsFull || container.FullProduct.Batch.Equals(string.Empty))
                {
                    // The question is only asked when ALERT_CONTAINERSTATE is active; otherwise
                    // the change is made as if the user had answered Yes. The last two
                    // placeholders name the current state and the one it will change to, both
                    // chosen by IsFull.
                    DialogResult result = session.User.ParameterActive("ALERT_CONTAINERSTATE") ? BabelDialog.Show(
                        string.Format(manager.GetString("QUESTION_WRONG_CONTAINERSTATE"), container.Barcode, container.IsFull ? manager.GetString("FULL") : manager.GetString("EMPTY"), container.IsFull ? manager.GetString("EMPTY") : manager.GetString("FULL")), caption, MessageBoxButtons.YesNo) : DialogResult.Yes;
                    switch (result)
                    {
                        case DialogResult.Yes:
                            // The status code written depends on IsFull, the same flag that chose
                            // the direction in the question; this update passes true as its second
                            // argument, unlike the other handlers.
                            container.Status = container.IsFull ? "01" : "02";
                            if (!session.UpdateContainer(container, true))
                            {
                                // A failed save or a No answer blocks without a further dialog.
                                return new HandleValidationErrorException(ValidatingError.WrongContainerState);
                            }
                            break;
                        default:
                            return new HandleValidationErrorException(ValidatingError.WrongContainerState);
                    }
                    // A saved change lets validation continue with the next error.
                    return null;
                }
            }

            // Reached when the state change is not allowed for this user or container.
            return ShowAndReturnException(message, caption, ValidatingError.WrongContainerState);
        }

        /// <summary>
        /// Handles ValidatingError.WrongStockType.
        /// </summary>
        protected virtual HandleValidationErrorException HandleWrongStockType(IContainer container, string message, string caption, List<string> messages)
        {
            return ShowAndReturnException(message, caption, ValidatingError.WrongStockType);
        }

        /// <summary>
        /// Handles ValidatingError.WrongStorageLocation.
        /// </summary>
        protected virtual HandleValidationErrorException HandleWrongStorageLocation(IContainer container, string message, string caption, List<string> messages)
        {
            return ShowAndReturnException(message, caption, ValidatingError.WrongStorageLocation);
        }

        /// <summary>
        /// Handles ValidatingError.WrongPlant.
        /// </summary>
        protected virtual HandleValidationErrorException HandleWrongPlant(IContainer container, string message, string caption, List<string> messages)
        {
            // Asks to move the container to the session's plant when ALERT_WRONG_PLANT is active,
            // otherwise moves it without asking.
            DialogResult result = session.User.ParameterActive("ALERT_WRONG_PLANT") ? BabelDialog.Show(string.Format(manager.GetString("QUESTION_WRONG_PLANT"), container.Plant, session.Plant.Werks), caption, MessageBoxButtons.YesNo) : DialogResult.Yes;
            switch (result)
            {
                case DialogResult.Yes:
                    container.Plant = session.Plant.Werks;
                    if (!session.UpdateContainer(container))
                    {
                        return new HandleValidationErrorException(ValidatingError.WrongPlant);
                    }
                    // The incomplete flag is cleared only after the save succeeded; a failed save
                    // leaves it set while the plant in memory is already changed.
                    container.CheckResult.IncompleteFlag = string.Empty;
                    break;
                default:
                    return new HandleValidationErrorException(ValidatingError.WrongPlant);
            }
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.BundledCylinderScanned.
        /// </summary>
        protected virtual HandleValidationErrorException HandleBundledCylinderScanned(IContainer container, string message, string caption, List<string> messages)
        {
            return ShowAndReturnException(message, caption, ValidatingError.BundledCylinderScanned);
        }

        /// <summary>
        /// Handles ValidatingError.MissingWorkingpressure.
        /// </summary>
        protected virtual HandleValidationErrorException HandleMissingWorkingpressure(IContainer container, string message, string caption, List<string> messages)
        {
            // Shows nothing now: the text is appended to the shared list, where a handler that
            // reads the list later in the same call, such as HandleIncompleteClientData, can show
            // it. The other handlers that only append work the same way.
            messages.Add(message);
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.MissingWeight.
        /// </summary>
        protected virtual HandleValidationErrorException HandleMissingWeight(IContainer container, string message, string caption, List<string> messages)
        {
            messages.Add(message);
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.MissingWatercapa.
        /// </summary>
        protected virtual HandleValidationErrorException HandleMissingWatercapa(IContainer container, string message, string caption, List<string> messages)
        {
            messages.Add(message);
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.MissingValvesernumber.
        /// </summary>
        protected virtual HandleValidationErrorException HandleMissingValvesernumber(IContainer container, string message, string caption, List<string> messages)
        {
            messages.Add(message);
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.MissingTextoncyl.
        /// </summary>
        protected virtual HandleValidationErrorException HandleMissingTextoncyl(IContainer container, string message, string caption, List<string> messages)
        {
            messages.Add(message);
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.MissingTestPressure.
        /// </summary>
        protected virtual HandleValidationErrorException HandleMissingTestPressure(IContainer container, string message, string caption, List<string> messages)
        {
            messages.Add(message);
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.MissingOrigincode.
        /// </summary>
        protected virtual HandleValidationErrorException HandleMissingOrigincode(IContainer container, string message, string caption, List<string> messages)
        {
            messages.Add(message);
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.MissingManufdate.
        /// </summary>
        protected virtual HandleValidationErrorException HandleMissingManufdate(IContainer container, string message, string caption, List<string> messages)
        {
            messages.Add(message);
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.MissingManufcylnumber.
        /// </summary>
        protected virtual HandleValidationErrorException HandleMissingManufcylnumber(IContainer container, string message, string caption, List<string> messages)
        {
            messages.Add(message);
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.MissingManufbatch.
        /// </summary>
        protected virtual HandleValidationErrorException HandleMissingManufbatch(IContainer container, string message, string caption, List<string> messages)
        {
            messages.Add(message);
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.MissingCompletetare.
        /// </summary>
        protected virtual HandleValidationErrorException HandleMissingCompletetare(IContainer container, string message, string caption, List<string> messages)
        {
            messages.Add(message);
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.MissingCleandate.
        /// </summary>
        protected virtual HandleValidationErrorException HandleMissingCleandate(IContainer container, string message, string caption, List<string> messages)
        {
            messages.Add(message);
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.MissingCertifnumber.
        /// </summary>
        protected virtual HandleValidationErrorException HandleMissingCertifnumber(IContainer container, string message, string caption, List<string> messages)
        {
            messages.Add(message);
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.MissingActualtare.
        /// </summary>
        protected virtual HandleValidationErrorException HandleMissingActualtare(IContainer container, string message, string caption, List<string> messages)
        {
            messages.Add(message);
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.MissingContainerNumb.
        /// </summary>
        protected virtual HandleValidationErrorException HandleMissingContainerNumb(IContainer container, string message, string caption, List<string> messages)
        {
            messages.Add(message);
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.MissingNextImpdate.
        /// </summary>
        protected virtual HandleValidationErrorException HandleMissingNextImpdate(IContainer container, string message, string caption, List<string> messages)
        {
            messages.Add(message);
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.MissingMaxCylQty.
        /// </summary>
        protected virtual HandleValidationErrorException HandleMissingMaxCylQty(IContainer container, string message, string caption, List<string> messages)
        {
            messages.Add(message);
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.MissingAufnr.
        /// </summary>
        protected virtual HandleValidationErrorException HandleMissingAufnr(IContainer container, string message, string caption, List<string> messages)
        {
            // Unlike the handlers around it, a missing order number blocks at once.
            return ShowAndReturnException(message, caption, ValidatingError.MissingAufnr);
        }

        /// <summary>
        /// Handles ValidatingError.NoValidCustomerNumber.
        /// </summary>
        protected virtual HandleValidationErrorException HandleNoValidCustomerNumber(IContainer container, string message, string caption, List<string> messages)
        {
            // Recorded only in the shared list, like the Missing handlers that append.
            messages.Add(message);
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.NoValidActualAmount.
        /// </summary>
        protected virtual HandleValidationErrorException HandleNoValidActualAmount(IContainer container, string message, string caption, List<string> messages)
        {
            messages.Add(message);
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.NoValidContentMaterial.
        /// </summary>
        protected virtual HandleValidationErrorException HandleNoValidContentMaterial(IContainer container, string message, string caption, List<string> messages)
        {
            messages.Add(message);
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.NoValidFullMaterial.
        /// </summary>
        protected virtual HandleValidationErrorException HandleNoValidFullMaterial(IContainer container, string message, string caption, List<string> messages)
        {
            messages.Add(message);
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.NoValidEmptyMaterial.
        /// </summary>
        protected virtual HandleValidationErrorException HandleNoValidEmptyMaterial(IContainer container, string message, string caption, List<string> messages)
        {
            messages.Add(message);
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.WrongDateTimeFormat.
        /// </summary>
        protected virtual HandleValidationErrorException HandleWrongDateTimeFormat(IContainer container, string message, string caption, List<string> messages)
        {
            messages.Add(message);
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.TemporaryBarcodeScanned.
        /// </summary>
        protected virtual HandleValidationErrorException HandleTemporaryBarcodeScanned(IContainer container, string message, string caption, List<string> messages)
        {
            messages.Add(message);
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.TemporaryContainerScanned.
        /// </summary>
        protected virtual HandleValidationErrorException HandleTemporaryContainerScanned(IContainer container, string message, string caption, List<string> messages)
        {
            // The container is auto-completed and its incomplete flag cleared before the dialog,
            // and the exception is returned whatever button is pressed; the chosen button travels
            // in the exception.
            ContainerDataAutoCompletion.Complete(container);
            container.CheckResult.IncompleteFlag = string.Empty;
            return ShowAndReturnException(message, caption, ValidatingError.TemporaryContainerScanned, MessageBoxButtons.OKCancel);
        }

        /// <summary>
        /// Handles ValidatingError.IncompleteClientData.
        /// </summary>
        protected virtual HandleValidationErrorException HandleIncompleteClientData(IContainer container, string message, string caption, List<string> messages)
        {
            // With nothing collected there is nothing to show, and validation continues. Otherwise
            // each collected text goes on its own line, e.g. message Data incomplete with
            // MissingWeight and MissingTestPressure collected gives a three-line dialog.
            if (messages.Count <= 0) return null;
            foreach (string msg in messages)
            {
                message += "\n" + msg;
            }
            return ShowAndReturnException(message, caption, ValidatingError.IncompleteClientData, MessageBoxButtons.OKCancel);
        }

        /// <summary>
        /// Handles ValidatingError.IncompleteServerData.
        /// </summary>
        protected virtual HandleValidationErrorException HandleIncompleteServerData(IContainer container, string message, string caption, List<string> messages)
        {
            // Offers to complete the missing data, naming the container's company code; without
            // ALERT_INCOMPLETE_SERVER_DATA it completes without asking.
            DialogResult result = session.User.ParameterActive("ALERT_INCOMPLETE_SERVER_DATA") ? BabelDialog.Show(string.Format(manager.GetString("QUESTION_INCOMPLETE_SERVER_DATA_AUTO"), container.CompanyCode), caption, MessageBoxButtons.YesNo) : DialogResult.Yes;
            switch (result)
            {
                case DialogResult.Yes:
                    ContainerDataAutoCompletion.Complete(container);
                    if (!session.UpdateContainer(container))
                    {
                        return new HandleValidationErrorException(ValidatingError.IncompleteServerData);
                    }
                    // For a pallet, its Cylinder collection is cleared after a successful save,
                    // and the incomplete flag is reset only then.
                    if (container is Pallet)
                    {
                        ((Pallet)container).Cylinder.Clear();
                    }
                    container.CheckResult.IncompleteFlag = string.Empty;
                    break;
                default:
                    return new HandleValidationErrorException(ValidatingError.IncompleteServerData);
            }
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.WrongContainerType.
        /// </summary>
        protected virtual HandleValidationErrorException HandleWrongContainerType(IContainer container, string message, string caption, List<string> messages)
        {
            return ShowAndReturnException(message, caption, ValidatingError.WrongContainerType);
        }

        /// <summary>
        /// Handles ValidatingError.ContainerOffline.
        /// </summary>
        protected virtual HandleValidationErrorException HandleContainerOffline(IContainer container, string message, string caption, List<string> messages)
        {
            // Only users with the RemoveOfflineLock transaction may lift the lock; others see the
            // message and are blocked.
            if (session.User.Credentials.IsValidTransaction(Transactions.RemoveOfflineLock))
            {
                DialogResult result = session.User.ParameterActive("ALERT_OFFLINE_LOCK") ? BabelDialog.Show(message + " " + BabelResourceManager.Instance.GetString("DIALOG_REMOVE_OFFLINE_LOCK"), caption, MessageBoxButtons.YesNo) : DialogResult.Yes;
                switch (result)
                {
                    case DialogResult.Yes:
                        // All four lock fields are emptied, and stock type 5 becomes 1 while any
                        // other stock type is kept, before the save; the offline flag is cleared
                        // only after the save succeeded.
                        container.LockNumber = string.Empty;
                        container.LockType = string.Empty;
                        container.LockUser = string.Empty;
                        container.LockUserType = string.Empty;
                        if (container.StockType.Equals("5"))
                        {
                            container.StockType = "1";
                        }
                        if (!session.UpdateContainer(container))
                        {
                            return new HandleValidationErrorException(ValidatingError.ContainerOffline);
                        }
                        container.CheckResult.OfflineFlag = string.Empty;
                        break;
                    default:
                        return new HandleValidationErrorException(ValidatingError.ContainerOffline);
                }
                return null;
            }
            return ShowAndReturnException(message, caption, ValidatingError.ContainerOffline);
        }

        /// <summary>
        /// Handles ValidatingError.WrongCompanyCode.
        /// </summary>
        protected virtual HandleValidationErrorException HandleWrongCompanyCode(IContainer container, string message, string caption, List<string> messages)
        {
            // Only users with the CrossBorderMovement transaction may take the container over;
            // others get the ERROR_CBM_NOT_ALLOWED text with the container's company code instead
            // of the passed message.
            if (session.User.Credentials.IsValidTransaction(Transactions.CrossBorderMovement))
            {
                DialogResult result = session.User.ParameterActive("ALERT_COMPANYCODE") ? BabelDialog.Show(
                    string.Format(manager.GetString("CBM_WRONG_COMPANYCODE"), container.CompanyCode), caption,
                    MessageBoxButtons.YesNo) : DialogResult.Yes;
                switch (result)
                {
                    case DialogResult.Yes:
                        // Moves the container to the user's company code and the session's plant,
                        // with fixed storage location and stock type values, then saves; a failed
                        // save or a No answer blocks.
                        container.CompanyCode = session.User.CompanyCode;
                        container.Plant = session.Plant.Werks;
                        container.StorageLoc = "0001";
                        container.StockType = "1";
                        if (!session.UpdateContainer(container))
                        {
                            return new HandleValidationErrorException(ValidatingError.WrongCompanyCode);
                        }
                        if (container is Pallet)
                        {
                            ((Pallet)container).Cylinder.Clear();
                        }
                        break;
                    default:
                        return new HandleValidationErrorException(ValidatingError.WrongCompanyCode);
                }
                return null;
            }
            return ShowAndReturnException(string.Format(manager.GetString("ERROR_CBM_NOT_ALLOWED"), container.CompanyCode), caption, ValidatingError.WrongCompanyCode);
        }

        /// <summary>
        /// Handles ValidatingError.ContainerPicked.
        /// </summary>
        protected virtual HandleValidationErrorException HandleContainerPicked(IContainer container, string message, string caption, List<string> messages)
        {
            return ShowAndReturnException(message, caption, ValidatingError.ContainerPicked);
        }

        /// <summary>
        /// Handles ValidatingError.ContainerMessage.
        /// </summary>
        protected virtual HandleValidationErrorException HandleContainerMessage(IContainer container, string message, string caption, List<string> messages)
        {
            // Container messages are ignored unless SHOW_CONTAINER_MESSAGES is active; then a
            // container with an error message blocks, and any other container only shows the
            // message.
            if (session.User.ParameterActive("SHOW_CONTAINER_MESSAGES"))
            {
                if (container.HasErrorMessage())
                {
                    return ShowAndReturnException(message, caption, ValidatingError.ContainerMessage);
                }
                BabelDialog.Show(message, caption);
                return null;
            }
            return null;
        }

        /// <summary>
        /// Handles ValidatingError.ExistingManufDataCylinder.
        /// </summary>
        protected virtual HandleValidationErrorException HandleExistingManufDataCylinder(IContainer container, string message, string caption, List<string> messages)
        {
            // Always asks, whatever the user's parameters. On No the cylinder stored in the
            // session is dropped and the error is returned with DialogResult.OK.
            DialogResult result = BabelDialog.Show(message, caption, MessageBoxButtons.YesNo);
            switch (result)
            {
                case DialogResult.Yes:
                    // The container is cast to Cylinder, so this handler expects a cylinder.
                    Cylinder updateCylinder = (Cylinder)container;
                    bool temp = false;
                    // The flag is read before the copy loop below, which may replace CheckResult.
                    // When it equals M, the session first maps the container onto the existing
                    // cylinder, and a failed mapping blocks as IncompleteClientData.
                    if (updateCylinder.CheckResult.TempContFlag.Equals("M"))
                    {
                        temp = true;
                        if (!session.MapContainer(updateCylinder, session.ExistingManufDataCylinder))
                        {
                            return new HandleValidationErrorException(ValidatingError.IncompleteClientData, DialogResult.OK);
                        }
                    }
                    // Emptied so the loop below fills these three strings from the existing
                    // cylinder.
                    updateCylinder.ErDat = string.Empty;
                    updateCylinder.ErNam = string.Empty;
                    updateCylinder.ErType = string.Empty;

                    // Fills gaps from session.ExistingManufDataCylinder for each writable
                    // property: an empty string or a zero decimal is replaced; a null value of any
                    // type is replaced, since null is neither string, decimal nor Boolean;
                    // CheckResult is always replaced; Booleans, non-empty strings, non-zero
                    // decimals and other non-null values are kept.
                    PropertyInfo[] infos = updateCylinder.GetType().GetProperties();
                    foreach (PropertyInfo info in infos)
                    {
                        if (info.CanWrite)
                        {
                            object objekt = info.GetValue(updateCylinder, null);
                            if (objekt is string && objekt.Equals(string.Empty))
                            {
                                info.SetValue(updateCylinder, info.GetValue(session.ExistingManufDataCylinder, null), null);
                            }
                            if (objekt is decimal && (decimal)objekt == new decimal(0))
                            {
                                info.SetValue(updateCylinder, info.GetValue(session.ExistingManufDataCylinder, null), null);
                            }
                            else if (!(objekt is string) && !(objekt is decimal) && !(objekt is Boolean) )
                            {
                                if (info.GetValue(updateCylinder, null) == null || info.Name == "CheckResult")
                                {
                                    info.SetValue(updateCylinder, info.GetValue(session.ExistingManufDataCylinder, null), null);
                                }
                            }
                        }
                    }

                    updateCylinder.PropertyChanged = true;
                    // Without the M flag, the cylinder's own id is copied into CylinderData and
                    // the IncompleteClientData exception is returned, so Handle throws it and
                    // stops. With the flag, both data ids take the existing cylinder's id, the
                    // barcode is set to the TEMP_BC_PREFIX parameter value, and null lets
                    // validation continue.
                    if (!temp)
                    {
                        updateCylinder.CylinderData.CONTAINERID = updateCylinder.ContainerId;
                        
                        return new HandleValidationErrorException(ValidatingError.IncompleteClientData, DialogResult.OK);
                    }
                    updateCylinder.ContainerData.CONTAINERID = updateCylinder.CylinderData.CONTAINERID = session.ExistingManufDataCylinder.ContainerId;
                    updateCylinder.Barcode = session.User.GetParameterValue("TEMP_BC_PREFIX");
                    break;
                default:
                    session.ExistingManufDataCylinder = null;
                    return new HandleValidationErrorException(ValidatingError.ExistingManufDataCylinder, DialogResult.OK);
            }

            return null;
        }

        /// <summary>
        /// Handles ValidatingError.ContainerScrapped.
        /// </summary>
        protected virtual HandleValidationErrorException HandleContainerScrapped(IContainer container, string message, string caption, List<string> messages)
        {
            return ShowAndReturnException(message, caption, ValidatingError.ContainerScrapped);
        }

        /// <summary>
        /// Handles ValidatingError.OwnershipMismatch.
        /// </summary>
        protected virtual HandleValidationErrorException HandleOwnershipMismatch(IContainer container, string message, string caption, List<string> messages)
        {
            // Same three-way rule as for shelf life, but the blocking dialog has OK and Cancel and
            // the pressed button travels in the exception.
            if (session.User.ParameterActive("ALERT_OWNERSHIP_MISMATCH"))
            {
                return ShowAndReturnException(message, caption, ValidatingError.OwnershipMismatch, MessageBoxButtons.OKCancel);
            }
            else if (!session.User.GetParameterValue("ALERT_OWNERSHIP_MISMATCH").Equals(string.Empty))
            {
                BabelDialog.Show(message, caption);
            }

            return null;
        }

        #region private 

        /// <summary>
        /// Shows an OK dialog and returns, without throwing, an exception carrying the error and
        /// the message; Handle is the one that throws it.
        /// </summary>
        protected HandleValidationErrorException ShowAndReturnException(string message, string caption, ValidatingError error)
        {
            BabelDialog.Show(message, caption);
            return new HandleValidationErrorException(error, message);
        }

        protected HandleValidationErrorException ShowAndReturnException(string message, string caption, ValidatingError error, MessageBoxButtons buttons)
        {
            // The dialog is shown first, and its result is stored in the exception so the code
            // that catches it can tell which button was pressed.
            return new HandleValidationErrorException(error, message, BabelDialog.Show(message, caption, buttons));
        }

        private string GetCaption(IContainer container)
        {
            // The caption is the CONTAINER resource text, a space and the barcode, e.g. barcode
            // 4711 gives a caption ending in " 4711".
            return string.Format(manager.GetString("CONTAINER") + " " + container.Barcode);
        }

        #endregion
    }
}
