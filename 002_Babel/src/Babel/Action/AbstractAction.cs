/*
 * Base for actions: subclasses supply Perform and Navigate, and CancelClicked by default steps the
 * navigation history back one entry.
 */
using System;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Sound;

namespace Vallalor.Babel.Action
{
	/// <summary>
	/// Summary description for AbstractAction.
	/// </summary>
	public abstract class AbstractAction : IAction
    {
        public ViewActionEventHandler ViewActionEvent = null;
        public abstract void Perform(BabelView view);
        public abstract void Navigate(string nextView);
        public delegate void ViewActionEventHandler();

        public virtual void CancelClicked()
        {
            // Overrides can replace this default cancel behaviour.
            Navigator.HistoryStepBack();
        }
    }
}
