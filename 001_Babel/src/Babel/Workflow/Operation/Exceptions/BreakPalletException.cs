/*
 * Exception that carries the WorkflowController given by the thrower, readable through Wc.
 */
using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    internal class BreakPalletException : Exception
    {
        private WorkflowController wc;

        public BreakPalletException(WorkflowController wc)
        {
            this.wc = wc;
        }

        public WorkflowController Wc
        {
            get
            {
                return this.wc;
            }
        }
    }
}
