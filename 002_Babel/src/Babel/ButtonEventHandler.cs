using System;

namespace Vallalor.Babel
{
	/// <summary>
	/// Babel Button EventHandler Definition.
	/// </summary>
	public delegate void ButtonEventHandler( object sender, System.EventArgs e );
}
