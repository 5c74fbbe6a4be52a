using System.Collections.Generic;

namespace Vallalor.Babel.Dialog
{
	/// <summary>
	/// The lines (label and value) the InfoDialog shows.
	/// </summary>
	public class InfoContent
	{
		private List<Info> infos = new List<Info>();

		public void Add(Info info)
		{
			infos.Add(info);
		}

		/// <summary>
		/// This returns the list itself, not a copy, so changes made through it show in the dialog.
		/// </summary>
		public List<Info> Infos
		{
			get
			{
				return infos;
			}
		}
	}
}
