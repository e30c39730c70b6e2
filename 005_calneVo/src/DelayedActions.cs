using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;

namespace calneVo
{
    /// <summary>
    /// Manages the scheduled execution of actions with a millisecond delay. Queued actions are executed in a dedicated internal thread once their delay has elapsed.
    /// </summary>
    public static class DelayedActions
    {
        /// <summary>
        /// Flag indicating if the thread should end
        /// </summary>
        private static readonly ThreadSafeBool shouldEnd = new ThreadSafeBool(false);

        /// <summary>
        /// The worker thread that processes the delayed actions
        /// </summary>
        private static Thread thread = null;

        /// <summary>
        /// Synchronization object
        /// </summary>
        private static readonly object pad = new object();

        /// <summary>
        /// List of actions to be processed
        /// </summary>
        private static readonly List<DelayedActionEntry> DelayActions = new List<DelayedActionEntry>();

        /// <summary>
        /// Starts the worker thread that processes the <see cref="DelayActions"/> actions, unless it is already started.
        /// </summary>
        public static void Initialize()
        {
            // A second call does nothing while the worker thread is still held.
            if (thread != null)
                return;

            shouldEnd.Value = false;
            thread = new Thread(() => ProcessActions())
                { Name = "DelayedActionsThread" };
            thread.Start();
        }

        /// <summary>
        /// Stops the processing of the <see cref="DelayActions"/> actions, waits for the worker thread to end and clears the remaining actions.
        /// </summary>
        public static void Terminate()
        {
            // Signal the thread to end
            shouldEnd.Value = true;

            if (thread != null)
            {
                // This blocks until the action currently running has finished, so it must not be
                // called from an action run by this worker.
                thread.Join();
                thread = null;
            }

            // Clear remaining actions
            DelayActions.Clear();
        }

        /// <summary>
        /// Thread-safe method to add an action to the queue. Uses a lock to ensure only one thread can modify the DelayActions list at a time.
        /// Can be used to schedule an action to be executed after a delay within our thread.
        /// </summary>
        /// <param name="millisecondsDelay">The delay in milliseconds (negative values are treated as zero).</param>
        /// <param name="action">The action to execute. Pass null to ignore the call.</param>
        public static void AddAction(int millisecondsDelay, Action action)
        {
            if (action == null)
                return;

            if (millisecondsDelay < 0)
                millisecondsDelay = 0;

            // With TickCount at 1000 and a 200 ms delay the entry is due at tick 1200, and it runs
            // on the first pass that reads a tick of 1200 or later.
            var actionItem = new DelayedActionEntry(Environment.TickCount + millisecondsDelay, action);

            int newCount = 0;
            lock (pad) { newCount = DelayActions.Count; }

            // While more than 250 entries are pending, each caller is held back 10 ms so the
            // worker can catch up.
            if (newCount > 250)
            {
                Console.WriteLine("Warning - the maximum number of actions (250) in the queue." + newCount);
                Thread.Sleep(10);

                try
                {
                    // Setting Priority on a thread that has already ended throws, so failures here
                    // are ignored.
                    if (thread != null && thread.Priority != ThreadPriority.AboveNormal)
                        thread.Priority = ThreadPriority.AboveNormal;
                }
                catch { }
            }
            else
            {
                try
                {
                    // Dropping back to Normal is logged only when the priority actually changes,
                    // not on every call.
                    if (thread != null && thread.Priority != ThreadPriority.Normal)
                    {
                        thread.Priority = ThreadPriority.Normal;
                        Console.WriteLine("Number of actions in the queue: " + newCount + ".");
                    }
                }
                catch { }
            }

            lock (pad) { DelayActions.Add(actionItem); }
        }

        /// <summary>
        /// Method processed in a separate thread to perform actions.
        /// </summary>
        private static void ProcessActions()
        {
            while (!shouldEnd.Value)
            {
                try
                {
                    // This pause sets the timing granularity: an action may run up to about 50 ms
                    // after its due tick, plus the time taken by actions run before it in the same
                    // pass.
                    Thread.Sleep(50);
                    var nowTicks = Environment.TickCount;
                    List<DelayedActionEntry> actionsToProcess = null;
                    
                    // Thread-safe way to access DelayActions
                    lock (pad)
                    {
                        // Due entries are copied out under the lock so actions run without holding
                        // it; an action may call AddAction itself, and entries added during this
                        // pass wait for the next one. Entries run in the order they were added,
                        // not in order of due time.
                        actionsToProcess = DelayActions.Where(a => a.ExecutionTicks <= nowTicks).ToList();
                    }

                    foreach (var item in actionsToProcess)
                    {
                        try
                        {
                            var itemAction = item.action;
                            if (itemAction != null)
                            {
                                itemAction();
                            }

                            // We check the flag even inside the inner loop for responsiveness
                            if (shouldEnd.Value) break;
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.ExtendedMessage(-1));
                        }
                        finally
                        {
                            // Thread-safe removal
                            lock (pad)
                            {
                                // Removal sits in finally so an action that throws is dropped
                                // rather than retried on every pass. When the stop flag breaks the
                                // loop, only the entry that just ran is removed; the rest stay
                                // until Terminate clears them.
                                DelayActions.Remove(item);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ExtendedMessage(-1));
                }
            }

            Console.WriteLine("Delayed calls thread ended.");
        }

        /// <summary>
        /// A single entry for a delayed action.
        /// </summary>
        private sealed class DelayedActionEntry
        {
            public int ExecutionTicks { get; set; }
            public Action action { get; set; }

            public DelayedActionEntry(int executionTicks, Action action)
            {
                this.ExecutionTicks = executionTicks;
                this.action = action;
            }
        }
    }
}
