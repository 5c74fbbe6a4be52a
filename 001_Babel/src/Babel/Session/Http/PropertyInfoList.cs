using System;
using System.Collections.Generic;
using System.Reflection;

namespace Vallalor.Babel.Session.Http
{
    /// <summary>
    /// requires no lock since WebSession is a singleton
    /// </summary>
    public class PropertyInfoList : IComparer<string>
    {
        private SortedList<string, PropertyInfo> infos;

        public SortedList<string, PropertyInfo> Infos
        {
            get { return infos; }
        }
        
        public PropertyInfoList(int length)
        {
            // This instance is the comparer, so keys sort and match by ordinal comparison ignoring
            // case.
            infos = new SortedList<string, PropertyInfo>(length, this);
        }

        /// <summary>
        /// The replace method needs to be used due to the fact that the Compact Framework's
        /// web-service call does not recognize "_" as an invalid character!
        /// </summary>
        public void Add(PropertyInfo info)
        {
            // Lookups must use the same '!' form of the name. A duplicate key, including one
            // differing only in case, makes Add throw ArgumentException.
            this.infos.Add(info.Name.Replace('_', '!'), info);
        }

        #region IComparer Members

        public int Compare(string x, string y)
        {
            return string.Compare(x, y, StringComparison.OrdinalIgnoreCase);
        }

        #endregion
    }
}
