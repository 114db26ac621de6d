/*
 * Runs a loop in which each DoWork call pulls one element from the shared worker queue and hands
 * it to ProcessQueueElement. GetNextElement may block, and it returns default(T) when woken for a
 * stop.
 */
namespace MelvoRa.Cymerel
{
    using Collections;

    public abstract class QueueWorker<T> : Worker
    {
        protected IWorkerQueue<T> _workerQueue;

        protected QueueWorker(IWorkerQueue<T> workerQueue)
        {
            _workerQueue = workerQueue;
        }

        protected override void DoWork()
        {
            var item = _workerQueue.GetNextElement();
            // Skips the default result that the queue returns on termination or on a wake-up that
            // carries no data.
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
