/*
 * Connects a worker thread to a worker queue. Each loop iteration blocks for the next element and
 * hands any non-null element to the subclass's ProcessQueueElement.
 */
namespace MelvoRa.Cymerel
{

    public abstract class QueueWorker<T> : Worker
    {
        protected IWorkerQueue<T> _workerQueue = null;

        public QueueWorker(IWorkerQueue<T> workerQueue)
        {
            _workerQueue = workerQueue;
        }

        protected override void DoWork()
        {
            T item = _workerQueue.GetNextElement();
            // Null results, such as those after a stop wake-up, are skipped so that the loop can
            // check its stop flag again.
            if (item != null)
            {
                ProcessQueueElement(item);
            }
        }

        public abstract void ProcessQueueElement(T item);

        protected abstract override void Initialize();

        protected abstract override void Terminate();
    }
}
