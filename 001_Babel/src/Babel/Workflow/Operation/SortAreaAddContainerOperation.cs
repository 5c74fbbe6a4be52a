/*
 * Handles one scan in the sorting area: the container is wrapped in a ContainerListPosition,
 * SortingAreaHelperFactory picks the helper for it, and the scan then passes guards in order:
 * ignore, refuse with details, offer to undo an earlier scan, and only then process.
 */
using Vallalor.Babel.Action;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Workflow.Helper.SortingArea;

namespace Vallalor.Babel.Workflow.Operation
{
    public class SortAreaAddContainerOperation
    {
        private BabelResourceManager manager = BabelResourceManager.Instance;

        /// <summary>
        /// Adds the scanned container to the sorting area by the helper of its position
        /// (delivery, goods movement or unchanged). A container scanned again is taken out after asking.
        /// </summary>
        /// <param name="sortingArea">the sorting area</param>
        /// <param name="container">the scanned container</param>
        /// <param name="action">the scanning action</param>
        public void Operate(Process.SortingArea sortingArea, IContainer container, AContainerAction action)
        {
            ContainerListPosition clp = new ContainerListPosition(container);
            ISortingAreaHelper helper = SortingAreaHelperFactory.GetInstance(sortingArea, clp);

            // No helper, or a helper whose transaction cannot be scanned in this area, ends the
            // scan silently, without a dialog.
            if (helper == null || !helper.IsScannableTransaction(sortingArea))
            {
                return;
            }

            if (!helper.IsProcessable)
            {
                // Shows barcode, plant, storage location, stock type and the EMPTY or FULL text so
                // the user sees why the container is refused.
                BabelDialog.Show(string.Format(manager.GetString("SORT_AREA_NOT_PROCESSABLE_DETAIL"), container.Barcode, container.Plant,
                    container.StorageLoc, container.StockType, manager.GetString(container.IsEmpty ? "EMPTY" : "FULL")));
                return;
            }

            // This helper is asked first; only if it has not processed the container is another
            // transaction searched, so the undo removes the container from whichever helper holds
            // it.
            ISortingAreaHelper processedHelper = helper.IsAlreadyProcessed() ? helper : helper.ProcessedByAnotherTransaction();
            if (processedHelper != null)
            {
                DialogResult result = BabelDialog.Show(manager.GetString("BARCODE_ALREADY_SCANNED"), container.Barcode, MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    // Answering No keeps the container where it is; either way the scan ends here
                    // without processing.
                    processedHelper.RemoveContainer();
                }
                return;
            }

            try
            {
                // A duplicate found while processing only shows the message, without the Yes/No
                // undo offered above.
                helper.ProcessContainer();
            }
            catch (ContainerAlreadyProcessedException)
            {
                BabelDialog.Show(manager.GetString("BARCODE_ALREADY_SCANNED"), container.Barcode);
            }
        }
    }
}
