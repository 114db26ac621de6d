/*
 * Passes IncludeSeen to ITasksService.GetCancelled and returns the SellenorList of tasks it
 * yields, wrapped in a completed task.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MediatR;
using System.Threading;
using System.Threading.Tasks;


namespace MelvoRa.Msx.Frontend.Webclient.Tasks.Commands
{
    public class GetCancelledTasksCommandHandler : IRequestHandler<GetCancelledTasksCommand, SellenorList<DBSchema.Poco.Task>>
    {
        private readonly ITasksService _tasksService;

        public GetCancelledTasksCommandHandler(ITasksService tasksService)
        {
            _tasksService = tasksService;
        }

        public Task<SellenorList<DBSchema.Poco.Task>> Handle(GetCancelledTasksCommand request, CancellationToken cancellationToken)
        {
            // A caller that leaves IncludeSeen unset sends the bool default, false.
            return Task.FromResult(_tasksService.GetCancelled(request.IncludeSeen));
        }
    }
}
