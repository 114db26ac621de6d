/*
 * Connects producers and worker threads through a semaphore whose count tracks the queued items.
 * InsertElement enqueues and releases one permit. GetNextElement waits for a permit, then dequeues
 * unless the queue is empty, which happens when the release came from a stop request.
 * QueryTerminate marks the queue as terminating, flags every worker and releases one permit per
 * worker so that blocked workers wake and exit; Terminate then joins them.
 */
namespace MelvoRa.Cymerel
{
    using System.Collections.Generic;
    using System.Threading;

    using Collections;

    using Logging;

    public class StandardWorkerQueue<T> : IWorkerQueue<T>
    {
        protected IQueue<T> _queue;
        protected Semaphore _queueAccess;
        protected bool _terminating;
        protected List<Worker> _workerList;

        /// <summary>
        /// Initialize is virtual and is called here, so a derived override runs before the derived
        /// constructor body.
        /// </summary>
        public StandardWorkerQueue(IQueue<T> queue) { _queue = queue;  Initialize();}
        public virtual void QueryTerminate() { _terminating = true; foreach (var w in _workerList) { w.QueryStop(); }  if (_workerList.Count > 0) { _queueAccess.Release(_workerList.Count); } }
        public virtual void Terminate() { if ( !_terminating ) { QueryTerminate(); }  foreach ( var w in _workerList ) { w.Stop(); } }
        public int Count { get { return _workerList.Count; } }
        /// <summary>
        /// The semaphore starts with one permit for each item already in the queue, so existing
        /// items can be taken right away.
        /// </summary>
        public virtual void Initialize() { _workerList = new List<Worker>(); _queueAccess = new Semaphore(_queue.Count, int.MaxValue); _terminating = false; }
        protected virtual void AfterEnqueue() { _queueAccess.Release(1); }
        protected virtual void BeforeDequeue() { Log.CSB.DebugFormat("waiting for element in the queue '{0}' ...", _queue.DisplayName); _queueAccess.WaitOne(); }
        public virtual void InsertElement(T item) { if (!_terminating) { _queue.Enqueue(item); AfterEnqueue(); } }
        /// <summary>
        /// The emptiness check matters because a permit may come from a stop release instead of an
        /// enqueue.
        /// </summary>
        public virtual T GetNextElement() { if (!_terminating) { BeforeDequeue(); if (!_queue.Empty) { return _queue.Dequeue(); } } return default(T); }
        public virtual void AddWorker(Worker worker) { if (!_terminating) { _workerList.Add(worker); } }
        public virtual void AddWorkerAndStart(Worker worker) { if (!_terminating) { _workerList.Add(worker); worker.Start(); } }
        public virtual void RemoveWorkerAndStop(Worker worker) { worker.QueryStop(); _queueAccess.Release(1); worker.Stop(); _workerList.Remove(worker); }
        public virtual void RemoveWorker(Worker worker) { _workerList.Remove(worker); }
        public bool ContainsElement(T item) { return _queue.Contains(item); }
    }
}
