/*
 * Parameterless exception carrying no message; only its type distinguishes the failure.
 */
using System;

namespace Vallalor.Babel.Exceptions
{
    public class InvalidCostcenterException : Exception
    {

        public InvalidCostcenterException()
        {
            //nothing
        }//Constructor

    }//InvalidCostcenterException
}//Vallalor.Babel.Exceptions
