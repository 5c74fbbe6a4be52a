using System;
using System.Collections.Generic;

namespace Vallalor.Babel.Navigation
{
	/// <summary>
	/// Container for a view definition in the navigation model
	/// </summary>
	internal class ViewDefinition : Element
	{
		/// <summary>
		/// The action, which has to be taken, when user clicks on "OK"
		/// </summary>
		private string _action;

		#region Properties
		private List<Mapping> mappings= new List<Mapping>();

		/// <summary>
		/// Checks if the given key is present in the readers list
		/// </summary>
		/// <param name="key">key to check</param>
		/// <returns>true if key is found, otherwise false</returns>
		public bool Reads(string key)
		{
			// Mappings are searched in list order and readers in order within each mapping; the
			// first name match wins.
			foreach (Mapping mapping in mappings)
			{
                foreach (Element element in mapping.Readers)
                {
                    if (element.Name.Equals(key))
                    {
                        return true;
                    }
                }
			}
			
			return false;
		}
		
		/// <summary>
		/// Get the className of a reader element with the given key
		/// Precondition: Reads(key) is true
		/// </summary>
		/// <param name="key">key of reader</param>
		/// <returns>className of reader</returns>
		public string GetAttributeClass(string key)
		{
			foreach (Mapping mapping in mappings)
			{
                foreach (Element element in mapping.Readers)
                {
                    if (element.Name.Equals(key))
                    {
                        return element.ClassName;
                    }
                }
			}
			
			// When no reader has the key, String.Empty is returned. This cannot be told apart from
			// a reader with an empty class name, hence the Reads precondition.
			return String.Empty;
		}
		
		/// <summary>
		/// Checks if the given key is present in the targets list
		/// </summary>
		/// <param name="key">key to check</param>
		/// <returns>true if key is found, otherwise false</returns>
		public bool IsValidTarget(string key)
		{
			foreach (Mapping mapping in mappings)
			{
                foreach (Target target in mapping.Targets)
                {
                    if (target.Name.Equals(key))
                    {
                        return true;
                    }
                }
			}
			
			return false;
		}
		
		/// <summary>
		/// Gets the target for the given key
		/// </summary>
		/// <param name="key">key of target</param>
		/// <returns>Target</returns>
		public Target GetTarget(string key)
		{
			foreach (Mapping mapping in mappings)
			{
                foreach (Target target in mapping.Targets)
                {
                    if (target.Name.Equals(key))
                    {
                        return target;
                    }
                }
			}
			
			// Null when no target has this name. The match is on Name, not Key.
			return null;
		}

        /// <summary>
        /// Get _action
        /// </summary>
        public string Action
        {
            get { return _action; }
        }
        #endregion
        
        /// <summary>
        /// Creates a new instance of ViewDefintion
        /// </summary>
        /// <param name="name">Name of the view definition</param>
        /// <param name="className">ClassName of the view definition</param>
        /// <param name="action">Action to be taken after validation in this view definition</param>
        public ViewDefinition(string name, string className, string action) : base(name, className)
		{
			_action = action;
		}

        /// <summary>
        /// The live list, not a copy, so adding to it changes what all the lookups here see.
        /// </summary>
        public List<Mapping> Mappings
        {
            get
            {
                return this.mappings;
            }
        }

		public Target GetTargetByKey(string key)
		{
		    foreach (Mapping mapping in mappings)
		    {
		        foreach (Target target in mapping.Targets)
		        {
		            // Matches Key rather than Name. A null key argument throws here, while a
		            // target with a null Key simply does not match.
		            if (key.Equals(target.Key))
		            {
		                return target;
		            }
		        }
		    }

		    return null;
		}
	}
}
