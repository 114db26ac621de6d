/*
 * Adapts the standard worker queue to a queue that receives asynchronously. A worker starts a
 * receive, waits on a one-slot semaphore that the queue's completion event releases, and then ends
 * the receive to get the element. The enqueue and dequeue hooks are empty because the completion
 * event does the signalling.
 */
using MelvoRa.Cymerel.Logging;

namespace MelvoRa.Cymerel
{
    using System.Collections.Generic;
    using System.Threading;
    using Collections;

    public class AsyncWorkerQueue<elementType> : StandardWorkerQueue<elementType>
    {
        public AsyncWorkerQueue(IAsyncQueue<elementType> queue) : base(queue)
        {
        }

        /// <summary>
        /// The base constructor calls this after it sets _queue, so the cast to the async queue
        /// below is valid.
        /// </summary>
        public override void Initialize()
        {
            _workerList = new List<Worker>(1);
            // The semaphore starts at zero, so a worker waits until a receive completes or a stop
            // releases it. Its maximum of one allows only one pending signal.
            _queueAccess = new Semaphore(0, 1);
            ((IAsyncQueue<elementType>) _queue).AsyncReceiveCompleted += AsyncWorkerQueue_AsyncReceiveCompleted;
            _terminating = false;
        }

        private void AsyncWorkerQueue_AsyncReceiveCompleted()
        {
            _queueAccess.Release(1);
        }

        public override elementType GetNextElement()
        {
            Log.CSB.DebugFormat("waiting for next element in the queue '{0}' ...", _queue.DisplayName);
            var result = ((IAsyncQueue<elementType>) _queue).BeginReceive();
            _queueAccess.WaitOne();
            // A wake-up from RemoveWorkerAndStop leaves the receive unfinished, and the worker
            // gets the default value instead.
            if (result.IsCompleted)
            {
                return ((IAsyncQueue<elementType>) _queue).EndReceive(result);
            }
            return default(elementType);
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
            // Wakes the worker that is blocked in GetNextElement, so it sees the stop flag before
            // Stop joins its thread.
            _queueAccess.Release(1);
            worker.Stop();
            _workerList.Remove(worker);
        }
    }
}
