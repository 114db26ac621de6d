/*
 * Passes TaskId to ITasksService.Cancel and returns the DBSchema.Poco.Task it gives back, wrapped
 * in a completed task.
 */
using MelvoRa.Gemini;
using MediatR;
using System.Threading;
using System.Threading.Tasks;


namespace MelvoRa.Msx.Frontend.Webclient.Tasks.Commands
{
    public class CancelTaskCommandHandler : IRequestHandler<CancelTaskCommand, DBSchema.Poco.Task>
    {
        private readonly ITasksService _tasksService;

        public CancelTaskCommandHandler(ITasksService tasksService)
        {
            _tasksService = tasksService;
        }

        public Task<DBSchema.Poco.Task> Handle(CancelTaskCommand request, CancellationToken cancellationToken)
        {
            // DBSchema.Poco.Task is fully qualified because a bare Task here means
            // System.Threading.Tasks.Task.
            return Task.FromResult(_tasksService.Cancel(request.TaskId));
        }
    }
}
