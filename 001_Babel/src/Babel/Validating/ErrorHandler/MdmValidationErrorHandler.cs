/*
 * Adjusts the default handling for MDM work. Container messages and expired test dates only
 * inform, and a temporary barcode blocks only when it lacks the configured prefix. Picked
 * containers of one picking type pass, as do offline containers while a temporary container is
 * scanned; everything else falls back to the default handler.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.Validating.ErrorHandler
{
    class MdmValidationErrorHandler : DefaultValidationErrorHandler
    {
        /// <summary>
        /// Its own reference to the session singleton, because the base class field is private.
        /// </summary>
        private BabelSession session = BabelSession.Instance;

        protected override HandleValidationErrorException HandleTemporaryBarcodeScanned(IContainer container, string message, string caption, List<string> messages)
        {
            // A barcode that starts with TEMP_BC_PREFIX, compared case-insensitively in the
            // current culture, only gets an informational dialog.
            if (container.Barcode.StartsWith(BabelSession.Instance.User.GetParameterValue("TEMP_BC_PREFIX"), StringComparison.CurrentCultureIgnoreCase))
            {
                BabelDialog.Show(message, caption);
                return null;
            }
            // Any other barcode blocks, reported as IncompleteClientData rather than
            // TemporaryBarcodeScanned.
            return ShowAndReturnException(message, caption, ValidatingError.IncompleteClientData);
        }

        protected override HandleValidationErrorException HandleContainerMessage(IContainer container, string message, string caption, List<string> messages)
        {
            if (session.User.ParameterActive("SHOW_CONTAINER_MESSAGES"))
            {
                BabelDialog.Show(message, caption);
                return null;
            }
            return null;
        }

        protected override HandleValidationErrorException HandleContainerPicked(IContainer container, string message, string caption, List<string> messages)
        {
            // Picking type "019" passes silently; every other type gets the default blocking
            // dialog.
            if (container.CheckResult.PickingType.Equals("019"))
            {
                return null;
            }
            return base.HandleContainerPicked(container, message, caption, messages);
        }

        protected override HandleValidationErrorException HandleContainerOffline(IContainer container, string message, string caption, List<string> messages)
        {
            // While a temporary container is held in the session, offline containers pass without
            // a prompt.
            if (session.ScannedTemporaryContainer != null)
            {
                return null;
            }
            return base.HandleContainerOffline(container, message, caption, messages);
        }

        protected override HandleValidationErrorException HandleExpiredTestDate(IContainer container, string message, string caption, List<string> messages)
        {
            if (session.User.Credentials.IsValidTransaction(Transactions.AlertExpiredTestDate) && !session.User.GetParameterValue("ALERT_EXPIRED_TEST_DATE").Equals(String.Empty))
            {
                BabelDialog.Show(message, caption);
            }
            return null;
        }
        
    }
}
