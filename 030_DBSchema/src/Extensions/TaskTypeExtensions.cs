/*
 * Tells whether tasks of a given type may run concurrently; only ReleaseQuarantine gives true.
 */
namespace DBSchema.Extensions
{
    public static class TaskTypeExtensions
    {
        public static bool IsConcurrentExecutionAllowed(this Root.TaskType taskType)
        {
            if (taskType == Root.TaskType.ReleaseQuarantine)
                return true;

            return false;
        }
    }
}
