/*
 * Breaks up a pallet by detaching all its cylinders, then persists the emptied pallet through the
 * session.
 */
using System;

using Vallalor.Babel.BO;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Action;
using Vallalor.Babel.Session;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Workflow.Operation
{
    public class BreakPalletOperation
    {
        private BabelSession session = BabelSession.Instance;

        internal void Operate(Pallet pallet, bool updateMovement)
        {
            // Each cylinder's back reference is cleared before the list is emptied, so none still
            // points at the pallet.
            foreach (Cylinder cylinder in pallet.Cylinder)
            {
                cylinder.Pallet = null;
            }
            pallet.Cylinder.Clear();
            
            try
            {
                // A failure is shown to the user and rethrown to the caller.
                if (updateMovement)
                    this.session.UpdateContainer(pallet as IContainer);
                else
                    this.session.SaveContainer(pallet);
            }
            catch (Exception ex)
            {
                BabelDialog.Show(ex.Message);
                throw ex;
            }
        }
    }
}
