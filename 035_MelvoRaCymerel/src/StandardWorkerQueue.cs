/*
 * Hands queued elements to a set of worker threads and uses a counting semaphore to track how many
 * waits may go ahead. InsertElement enqueues an element and releases one count; GetNextElement
 * waits for a count and then dequeues. Termination marks the queue, asks every worker to stop and
 * releases one count per worker, so blocked workers wake and return the default value.
 */
using MelvoRa.Cymerel.Logging;

namespace MelvoRa.Cymerel
{
    using System.Collections.Generic;
    using System.Threading;
    using Collections;

    public partial class StandardWorkerQueue<elementType> : IWorkerQueue<elementType>
    {
        protected IQueue<elementType> _queue;
        protected List<Worker> _workerList;
        protected Semaphore _queueAccess;
        protected bool _terminating;

        public StandardWorkerQueue(IQueue<elementType> queue)
        {
            _queue = queue;
            Initialize();
        }

        public virtual void Initialize()
        {
            _workerList = new List<Worker>();
            // The count starts at the number of elements already queued, so those are available at
            // once. For example, three queued elements let three calls pass before the fourth
            // blocks.
            _queueAccess = new Semaphore(_queue.Count, int.MaxValue);
            _terminating = false;
        }

        public virtual void QueryTerminate()
        {
            _terminating = true;
            foreach (Worker worker in _workerList)
            {
                worker.QueryStop();
            }
            // One release per worker wakes each worker that is blocked in BeforeDequeue.
            if (_workerList.Count > 0) _queueAccess.Release(_workerList.Count);
        }

        public virtual void Terminate()
        {
            if (!_terminating) QueryTerminate();
            // All stop flags are set before the first join, so every worker can start ending
            // before any one of them is waited for.
            foreach (Worker worker in _workerList)
            {
                worker.Stop();
            }
        }

        /// <summary>
        /// This counts workers, not queued elements.
        /// </summary>
        public int Count => _workerList.Count;

        protected virtual void AfterEnqueue()
        {
            _queueAccess.Release(1);
        }

        protected virtual void BeforeDequeue()
        {
            Log.CSB.DebugFormat("waiting for element in the queue '{0}' ...", _queue.DisplayName);
            _queueAccess.WaitOne();
        }

        public virtual void InsertElement(elementType item)
        {
            if (!_terminating)
            {
                _queue.Enqueue(item);
                AfterEnqueue();
            }
        }

        public virtual elementType GetNextElement()
        {
            if (!_terminating)
            {
                BeforeDequeue();
                // A termination wake-up may find the queue empty, in which case the default value
                // is returned.
                if (!_queue.Empty)
                {
                    return _queue.Dequeue();
                }
            }
            return default(elementType); // return type-save null
        }

        public virtual void AddWorker(Worker worker)
        {
            if (!_terminating)
            {
                _workerList.Add(worker);
            }
        }

        public virtual void AddWorkerAndStart(Worker worker)
        {
            if (!_terminating)
            {
                _workerList.Add(worker);
                worker.Start();
            }
        }

        public virtual void RemoveWorker(Worker worker)
        {
            _workerList.Remove(worker);
        }

        public bool ContainsElement(elementType item)
        {
            return _queue.Contains(item);
        }
    }
}
