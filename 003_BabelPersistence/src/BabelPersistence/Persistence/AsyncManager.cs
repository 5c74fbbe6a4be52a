/*
 * Collects SQL statements into one open AsyncTransaction and hands it to the background processor
 * when committed. The constructor starts AsyncDataProcessor with the given database.
 * StartTransaction opens a fresh transaction, Add2Transaction appends statements to it,
 * CommitTransaction enqueues it on TransactionQueue and clears it, and RollbackTransaction just
 * drops it, since nothing reaches the database before commit.
 */
using Vallalor.Utils.Logger;

namespace Vallalor.BabelPersistence.Persistence
{
    /// <summary>
    /// Coordina l'esecuzione asincrona delle transazioni
    /// </summary>
    internal class AsyncManager
    {
        private AsyncTransaction transaction = null;
        private static readonly ILogger log = LogManager.GetLogger();

        public AsyncManager(Database db)
        {
            AsyncDataProcessor.Start(db);
        }

        public bool TransactionIsRunning
        {
            get
            {
                return (transaction != null);
            }
        }

        public void StartTransaction()
        {
            this.transaction = new AsyncTransaction();

            log.PersistenceFormat("Async: StartTransaction {0}", this.transaction.GetHashCode());
        }

        public void CommitTransaction()
        {
            log.PersistenceFormat("Async: CommitTransaction {0}", this.transaction.GetHashCode());

            TransactionQueue.Enqueue(this.transaction);
            this.transaction = null;
        }

        public void RollbackTransaction()
        {
            log.PersistenceFormat("Async: RollbackTransaction {0}", this.transaction.GetHashCode());

            //discard transaction
            this.transaction = null;
        }

        /// <summary>
        /// Aggiunge una operazione alla transazione corrente
        /// </summary>
        /// <param name="sql"></param>
        public void Add2Transaction(string sql)
        {
            // Statements added outside a StartTransaction/CommitTransaction pair are refused with
            // an exception.
            if (this.transaction == null) { throw new TransactionException("save objects only possible while running a transaction"); }
            this.transaction.AddItem(sql);
        }

        /// <summary>
        /// Aggiunge una transazione di backup nello stack
        /// </summary>
        public void AddBackupRequest()
        {
            bool closeAndRestartTransaction = false;
            // An open transaction is committed first so its statements are queued ahead of the
            // backup; for example, with two pending statements the queue gets that transaction,
            // then the backup request.
            if (this.transaction != null)
            {
                CommitTransaction();
                closeAndRestartTransaction = true;
            }

            log.Persistence("Async: Backup Database");

            StartTransaction();
            this.transaction.IsBackupRequest = true;
            CommitTransaction();

            if (closeAndRestartTransaction)
            {
                // Reopens an empty transaction so callers that were mid-transaction can keep
                // adding; their earlier statements were already committed above.
                StartTransaction();
            }
        }
    }
}
