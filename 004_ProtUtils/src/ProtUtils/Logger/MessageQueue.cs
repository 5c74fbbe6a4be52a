using System.Collections;
using System.Threading;

namespace Vallalor.Utils.Logger
{
    /// <summary>
    /// Manages the queue of the log messages to be displayed.
    /// </summary>
    /// <since>KR1p10s</since>
    internal class MessageQueue
    {
        /// <summary>
        /// The Queue holding the messages to be displayed.
        /// </summary>
        private static MessageQueue instance = new MessageQueue();

        /// <summary>
        /// A manual-reset event stays signalled until Dequeue resets it, so the writer keeps waking
        /// while messages remain.
        /// </summary>
        private ManualResetEvent messageInQueue;

        /// <summary>
        /// Gets the Event notifiyng about presence of the new messages within the queue.
        /// </summary>
        /// <since>KR1p10s</since>
        public static ManualResetEvent MessageInQueue
        {
            get { return instance.messageInQueue; }
        }

        private Queue queue = new Queue();
        private MessageQueue()
        {
            this.messageInQueue = new ManualResetEvent(false);
        }

        /// <summary>
        /// Enqueues the message to be displayed.
        /// </summary>
        /// <param name="message">Message to be enqueued</param>
        /// <since>KR1p10s</since>
        public static void Enqueue(string message)
        {
            lock (instance.queue.SyncRoot)
            {
                // Any failure is swallowed, so a logging call never throws from here.
                try
                {
                    instance.queue.Enqueue(message);
                    // The event is set inside the lock, so Dequeue cannot reset it between this
                    // enqueue and the set, and no wakeup is lost.
                    MessageInQueue.Set();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Dequeues the message.
        /// </summary>
        /// <returns>The oldest message stored within the queue</returns>
        /// <since>KR1p10s</since>
        public static string Dequeue()
        {
            lock (instance.queue.SyncRoot)
            {
                switch (instance.queue.Count)
                {
                    case 0:
                        {
                            // An empty queue returns null. Callers must check for it.
                            MessageInQueue.Reset();
                            return null;
                        }
                    case 1:
                        {
                            // The event is reset as the last message leaves, so the writer's next
                            // WaitOne blocks until a new Enqueue.
                            MessageInQueue.Reset();
                            return instance.queue.Dequeue() as string;
                        }
                    default:
                        {
                            return instance.queue.Dequeue() as string;
                        }
                }
            }
        }

        /// <summary>
        /// Gets the information if the queue contains unprocessed messages.
        /// </summary>
        /// <since>KR1p10s</since>
        public static bool ContainsMessage
        {
            get
            {
                bool result;
                lock (instance.queue.SyncRoot)
                {
                    // This is only a snapshot. The queue can change as soon as the lock is
                    // released.
                    result = instance.queue.Count > 0;
                }
                return result;
            }
        }
    }
}
