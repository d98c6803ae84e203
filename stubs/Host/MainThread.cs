// Stand-in for the phone's UI thread: a single-thread SynchronizationContext that runs posted work
// and counts the async operations under way, so a touch can be run until the app is idle.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Host
{
    public class MainThread : SynchronizationContext
    {
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        int operations;
        int threadId = -1;

        public bool IsCurrent => Thread.CurrentThread.ManagedThreadId == threadId;

        public override void Post(SendOrPostCallback d, object state) => queue.Add(() => d(state));

        public override void Send(SendOrPostCallback d, object state) => d(state);

        public override void OperationStarted() => Interlocked.Increment(ref operations);

        public override void OperationCompleted() => Interlocked.Decrement(ref operations);

        public override SynchronizationContext CreateCopy() => this;

        /// <summary>
        /// Runs the action, then all work it leads to, until nothing is queued and no async
        /// operation is under way. onIdle runs whenever the queue is empty and may queue more.
        /// </summary>
        public void Run(Action action, Action onIdle, TimeSpan timeout)
        {
            var previous = Current;
            SetSynchronizationContext(this);
            threadId = Thread.CurrentThread.ManagedThreadId;
            var deadline = DateTime.UtcNow + timeout;
            try
            {
                Post(_ => action(), null);
                while (true)
                {
                    while (queue.TryTake(out var work))
                    {
                        work();
                    }
                    onIdle();
                    if (queue.Count == 0 && Volatile.Read(ref operations) == 0)
                    {
                        return;
                    }
                    var left = deadline - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                    {
                        throw new TimeoutException("the app is still busy after " + timeout);
                    }
                    if (queue.TryTake(out var next, left < TimeSpan.FromMilliseconds(50) ? left : TimeSpan.FromMilliseconds(50)))
                    {
                        next();
                    }
                }
            }
            finally
            {
                threadId = -1;
                SetSynchronizationContext(previous);
            }
        }
    }
}
