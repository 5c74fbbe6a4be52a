/*
 * Picking helper that extends IHelper. It adds duplicate-pick detection, removal, unlocking, an
 * already-picked dialog returning DialogResult, two status checks, and type, division and customer
 * checks.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Workflow.Helper.Picking
{
    public interface IPickingHelper : IHelper
    {
        bool ContainerIsAlreadyPicked();

        void RemovePickedContainer();

        void UnlockContainer();

        DialogResult ShowAlreadyPickedDialog();

        void CheckPalletisedContainerState(string status);
        void CheckContainerState(string status);
        bool IsCorrectContainerType();
        bool IsCorrectDivision();
        bool IsCorrectCustomer();
    }
}
