/*
 * Exception with no message or data of its own; only its type informs the catcher.
 */
using System;

using Vallalor.Utils.Logger;
using Vallalor.Babel.Session;
using Vallalor.Babel.Resources;
using Vallalor.Babel.BO;
using Vallalor.Babel.Configuration;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    public class IncompleteCylinderScannedException : Exception
    {
        public IncompleteCylinderScannedException()
            : base()
        {
        }
    }
}
