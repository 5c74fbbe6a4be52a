using System.Windows.Forms;

namespace Vallalor.Babel.Controls
{
	/// <summary>
	/// Interface of a view that names the control to get the input focus
	/// </summary>
	public interface IView
	{
		Control Control2Focus { set; }
	}
}
