using System;

namespace Vallalor.Babel.Persistence
{
    /// <summary>
    /// Base of the business objects that are kept in the local database.
    /// </summary>
    public abstract class APersistentObject : IPersistentObject
    {
        protected APersistentObject()
        {
        }

        #region IPersistentObject Members

        /// <summary>
        /// Gets the key under which the object is stored.
        /// </summary>
        public abstract Object GetIdentifier();

        #endregion
    }
}
