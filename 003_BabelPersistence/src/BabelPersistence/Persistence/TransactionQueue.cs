using System.Collections.Generic;
using System.Threading;
using System.Collections;

namespace Vallalor.BabelPersistence.Persistence
{
    /// <summary>
    /// Lo stack delle transazioni da processare
    /// </summary>
    /// <remarks>Classe singleton</remarks>
    class TransactionQueue
    {
        private ManualResetEvent dataInQueue;
        private Queue queue = new Queue();
        
        private TransactionQueue()
        {
            this.dataInQueue = new ManualResetEvent(false);
        }

        /// <summary>
        /// Il segnale di nuovi dati presenti
        /// </summary>
        public static ManualResetEvent DataInQueue
        {
            get
            {
                return TransactionQueue.instance.dataInQueue;
            }
        }
        
        /// <summary>
        /// Aggiunge una transazione da eseguire allo stack
        /// </summary>
        /// <param name="t"></param>
        public static void Enqueue(AsyncTransaction t)
        {
            lock (instance.queue.SyncRoot)
            {
                instance.queue.Enqueue(t);
                // Idle is reset before DataInQueue is set, inside the lock.
                AsyncDataProcessor.Idle.Reset();
                //signal data waiting...
                TransactionQueue.DataInQueue.Set();
            }
        }

        /// <summary>
        /// Preleva la successiva transazione
        /// </summary>
        /// <returns></returns>
        public static AsyncTransaction Dequeue()
        {
            lock (instance.queue.SyncRoot)
            {
                if (instance.queue.Count > 0)
                {
                    AsyncTransaction transaction = (instance.queue.Dequeue() as AsyncTransaction);
                    AsyncDataProcessor.Idle.Reset();
                    return transaction;
                }
                // The event stays set until a Dequeue finds the queue empty. It is reset under the
                // same lock that Enqueue holds while setting it, so a transaction queued at that
                // moment cannot be left unsignalled.
                TransactionQueue.DataInQueue.Reset();
                // Null means only that the queue was empty.
                return null;
            }
        }

        private static TransactionQueue instance = new TransactionQueue();
    }
}
