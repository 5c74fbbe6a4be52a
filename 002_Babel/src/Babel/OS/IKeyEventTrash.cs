using System;

namespace Vallalor.Babel.OS
{
	/// <summary>
	/// Summary description for IKeyEventTrash.
	/// </summary>
	public interface IKeyEventTrash
	{
		/// <summary>
		/// Receives a native window handle as an IntPtr.
		/// </summary>
		void Process( System.IntPtr handle );
	}
}
