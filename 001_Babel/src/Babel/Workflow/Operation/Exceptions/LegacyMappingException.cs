/*
 * Exception carrying an array of BAPIRET2 return entries for the catch site to inspect; the
 * parameterless constructor leaves Returns null.
 */
using System;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    class LegacyMappingException : Exception
    {
        private BAPIRET2[] returns;

        public LegacyMappingException(BAPIRET2[] returns)
        {
            this.returns = returns;
        }

        public LegacyMappingException()
        {
        }

        public BAPIRET2[] Returns
        {
            get
            {
                return returns;
            }
        }
    }
}
