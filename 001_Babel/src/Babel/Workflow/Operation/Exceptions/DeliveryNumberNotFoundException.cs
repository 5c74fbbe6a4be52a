/*
 * Exception with no message or data of its own; catch blocks can tell it apart only by its type.
 */
using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    public class DeliveryNumberNotFoundException : Exception
    {
        public DeliveryNumberNotFoundException()
        {
        }
    }
}
