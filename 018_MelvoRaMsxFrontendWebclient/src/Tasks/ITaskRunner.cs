/*
 * Runs a task and returns an HTTP response; TaskAsyncHandling selects either Default or ForceAsync
 * handling.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Tasks
{
    public interface ITaskRunner
    {
        System.Net.Http.HttpResponseMessage RunAsync(TaskAsyncHandling taskAsyncHandling = TaskAsyncHandling.Default);
    }

    public enum TaskAsyncHandling
    {
        Default,
        ForceAsync
    }
}
