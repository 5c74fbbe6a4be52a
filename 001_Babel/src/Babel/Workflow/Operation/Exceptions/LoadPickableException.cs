/*
 * Exception type with no members of its own; catchers act on its type alone.
 */
using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    public class LoadPickableException : Exception
    {
    }
}
