/*
 * Sorting-area helper that processes or removes a container and reports processability, list
 * position and booking date. ProcessedByAnotherTransaction returns another helper.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.Workflow.Helper.SortingArea
{
    public interface ISortingAreaHelper
    {
        void ProcessContainer();
        void RemoveContainer();

        bool IsProcessable { get; }
        ContainerListPosition Clp { get; }
        string BookingDate { get; }
        /// <summary>
        /// The parameter type is qualified as Process.SortingArea because the enclosing SortingArea
        /// namespace would otherwise capture the bare name.
        /// </summary>
        bool IsScannableTransaction(Process.SortingArea sortingArea);
        bool IsAlreadyProcessed();
        ISortingAreaHelper ProcessedByAnotherTransaction();
    }
}
