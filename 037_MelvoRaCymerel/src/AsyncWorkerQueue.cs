/*
 * Adapts the standard worker queue to a queue that signals finished receives by an event.
 * GetNextElement starts a receive, then blocks on a semaphore that the completion event releases,
 * and ends the receive only if it completed. The semaphore starts at zero with a maximum of one,
 * so at most one pending wake-up is held at a time.
 */
namespace MelvoRa.Cymerel
{
    using System.Collections.Generic;
    using System.Threading;

    using Collections;

    using Logging;

    public class AsyncWorkerQueue<T> : StandardWorkerQueue<T>
    {
        public AsyncWorkerQueue(IAsyncQueue<T> queue) : base(queue)
        {
        }

        public override void Initialize()
        {
            _workerList = new List<Worker>(1);
            // Initial count zero: a worker must wait for a completion event or a stop release
            // before it can read.
            _queueAccess = new Semaphore(0, 1);
            ((IAsyncQueue<T>)_queue).AsyncReceiveCompleted += AsyncWorkerQueue_AsyncReceiveCompleted;
            _terminating = false;
        }

        private void AsyncWorkerQueue_AsyncReceiveCompleted()
        {
            _queueAccess.Release(1);
        }

        public override T GetNextElement()
        {
            Log.CSB.DebugFormat("waiting for next element in the queue '{0}' ...", _queue.DisplayName);
            var res = ((IAsyncQueue<T>)_queue).BeginReceive();
            _queueAccess.WaitOne();

            // The wait may instead have been released by RemoveWorkerAndStop; then the receive is
            // unfinished and default(T) is returned.
            if (res.IsCompleted)
            {
                return ((IAsyncQueue<T>)_queue).EndReceive(res);
            }
            
            return default(T);
        }

        protected override void AfterEnqueue()
        {
        }

        protected override void BeforeDequeue()
        {
        }

        public override void RemoveWorkerAndStop(Worker worker)
        {
            worker.QueryStop();
            // Wakes the worker blocked in GetNextElement so its loop can see the stop flag before
            // Stop joins the thread.
            _queueAccess.Release(1);
            worker.Stop();
            _workerList.Remove(worker);
        }
    }
}
