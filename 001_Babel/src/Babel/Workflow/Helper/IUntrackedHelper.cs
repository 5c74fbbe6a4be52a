/*
 * Counterpart of IHelper for IUntracked goods: need and extra-load checks, adders, not-needed
 * dialogs and a division check. Unlike IHelper, its Deliverable is get-only.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Workflow.Helper
{
    public interface IUntrackedHelper
    {
        IDeliverable Deliverable { get; }
        IUntracked Untracked { get; }

        bool UntrackedNeeded();
        bool AllowsUntrackedAsExtraLoad();
        void AddUntrackedAsExtraload();
        void AddUntracked();

        DialogResult ShowNotNeededDialog();
        DialogResult ShowNotNeededInformation();

        bool IsCorrectDivision();
    }
}
