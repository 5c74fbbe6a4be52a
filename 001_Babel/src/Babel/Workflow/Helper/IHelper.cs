/*
 * Base workflow helper over a Pallet, a settable deliverable and a settable container. It checks
 * need, adds containers directly, via mapping or as extra load, shows not-needed dialogs, and runs
 * ProcessPallet with an IContainerAction.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Workflow.Helper
{
    public interface IHelper
    {
        Pallet Pallet { get; }
        IDeliverable Deliverable { get; set; }
        IContainer Container { get; set; }
        /// <summary>
        /// Typed byte, like the PalletDialogButtons constants in the imported Dialog namespace.
        /// </summary>
        byte PalletDialogButtons2Display { get; }

        bool ContainerNeeded();
        void AddContainer();
        void AddMappedContainer(ContainerItemMapping mapping);
        bool AllowsContainerAsExtraLoad();
        void AddContainerAsExtraload();

        DialogResult ShowNotNeededDialog();
        DialogResult ShowNotNeededInformation();

        WorkflowController ProcessPallet(IContainerAction action);
    }
}
