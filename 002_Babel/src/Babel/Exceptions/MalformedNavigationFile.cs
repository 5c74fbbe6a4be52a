using System;

namespace Vallalor.Babel.Exceptions
{
	/// <summary>
	/// Summary description for MalformedNavigationFile.
	/// </summary>
	public class MalformedNavigationFile : Exception
	{
        /// <summary>
        /// Error in Navigation-File
        /// </summary>
        public MalformedNavigationFile() : base() {}

	}
}
