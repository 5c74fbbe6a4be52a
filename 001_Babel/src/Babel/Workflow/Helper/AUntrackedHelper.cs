/*
 * Base class for helpers that handle untracked products against a deliverable. Subclasses supply
 * the deliverable, the untracked product and the rules for need, extra load and booking. This
 * class builds the two localized messages shown when an untracked product is not needed.
 */
using System.Text;

using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Resources;

namespace Vallalor.Babel.Workflow.Helper
{
    public abstract class AUntrackedHelper : IUntrackedHelper
    {
        private BabelResourceManager manager = BabelResourceManager.Instance;

        public abstract IDeliverable Deliverable { get; }

        public abstract IUntracked Untracked { get; }

        public abstract bool UntrackedNeeded();

        public abstract bool AllowsUntrackedAsExtraLoad();

        public abstract void AddUntrackedAsExtraload();

        public abstract void AddUntracked();

        /// <summary>
        /// Fills the message with the untracked product number and the deliverable number and asks
        /// a Yes/No question. Subclasses can override it to answer without showing the dialog.
        /// </summary>
        public virtual DialogResult ShowNotNeededDialog()
        {
            return BabelDialog.Show(string.Format(manager.GetString("QUESTION_UNTRACKED_NOT_NECESSARY"), this.Untracked.ProductNumber, this.Deliverable.Number), string.Empty, MessageBoxButtons.YesNo);
        }

        public DialogResult ShowNotNeededInformation()
        {
            return BabelDialog.Show(string.Format(manager.GetString("INFO_UNTRACKED_NOT_NECESSARY"), this.Untracked.ProductNumber, this.Deliverable.Number));
        }

        public virtual bool IsCorrectDivision()
        {
            return true;
        }
    }
}
