/*
 * Further relaxes the MDM handler: offline containers and ownership mismatches return null, so
 * Handle passes over them silently and continues with the next configured error.
 */
using Vallalor.Babel.BO;
using System.Collections.Generic;
using Vallalor.Babel.Validating.Validators;

namespace Vallalor.Babel.Validating.ErrorHandler
{
    class Mdm4POValidationErrorHandler : MdmValidationErrorHandler
    {
        protected override HandleValidationErrorException HandleContainerOffline(IContainer container, string message, string caption, List<string> messages)
        {
            return null;
        }
        
        protected override HandleValidationErrorException HandleOwnershipMismatch(IContainer container, string message, string caption, List<string> messages)
        {
            return null;
        }
    }
}
