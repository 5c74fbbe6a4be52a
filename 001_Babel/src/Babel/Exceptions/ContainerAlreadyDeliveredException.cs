/*
 * Parameterless exception with no message; only its type identifies the condition.
 */
using System;

namespace Vallalor.Babel.Exceptions
{
    public class ContainerAlreadyDeliveredException : Exception
    {
        public ContainerAlreadyDeliveredException()
        {
            //nothing
        }//Constructor

    }//ContainerAlreadyDeliveredException
}//Vallalor.Babel.Exceptions
