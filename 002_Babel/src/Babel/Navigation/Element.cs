namespace Vallalor.Babel.Navigation
{
	/// <summary>
	/// Base class for all PageElements
	/// </summary>
	internal class Element
	{
		/// <summary>
		/// Both values are fixed at construction. ViewDefinition matches Name against keys with
		/// case-sensitive Equals.
		/// </summary>
		private string _className;
		private string _name;

		public Element(string name, string className)
		{
			this._name = name;
			this._className = className;
		}

		/// <summary>
		/// Name of the element
		/// </summary>
		public string Name
		{
			get
			{
				return this._name;
			}
		}

		/// <summary>
		/// ClassName of the element
		/// </summary>
		public string ClassName
		{
			get
			{
				return this._className;
			}
		}
	}

	/// <summary>
	/// Class for CustomMethods
	/// </summary>
	internal class Method : Element
	{
		/// <summary>
		/// Fixed at construction alongside name and class name.
		/// </summary>
		private string key;

		public Method(string name, string className, string key) : base(name, className)
		{
			this.key = key;
		}

		/// <summary>
		/// Key of the method
		/// </summary>
		public string Key
		{
			get { return key; }
		}
	}
}
