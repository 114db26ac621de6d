using System;
using System.Threading;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Directory.Azure.Utils
{
    /// <summary>
    /// This class offers some methods to allow the execution of asynchronous methods on a synchronous way
    /// </summary>
    /// <remarks>
    /// This utility class allows the use of stable async methods within synchronous environments. It should never 
    /// be used with preview methods (CTP)
    /// </remarks>
    public static class AsyncUtil
    {
        /// <summary>
        /// A factory to create tasks
        /// </summary>
        private static readonly TaskFactory TaskFactory = new TaskFactory(
        CancellationToken.None,
        TaskCreationOptions.None,
        TaskContinuationOptions.None,
        TaskScheduler.Default);

        /// <summary>
        /// Just execute a task synchronously
        /// </summary>
        /// <param name="task"> The task to execute</param>
        public static void RunSync(Func<Task> task)
        {
            // Running the delegate on the default thread pool scheduler means its continuations do
            // not need the caller's synchronization context, so blocking here does not deadlock a
            // UI or request thread. Unwrap turns the nested task into the inner one so the wait
            // covers the whole async call.
            TaskFactory
              .StartNew(task)
              .Unwrap()
              .GetAwaiter()
              .GetResult();
        }

        /// <summary>
        /// Just execute a task synchronously and returns the result of the task
        /// </summary>
        /// <typeparam name="TResult"> The type of the return value</typeparam>
        /// <param name="task"> The task to execute </param>
        /// <returns> The return of the task</returns>
        public static TResult RunSync<TResult>(Func<Task<TResult>> task)
        {
            // Same pattern as the void overload. GetAwaiter().GetResult() rethrows the original
            // exception, such as ODataError, instead of wrapping it in an AggregateException, so
            // callers can catch it directly.
            return TaskFactory
              .StartNew(task)
              .Unwrap()
              .GetAwaiter()
              .GetResult();
        }
    }
}
