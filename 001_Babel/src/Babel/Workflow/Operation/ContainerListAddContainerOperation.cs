/*
 * Adds a scanned container to the session's container list, and treats a repeated barcode as a
 * question about removing it.
 */
using System;
using Vallalor.Babel.BO;

using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Workflow.Operation
{
    public class ContainerListAddContainerOperation
    {
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;
        
        public void Operate(IContainer container)
        {
            ContainerListPosition position = new ContainerListPosition(container);

            // On a duplicate barcode the user is asked. Yes removes the existing position and
            // unlocks the container; No keeps it. Either way nothing is added, and the return
            // right after Remove stops the loop over the list it just changed.
            foreach (ContainerListPosition containerPostion in session.ContainerList)
            {
                if (container.Barcode.Equals(containerPostion.Barcode))
                {
                    DialogResult res = BabelDialog.Show(this.manager.GetString("BARCODE_ALREADY_SCANNED"),
                        string.Empty,
                        MessageBoxButtons.YesNo);
                    switch (res)
                    {
                        case DialogResult.Yes:
                            {
                                session.ContainerList.Remove(containerPostion);
                                session.UnlockContainer(container);
                                break;
                            }
                    }
                    return;
                }
            }
            session.ContainerList.Add(position);
        }
    }
}
