using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    /// <summary>
    /// Exception thrown if username or password are wrong.
    /// </summary>
    public class WrongUsernamePasswdException : Exception
    {
    }
}
