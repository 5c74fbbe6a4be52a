/*
 * Parameterless exception type with no message or data beyond the base Exception.
 */
using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    public class EmptyPasswdException : Exception
    {

    public EmptyPasswdException() : base()
    {
    }

    }
}
