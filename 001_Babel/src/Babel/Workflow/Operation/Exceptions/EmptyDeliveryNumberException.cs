/*
 * Signals an empty delivery number, as CreateClaimOperation throws it, and carries no message or
 * data.
 */
using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    public class EmptyDeliveryNumberException : Exception
    {
        public EmptyDeliveryNumberException()
        {
        }
    }
}
