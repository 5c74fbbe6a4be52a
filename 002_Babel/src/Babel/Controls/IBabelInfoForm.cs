namespace Vallalor.Babel.Controls
{
	/// <summary>
	/// Summary description for IBabelInfoForm.
	/// </summary>
	public interface IBabelInfoForm
	{
		/// <summary>
		/// Show takes no arguments, so the form it needs arrives through Init.
		/// </summary>
		void Init( BabelForm form );
		void Show();
	}
}
