/*
 * Exception holding a container state string; isFull is true only when that state is exactly "02".
 */
using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    public class WrongContainerStateException : Exception
    {
        private string state;

        public WrongContainerStateException(string state)
        {
            this.state = state;
        }

        public bool isFull
        {
            get { return "02".Equals(state); }
        }
    }
}
