/*
 * Handles a container's validation-error Hashtable under a settable Configuration.
 */
using System.Collections;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Validating.ErrorHandler
{
    public interface IValidationErrorHandler
    {
        void Handle(IContainer container, Hashtable errors);
        Configuration Configuration { get; set; }
    }
}
