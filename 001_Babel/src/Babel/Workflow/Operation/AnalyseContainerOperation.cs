/*
 * Toggles a container in the session's analysis set. A new barcode is appended; a barcode already
 * in the set brings up a Yes/No prompt, and Yes removes the stored entry. The method returns right
 * after the first match, so the loop never continues after a removal.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{
    public class AnalyseContainerOperation
    {
        private BabelSession session = BabelSession.Instance;
        private BabelResourceManager manager = BabelResourceManager.Instance;

        public void Operate(IBatchable chargeable)
        {
            foreach (IBatchable container in session.Analysing.Container)
            {
                if (container.Barcode.Equals(chargeable.Barcode))
                {
                    DialogResult ret = BabelDialog.Show(
                        manager.GetString("BARCODE_ALREADY_SCANNED"), string.Empty, MessageBoxButtons.YesNo);
                    if (ret == DialogResult.Yes)
                    {
                        session.Analysing.Container.Remove(container);
                    }
                    return;
                }
            }
            session.Analysing.Container.Add(chargeable);
        }
    }
}
