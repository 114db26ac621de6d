/*
 * Looks up one task by passing TaskId to ITasksService.GetByIdentifier and returns it in a
 * completed task.
 */
using MelvoRa.Gemini;
using MediatR;
using System.Threading;
using System.Threading.Tasks;


namespace MelvoRa.Msx.Frontend.Webclient.Tasks.Commands
{
    public class GetTaskCommandHandler : IRequestHandler<GetTaskCommand, DBSchema.Poco.Task>
    {
        private readonly ITasksService _tasksService;

        public GetTaskCommandHandler(ITasksService tasksService)
        {
            _tasksService = tasksService;
        }

        public Task<DBSchema.Poco.Task> Handle(GetTaskCommand request, CancellationToken cancellationToken)
        {
            // The result for an unknown id is passed on unchanged, with no check here.
            return Task.FromResult(_tasksService.GetByIdentifier(request.TaskId));
        }
    }
}
