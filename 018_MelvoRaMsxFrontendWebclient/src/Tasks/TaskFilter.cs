/*
 * Plain settings object that GetTasksCommand carries to ITasksService.GetAll; any field may be
 * left null.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Tasks
{
    public class TaskFilter
    {
        public string ActivePeriod { get; set; }

        public int? Limit { get; set; }

        public int? Offset { get; set; }
    }
}
