using Vallalor.Babel.Navigation.History;

namespace Vallalor.Babel.Navigation
{
	/// <summary>
	/// Container, holding a node for a backnode list
	/// </summary>
	internal class Backnode
	{
		#region Properties
		/// <summary>
		/// Immutable: the view name is fixed at construction and only exposed for reading.
		/// </summary>
		private string name;
		
		/// <summary>
		/// Name of the view, which should be recalled on backward navigation
		/// </summary>
		public string Name
		{
			get { return name; }
		}
		#endregion
		
		/// <summary>
		/// Create a new instance of a backnode
		/// </summary>
		/// <param name="name">Name of the view, recalled in backward navigation</param>
		internal Backnode(string name)
		{
			this.name = name;
		}
	}
}
