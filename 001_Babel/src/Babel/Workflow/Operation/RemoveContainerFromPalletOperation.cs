/*
 * Detaches a cylinder from a pallet in memory on both sides, then saves the pallet through the
 * session. A save exception is shown as a dialog message and not rethrown, leaving the in-memory
 * detachment in place.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Resources;

namespace Vallalor.Babel.Workflow.Operation
{
    public class RemoveContainerFromPalletOperation
    {
        private BabelSession session = BabelSession.Instance;

        internal void Operate(Pallet pallet, Cylinder cylinder)
        {
            pallet.Cylinder.Remove(cylinder);
            cylinder.Pallet = null;

            try
            {
                session.SaveContainer(pallet);
            }
            catch (Exception e)
            {
                Dialog.BabelDialog.Show(e.Message);
            }
        }
    }
}
