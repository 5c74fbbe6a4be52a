/*
 * Exception type with no message or data of its own.
 */
using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    public class InvalidStorageLocationException : Exception
    {
        public InvalidStorageLocationException() : base() { }
    }
}
