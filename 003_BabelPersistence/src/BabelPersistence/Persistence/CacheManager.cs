using System;
using System.Collections;
using System.Collections.Generic;

namespace Vallalor.BabelPersistence.Persistence
{
    /// <summary>
    /// Classe responsabile per il caching degli oggetti
    /// </summary>
    /// <remarks>Singleton</remarks>
    public class CacheManager
    {
        /// <summary>
        /// One inner Hashtable per Type, keyed by identifier; lookups and changes of the outer
        /// table lock its SyncRoot.
        /// </summary>
        private Hashtable caches = new Hashtable();
        public static readonly CacheManager Instance = new CacheManager();

        private CacheManager()
        {
        }

        /// <summary>
        /// Riprende un oggetto in cache
        /// </summary>
        /// <param name="type">Il tipo dell'oggetto</param>
        /// <param name="identifier">Il sistema di identificazione nella cache</param>
        /// <returns>L'oggetto cercato</returns>
        internal Object Get(Type type, object identifier)
        {
            Hashtable cache = null;
            lock (this.caches.SyncRoot)
            {
                cache = (this.caches[type] as Hashtable);
            }
            // Null both when no object of this type was ever cached and when the identifier is
            // absent.
            if (cache == null || cache.Count == 0) { return null; }
            
            return cache[identifier];
        }

        /// <summary>
        /// Riprende un intero gruppo di oggetti da cache
        /// </summary>
        /// <param name="type">Il tipo degli oggetti</param>
        /// <returns></returns>
        internal Hashtable Get(Type type)
        {
            Hashtable cache;
            lock (this.caches.SyncRoot)
            {
                cache = (this.caches[type] as Hashtable);
            }
            // Returns the live inner table, not a copy, or null if the type has no cache.
            return cache;
        }

        /// <summary>
        /// Aggiunge un oggetto alla cache
        /// </summary>
        /// <param name="value"></param>
        /// <param name="identifier"></param>
        /// <returns>True nel caso l'oggetto fosse presente in cache (ulteriore aggiunta necessaria x aggiornamento)</returns>
        internal bool Add(Object value, object identifier)
        {
            // Keyed by runtime type, so a derived object is cached apart from its base type and
            // must be read with the exact type; value must not be null.
            Type type = value.GetType();

            Hashtable cache = null;
            bool result = false;
            lock (this.caches.SyncRoot)
            {
                // if not present, create cache for this type of object
                cache = (this.caches[type] as Hashtable);
                if (cache == null)
                {
                    cache = new Hashtable();
                    this.caches.Add(type, cache);
                }
                else
                {
                    //update value with new one
                    if (cache.Contains(identifier))
                    {
                        // Hashtable.Add throws on an existing key, so the old entry is removed
                        // first; result true tells the caller it was replaced.
                        cache.Remove(identifier);
                        result = true;
                    }
                }
                cache.Add(identifier, value);
            }
            return result;
        }

        /// <summary>
        /// Rimuove un oggetto dalla cache
        /// </summary>
        /// <param name="type"></param>
        /// <param name="identifier"></param>
        internal bool Remove(Type type, object identifier)
        {
            Hashtable cache = null;
            lock (this.caches.SyncRoot)
            {
                cache = (this.caches[type] as Hashtable);
                // A null identifier returns false instead of reaching Hashtable, which rejects
                // null keys.
                if (cache != null && identifier != null && cache.Contains(identifier))
                {
                    cache.Remove(identifier);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Pulisce completamente la cache
        /// </summary>
        internal void ClearCache()
        {
            // Swaps in a new outer table; tables already handed out by Get(type) keep their
            // contents.
            caches = new Hashtable();
        }

        /// <summary>
        /// Pulisce solo la cache di un determinata tipologia di oggetti
        /// </summary>
        /// <param name="type"></param>
        internal void ClearCache(Type type)
        {
            // A type with no cache is left alone.
            if (this.caches.Contains(type))
            {
                this.caches.Remove(type);
            }
        }

        internal bool ObjectExists(Type type, object identifier)
        {
            // True only when an entry exists under this exact type and identifier.
            return Get(type, identifier) != null;
        }
    }
}
