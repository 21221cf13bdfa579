/*
 * Runs actions on at most size worker threads and queues the rest. QueueAction starts a worker
 * while slots are free. After its own action, each worker calls EndThread, which takes the next
 * queued item under instanceLock, skips aborted items, and runs the action outside the lock. It
 * repeats until the queue is empty, then removes itself from threads. Exceptions from actions are
 * logged and do not stop the worker.
 */
namespace U3D.Threading
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    public class ThreadPool
    {

        public class QueueItem
        {
            internal Thread thread;
            internal Action action;
            /// <summary>
            /// Checked only when EndThread dequeues the item; an action that QueueAction starts
            /// directly runs regardless.
            /// </summary>
            internal bool abort = false;

            public void Abort()
            {
                abort = true;
            }

            /// <summary>
            /// True once a worker has run the action to its end; an aborted item never runs.
            /// </summary>
            public bool isComplete
            {
                get
                {
                    return thread != null;
                }
            }

        }

        public int size = 1;
        object instanceLock = new object();
        List<Thread> threads = new List<Thread>();
        Queue<QueueItem> queue = new Queue<QueueItem>();

        /// <summary>
        /// Gives free slots, not used ones: size minus live workers. With size 1, the first call
        /// sees 1 and starts a thread; a second call sees 0 and queues.
        /// </summary>
        public int threadsInUse
        {
            get
            {
                return size - threads.Count;
            }
        }

        public QueueItem QueueAction(Action action)
        {
            var queueItem = new QueueItem() { action = action };

            lock (instanceLock)
            {
                if (threadsInUse > 0)
                {

                    Thread thread = new System.Threading.Thread(obj =>
                    {
                        try
                        {
                            action();
                        }
                        catch (Exception exception)
                        {
                            // Logged, as Unity logs a worker thread's exception; the worker goes on.
                            UnityEngine.Debug.LogException(exception);
                        }
                        // Setting thread marks the item complete; the same worker then goes on to
                        // drain the queue.
                        queueItem.thread = (Thread)obj;
                        EndThread((Thread)obj);
                    });
                    threads.Add(thread);
                    // The wrapper is passed as its own start argument so the lambda can record and
                    // end the right worker.
                    thread.Start(thread);

                }
                else
                {
                    queue.Enqueue(queueItem);
                }
            }

            return queueItem;
        }

        void EndThread(Thread thread)
        {

            Action queueAction = null;
            QueueItem queueItem = null;

            lock (instanceLock)
            {

                if (queue.Count > 0)
                {
                    var item = queue.Dequeue();

                    if (item.abort)
                    {
                        // Nothing runs; the worker takes the next item below, once the lock is
                        // released.
                    }
                    else
                    {
                        queueItem = item;
                        queueAction = item.action;
                    }
                }
                else
                {
                    // Removal happens inside the same lock as the queue check, so an item queued
                    // while this worker is still listed is picked up before it leaves.
                    threads.Remove(thread);
                    return;
                }


            }


            if (queueAction != null)
            {
                try
                {
                    queueAction();
                }
                catch (Exception exception)
                {
                    UnityEngine.Debug.LogException(exception);
                }
                queueItem.thread = thread;
            }
            EndThread(thread);

        }

    }
}
