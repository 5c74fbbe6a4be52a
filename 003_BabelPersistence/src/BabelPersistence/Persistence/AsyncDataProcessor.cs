/*
 * Runs queued asynchronous transactions against the database on one background thread. Start
 * builds the single instance, whose constructor launches Run at lowest priority. Run blocks on the
 * queue's DataInQueue event, dequeues and executes each transaction, and sets the idle event once
 * Dequeue finds the queue empty. Enqueue and Dequeue reset that idle event, so waiting on Idle
 * blocks until the backlog is drained. Shutdown clears the active flag and wakes the loop; Run
 * then drains what is left at normal priority and signals idle.
 */
using System.Threading;
using Vallalor.Utils.Logger;

namespace Vallalor.BabelPersistence.Persistence
{
    /// <summary>
    /// Processa lo stack delle transazioni in attesa
    /// </summary>
    /// <remarks>
    /// La sua Run() viene eseguita in un thread separato.
    /// </remarks>
    class AsyncDataProcessor
    {
        private static readonly ILogger log = LogManager.GetLogger();

        private static AsyncDataProcessor instance;
        private Database db;
        private bool active;
        /// <summary>
        /// When true, each transaction runs at normal thread priority instead of lowest; it is read
        /// at the start of every non-backup transaction.
        /// </summary>
        private bool speedUp;
        private ManualResetEvent idle;

        public static bool SpeedUp
        {
            set
            {
                // Setting this before any processor has been started has no effect.
                if (AsyncDataProcessor.instance != null)
                {
                    AsyncDataProcessor.instance.speedUp = value;
                }
            }
        }

        internal static ManualResetEvent Idle
        {
            get
            {
                return instance.idle;
            }
        }

        internal static void Start(Database db)
        {
            instance = new AsyncDataProcessor(db);
        }

        internal static void Shutdown()
        {
            if (instance != null && instance.active)
            {
                instance.active = false;
                // Forces normal priority for the transactions still drained after the loop ends.
                instance.speedUp = true;
                //signal data waiting...so run()will proceed until false...
                TransactionQueue.DataInQueue.Set();
            }
        }

        internal static bool IsActive
        {
            get
            {
                return instance != null;
            }
        }

        private AsyncDataProcessor(Database db)
        {
            this.db = db;
            this.active = true;
            this.speedUp = false;
            // Starts signalled, because a processor with nothing queued yet counts as idle.
            this.idle = new ManualResetEvent(true);

            Thread queueHandler = new Thread(new ThreadStart(Run));
            queueHandler.Priority = ThreadPriority.Lowest;
            queueHandler.Start();
        }

        /// <summary>
        /// Elabora i dati nello stack delle transazioni finché questo non viene bloccato
        /// </summary>
        protected void Run()
        {
            AsyncTransaction transaction;
            while (active)
            {
                // Dequeue resets this event when it finds the queue empty, so the loop sleeps here
                // until Enqueue or Shutdown sets it again.
                TransactionQueue.DataInQueue.WaitOne();

                //get transaction from transaction queue
                transaction = TransactionQueue.Dequeue();
                if (transaction != null)
                {
                    ProcessTransaction(transaction);
                }
                else if (active) // Set Idle only if not inactive...race condition
                {
                    idle.Set();
                }
            }

            //process remaining statements in queue
            Thread.CurrentThread.Priority = ThreadPriority.Normal;
            // Drains whatever was enqueued before or during shutdown; idle is set only after this,
            // so a waiter on Idle sees the final commit.
            while ((transaction = TransactionQueue.Dequeue()) != null)
            {
                ProcessTransaction(transaction);
            }
            idle.Set();
        }

        /// <summary>
        /// Elabora effettivamente la transazione
        /// </summary>
        /// <param name="t">la transazione da elaborare</param>
        private void ProcessTransaction(AsyncTransaction t)
        {
            Babel.OS.PowerManagement.Off();
            // The status flag is touched only while active, so transactions drained after Shutdown
            // leave it unchanged.
            if (active)
            {
                Babel.OS.DbStatus.IsActive = true;
            }

            AsyncDataProcessor.log.DebugFormat("AsyncDataProcessor start transaction {0}", t.GetHashCode());
            
            // Backup requests carry no statements and only trigger BackupDB.
            if (!t.IsBackupRequest)
            {
                this.db.StartDBTransaction();

                if (this.speedUp)
                {
                    Thread.CurrentThread.Priority = ThreadPriority.Normal;
                }
                else
                {
                    Thread.CurrentThread.Priority = ThreadPriority.Lowest;
                }

                // All statements of one AsyncTransaction run inside a single database transaction,
                // in the order they were added.
                foreach (string sql in t.Items)
                {
                    this.db.PerformAsyncCommand(sql);
                }
                this.db.CommitDBTransaction();
            }
            else
            {
                this.db.BackupDB();
            }

            if (active)
            {
                Babel.OS.DbStatus.IsActive = false;
            }
            AsyncDataProcessor.log.DebugFormat("AsyncDataProcessor commit transaction {0}", t.GetHashCode());
            Babel.OS.PowerManagement.On();
        }
    }
}
