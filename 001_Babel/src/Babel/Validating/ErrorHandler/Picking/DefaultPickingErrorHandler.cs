/*
 * Tailors the generic validation error handling to picking. Each override checks the session's
 * current deliverable, the user's transaction rights and the user's parameters. From these it
 * decides whether to accept the container by returning null, to show only a warning, or to defer
 * to the base handler. When the session has a delivery being processed, that delivery is used in
 * place of the scanned deliverable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating.Validators;

namespace Vallalor.Babel.Validating.ErrorHandler.Picking
{
    internal class DefaultPickingErrorHandler : DefaultValidationErrorHandler
    {

        private BabelSession session = BabelSession.Instance;

        override protected HandleValidationErrorException HandleContainerPicked(IContainer container, string message, string caption, List<string> messages)
        {
            IDeliverable dlv;

            // Prefers the delivery being processed and falls back to the scanned deliverable when
            // none is set. The other handlers make the same choice.
            if (session.DeliveryToProcess == null)
            {
                dlv = session.ScannedDeliverable;
            }
            else
            {
                dlv = session.DeliveryToProcess;
            }

            switch (container.CheckResult.PickingType)
            {
                // Picking type 005 is accepted only when dlv is a Delivery whose number equals the
                // delivery number on the check result.
                case "005":
                    if (dlv is Delivery
                        && container.CheckResult.DeliveryNumber.Equals(dlv.Number))
                    {
                        return null;
                    }
                    break;
                // Type 006 is accepted for a Shipment. The check compares the picking number with
                // the scanned deliverable's number, even when dlv came from DeliveryToProcess.
                case "006":
                    if (dlv is Shipment
                        && container.CheckResult.PickingNumber.Equals(session.ScannedDeliverable.Number))
                    {
                        return null;
                    }
                    break;
                // Type 010 is always accepted. Any other type, or a failed match above, shows the
                // message and returns the exception.
                case "010":
                    return null;
            }

            return ShowAndReturnException(message,
                                          caption,
                                          ValidatingError.ContainerPicked
                                          );
        }

        override protected List<string> CollectErrors(Hashtable errorTable, ValidatingError error)
        {
            if (session.ScannedDeliverable is Delivery)
            {
                Delivery dlv = session.ScannedDeliverable as Delivery;
                if (dlv.IsComponent)
                {
                    if (session.User.ParameterActive("ALLOW_PRODUCT_CHANGE_COMP")
                        && session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance)
                        )
                    {
                        // if ALLOW_PRODUCT_CHANGE_COMP and right to maintain master data we suppress those hard errors
                        errorTable.Remove(ValidatingError.NoValidEmptyMaterial);
                        errorTable.Remove(ValidatingError.NoValidFullMaterial);
                    }
                }
            }
            
            // The removals happen before the base collection runs, so the suppressed errors never
            // reach it. The caller's Hashtable is changed as well.
            return base.CollectErrors(errorTable, error);
        }


        override protected HandleValidationErrorException HandleExpiredTestDate(IContainer container, string message, string caption, List<string> messages)
        {

            IDeliverable dlv;

            if (session.DeliveryToProcess == null)
            {
                dlv = session.ScannedDeliverable;
            }
            else
            {
                dlv = session.DeliveryToProcess;
            }
            
            // Without this transaction right, an expired test date is accepted silently, before
            // any delivery kind is checked.
            if (!session.User.Credentials.IsValidTransaction(Transactions.AlertExpiredTestDate))
            {
                return null;
            }

            // Stock / Sale
            if (dlv is Delivery)
            {
                // Stock deliveries never fail here. A non-empty ALERT_EXPIRED_TEST_DATE value only
                // adds a warning dialog.
                if (((Delivery)dlv).IsStock ||
                    ((Delivery)dlv).IsStockCC)
                {
                    if (!session.User.GetParameterValue("ALERT_EXPIRED_TEST_DATE").Equals(String.Empty))
                    {
                        // Show Warning
                        BabelDialog.Show(message, caption);
                    }
                    return null;
                }
            }
            // Component order
            if (dlv is Delivery)
            {
                // Component and returns orders get only a warning when the parameter is anything
                // other than X or empty. With X or empty, they fall through to the base handler,
                // as every other deliverable does.
                if (((Delivery)dlv).IsComponent ||
                    ((Delivery)dlv).IsReturnsPO)
                {
                    String alert = session.User.GetParameterValue("ALERT_EXPIRED_TEST_DATE");
                    if (!alert.Equals("X") &&
                        !alert.Equals(String.Empty))
                    {
                        // Show Warning
                        BabelDialog.Show(message, caption);
                        return null;
                    }
                }
            }
            return base.HandleExpiredTestDate(container, message, caption, messages);
        }

        override protected HandleValidationErrorException HandleUnderRunMinRemainingShelfLife(IContainer container, string message, string caption, List<string> messages)
        {

            IDeliverable dlv;

            if (session.DeliveryToProcess == null)
            {
                dlv = session.ScannedDeliverable;
            }
            else
            {
                dlv = session.DeliveryToProcess;
            }
            
            // Stock / Sale
            if (dlv is Delivery)
            {
                // Applies the same stock rule as for expired test dates, but uses
                // ALERT_UNDERRUN_MIN_SHELF_LIFE. Every other deliverable goes to the base handler.
                if (((Delivery)dlv).IsStock ||
                    ((Delivery)dlv).IsStockCC)
                {
                    if (!session.User.GetParameterValue("ALERT_UNDERRUN_MIN_SHELF_LIFE").Equals(String.Empty))
                    {
                        // Show Warning
                        BabelDialog.Show(message, caption);
                    }
                    return null;
                }
            }
            return base.HandleUnderRunMinRemainingShelfLife(container, message, caption, messages);
        }

    }
}
