/*
 * Declares a plain queue contract, an asynchronous variant with a Begin/End receive pair and a
 * completion event, and a worker queue that hands out its next element. SynchronizedQueue
 * implements the plain contract over a Queue<T>, locking that inner queue in every member.
 */
using System;
using System.Collections.Generic;

namespace MelvoRa.Cymerel.Collections
{
    public interface IQueue<T>
    {
        string DisplayName { get; }
        int Count { get; }
        bool Empty { get; }
        void Enqueue(T item);
        T Dequeue();
        bool Contains(T item);
    }

    public interface IAsyncQueue<T> : IQueue<T>
    {
        event Action AsyncReceiveCompleted;
        IAsyncResult BeginReceive();
        T EndReceive(IAsyncResult result);
    }

    public interface IWorkerQueue<T>
    {
        T GetNextElement();
    }

    /// <summary>
    /// Queue whose members lock the queue, so several threads may use it at once.
    /// </summary>
    public class SynchronizedQueue<T> : IQueue<T>
    {
        private readonly Queue<T> _queue = new Queue<T>();

        public string DisplayName { get; set; } = typeof(T).Name;

        public int Count { get { lock (_queue) return _queue.Count; } }

        /// <summary>
        /// Empty takes its own lock, so a check followed by Dequeue is not atomic; another thread
        /// may take the last item in between, and Dequeue on an empty queue throws
        /// InvalidOperationException.
        /// </summary>
        public bool Empty => Count == 0;

        public void Enqueue(T item) { lock (_queue) _queue.Enqueue(item); }

        public T Dequeue() { lock (_queue) return _queue.Dequeue(); }

        public bool Contains(T item) { lock (_queue) return _queue.Contains(item); }
    }
}
