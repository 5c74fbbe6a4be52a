using System.Collections.Generic;

namespace Vallalor.Babel.Navigation
{
	/// <summary>
	/// Container for a mapping of a view definition: the data the view reads
	/// and the targets it may navigate to
	/// </summary>
	internal class Mapping
	{
		private List<Element> readers = new List<Element>();
		private List<Target> targets = new List<Target>();

		/// <summary>
		/// Elements read by the view
		/// </summary>
		public List<Element> Readers
		{
			get { return readers; }
		}

		/// <summary>
		/// Views the view may navigate to
		/// </summary>
		public List<Target> Targets
		{
			get { return targets; }
		}
	}
}
