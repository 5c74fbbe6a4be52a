/*
 * Navigation element that holds a key and content, which stays null until set. It also keeps a
 * table of written elements keyed by name, which Needs looks up.
 */
using System;
using System.Collections;

namespace Vallalor.Babel.Navigation
{
	/// <summary>
	/// Summary description for Target.
	/// </summary>
	internal class Target : Element
	{
        private Hashtable _writes;
        private string _content;
        private string _key;

		public Target(String name, String className , String key)
            : base(name, className)
		{
            this._key = key;
            this._content = null;
            this._writes = new Hashtable();
		}

        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        public string Key
        {
            get { return _key; }
        }

        public void AddWrite(Element element)
        {
            // Hashtable.Add throws ArgumentException if an element with the same Name was already
            // added.
            _writes.Add(element.Name, element.ClassName);
        }

        public bool Needs(string key)
        {
            return _writes.ContainsKey(key);
        }

	}
}
