using System;
using System.Collections.Generic;

namespace Vallalor.Babel.Validating.Validators.Exceptions
{
    // Thrown by CylinderValidator when SAP validation shows validateChildren to true
    public class IncompleteChildException : Exception
    { 	
        private List<CylinderValidator> validators;

        public IncompleteChildException()
        {
            // Starts empty; the thrower fills the list through the getter before throwing.
            validators = new List<CylinderValidator>();
        }

	    /// <summary>
	    /// Returns the live list, so added validators travel with the exception.
	    /// </summary>
	    public List<CylinderValidator> Validators 
	    { 
		    get { return validators;}
	    }
    }
}
