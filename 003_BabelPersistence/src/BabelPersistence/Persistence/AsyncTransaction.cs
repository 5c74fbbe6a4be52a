using System.Collections.Generic;

namespace Vallalor.BabelPersistence.Persistence
{
    /// <summary>
    /// Raccoglie gli statement da eseguire in modalità asincrona
    /// </summary>
    internal class AsyncTransaction
    {
        /// <summary>
        /// Statements in the order added; Items returns this same list, so changes through it
        /// affect what is executed.
        /// </summary>
        private List<string> items = new List<string>();
        /// <summary>
        /// When true the processor runs a database backup and ignores Items.
        /// </summary>
        private bool isBackupRequest = false;

        public void AddItem(string item)
        {
            this.items.Add(item);
        }

        /// <summary>
        /// Indica una richiesta di backup del database
        /// </summary>
        public bool IsBackupRequest
        {
            get
            {
                return this.isBackupRequest;
            }
            set
            {
                this.isBackupRequest = value;
            }
        }

        /// <summary>
        /// Statement da eseguire all'interno di questa transazione
        /// </summary>
        public List<string> Items
        {
            get
            {
                return this.items;
            }
        }
    }
}
