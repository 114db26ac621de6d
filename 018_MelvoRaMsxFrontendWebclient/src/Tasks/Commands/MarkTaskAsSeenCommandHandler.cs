/*
 * Passes TaskId to ITasksService.MarkSingleSeen and returns the updated DBSchema.Poco.Task,
 * wrapped in a completed task.
 */
using MelvoRa.Gemini;
using MediatR;
using System.Threading;
using System.Threading.Tasks;


namespace MelvoRa.Msx.Frontend.Webclient.Tasks.Commands
{
    public class MarkTaskAsSeenCommandHandler : IRequestHandler<MarkTaskAsSeenCommand, DBSchema.Poco.Task>
    {
        private readonly ITasksService _tasksService;

        public MarkTaskAsSeenCommandHandler(ITasksService tasksService)
        {
            _tasksService = tasksService;
        }

        public Task<DBSchema.Poco.Task> Handle(MarkTaskAsSeenCommand request, CancellationToken cancellationToken)
        {
            // The update has already finished by the time the completed task is returned.
            return Task.FromResult(_tasksService.MarkSingleSeen(request.TaskId));
        }
    }
}
