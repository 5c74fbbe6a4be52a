using System.Collections.Generic;
using Vallalor.Babel.Navigation;

namespace Vallalor.Babel.Navigation.History
{
	/// <summary>
	/// Container for an entry in the History
	/// </summary>
	internal class HistoryEntry
	{
		#region Private members
		private string target;
		private List<Backnode> backnodes;
		/// <summary>
		/// Defaults to false and is the only part of the entry that can change after construction.
		/// </summary>
		private bool returnMark;
		#endregion

		/// <summary>
		/// Creates a instance of HistoryEntry
		/// </summary>
		/// <param name="target">Target of the entry</param>
		/// <param name="backnodes">List of backnodes</param>
		internal HistoryEntry(string target, List<Backnode> backnodes)
		{
			this.target = target;
			// Keeps the caller's list itself, so later changes to that list show through
			// Backnodes.
			this.backnodes = backnodes;
		}

		#region Properties
		/// <summary>
		/// Target of the history entry
		/// </summary>
		public string Target
		{
			get { return target; }
		}

		/// <summary>
		/// List of backnodes of the history entry
		/// </summary>
		public List<Backnode> Backnodes
		{
			get { return backnodes; }
		}
		
		/// <summary>
		/// IsReturnMark of the history entry
		/// </summary>
		public bool IsReturnMark
		{
			get { return returnMark; }
			set { returnMark = value; }
		}
		#endregion
	}
}
