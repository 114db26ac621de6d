/*
 * Forwards the Duration string to ITasksService.GetOldRunning and returns the resulting
 * SellenorList of tasks in a completed task.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MediatR;
using System.Threading;
using System.Threading.Tasks;


namespace MelvoRa.Msx.Frontend.Webclient.Tasks.Commands
{
    public class GetOldRunningTasksCommandHandler : IRequestHandler<GetOldRunningTasksCommand, SellenorList<DBSchema.Poco.Task>>
    {
        private readonly ITasksService _tasksService;

        public GetOldRunningTasksCommandHandler(ITasksService tasksService)
        {
            _tasksService = tasksService;
        }

        public Task<SellenorList<DBSchema.Poco.Task>> Handle(GetOldRunningTasksCommand request, CancellationToken cancellationToken)
        {
            // Duration is neither parsed nor checked for null here, so GetOldRunning alone decides
            // what it accepts.
            return Task.FromResult(_tasksService.GetOldRunning(request.Duration));
        }
    }
}
