/*
 * Delivery helper that extends IHelper. It adds checks for already delivered or processed
 * containers and for transaction, delivery, division and customer fit, plus removal and the
 * matching dialogs.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Workflow.Helper.Delivering
{
    public interface IDeliveringHelper : IHelper
    {
        bool ContainerIsAlreadyDelivered();
        bool ContainerIsAlreadyProcessed();

        void RemoveDeliveredContainer();

        void ShowAlreadyProcessedDialog();

        /// <summary>
        /// Of the Show methods here, only this one returns a DialogResult; the others return
        /// nothing.
        /// </summary>
        DialogResult ShowAlreadyDeliveredDialog();

        void ShowNotForDeliverDialog();
        void ShowNotForReturnDialog();
        void ShowNotForClaimDialog();

        bool IsForTransaction();
        void ShowNotForTransactionDialog();
        bool IsForDelivery();
        void ShowNotForDeliveryDialog();

        bool IsCorrectDivision();
        bool IsCorrectCustomer();

        DeliveryItemType DeliveryItemType { get; }
    }
}
