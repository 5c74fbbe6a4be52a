/*
 * Adjusts the default validation error handling for picking against a purchase order, using the
 * session's scanned deliverable and the user's parameters and transaction rights. CollectErrors
 * can drop the two material errors from the error table before the base class builds the messages.
 * The Handle overrides then decide each remaining error: a null return accepts the container, and
 * a returned HandleValidationErrorException carries the error onward. Offline containers locked to
 * this order's vendor or number pass silently, and others pass only if the user confirms. An
 * expired test date is accepted for containers locked to this order.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Validating.Validators;

namespace Vallalor.Babel.Validating.ErrorHandler.Picking
{
    class POPickingErrorHandler : DefaultValidationErrorHandler
    {
        private BabelSession session = BabelSession.Instance;
        private BabelResourceManager manager = BabelResourceManager.Instance;

        protected override List<string> CollectErrors(Hashtable errorTable, ValidatingError error)
        {
            IDeliverable deliverable = session.ScannedDeliverable;

            // Both conditions are needed: the ALLOW_PRODUCT_CHANGE_PO parameter and the master
            // data maintenance right. Only then are the full and empty material errors removed, so
            // the base class never reports them. Otherwise the table reaches the base unchanged.
            if (session.User.ParameterActive("ALLOW_PRODUCT_CHANGE_PO")  && session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance))
            {
                errorTable.Remove(ValidatingError.NoValidFullMaterial);
                errorTable.Remove(ValidatingError.NoValidEmptyMaterial);
            }
            return base.CollectErrors(errorTable, error);
        }


        protected override HandleValidationErrorException HandleContainerOffline(IContainer container, string message, string caption, List<string> messages)
        {
            if (container.LockNumber != null && session.ScannedDeliverable is PurchaseOrder)
            {
                // The lock number may name either the purchase order's vendor or the order number
                // itself, and either match accepts the container without a dialog.
                if (container.LockNumber.Equals((session.ScannedDeliverable as PurchaseOrder).Vendor) || container.LockNumber.Equals(session.ScannedDeliverable.Number))
                {
                    return null;
                }
            }

            // Without the ALERT_OFFLINE_LOCK parameter the answer is fixed at No, so the error is
            // returned. With it, the user sees the barcode, vendor, lock number and order number
            // and decides.
            DialogResult answer = session.User.ParameterActive("ALERT_OFFLINE_LOCK") ? BabelDialog.Show(string.Format(manager.GetString("ERROR_TOLLMA_CONTAINER_OFFLINE"), container.Barcode, (session.ScannedDeliverable as PurchaseOrder).Vendor, container.LockNumber, (session.ScannedDeliverable as PurchaseOrder).Number), caption, MessageBoxButtons.YesNo) : DialogResult.No;
            if (answer == DialogResult.Yes)
            {
                return null;
            }
            else
            {
                return new HandleValidationErrorException(ValidatingError.ContainerOffline);
            }
        }

        /// <summary>
        /// Wrong plant, wrong storage location, missing Aufnr, shelf-life underrun and expired
        /// best-before date are all accepted outright when picking a purchase order.
        /// </summary>
        protected override HandleValidationErrorException HandleWrongPlant(IContainer container, string message, string caption, List<string> messages)
        {
            return null; // continue
        }

        protected override HandleValidationErrorException HandleWrongStorageLocation(IContainer container, string message, string caption, List<string> messages)
        {
            return null;  // continue
        }

        protected override HandleValidationErrorException HandleMissingAufnr(IContainer container, string message, string caption, List<string> messages)
        {
            return null;
        }

        protected override HandleValidationErrorException HandleUnderRunMinRemainingShelfLife(IContainer container, string message, string caption, List<string> messages)
        {
            return null;
        }

        protected override HandleValidationErrorException HandleExpiredBestBeforeDate(IContainer container, string message, string caption, List<string> messages)
        {
            return null;
        }

        protected override HandleValidationErrorException HandleExpiredTestDate(IContainer container, string message, string caption, List<string> messages)
        {
            PurchaseOrder purchase = session.ScannedDeliverable as PurchaseOrder;
            // This applies only to a purchase-order session where the container's lock type is
            // "03" and its lock number equals this order's number. Any other container goes to the
            // base handling.
            if (purchase != null && container.LockType.Equals("03") && container.LockNumber.Equals(purchase.Number))
            {
                // The message is only informational: it needs both the AlertExpiredTestDate right
                // and a non-empty ALERT_EXPIRED_TEST_DATE value. The container is accepted whether
                // or not it is shown.
                if (session.User.Credentials.IsValidTransaction(Transactions.AlertExpiredTestDate) && !session.User.GetParameterValue("ALERT_EXPIRED_TEST_DATE").Equals(string.Empty))
                {
                    BabelDialog.Show(message, caption);
                }
                return null;
            }
            return base.HandleExpiredTestDate(container, message, caption, messages);
        }
    }
}
