/*
 * Calls ITasksService.ClearCancelled with no arguments and returns the SellenorList of tasks it
 * yields in a completed task.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MediatR;
using System.Threading;
using System.Threading.Tasks;


namespace MelvoRa.Msx.Frontend.Webclient.Tasks.Commands
{
    public class ClearCancelledTasksCommandHandler : IRequestHandler<ClearCancelledTasksCommand, SellenorList<DBSchema.Poco.Task>>
    {
        private readonly ITasksService _tasksService;

        public ClearCancelledTasksCommandHandler(ITasksService tasksService)
        {
            _tasksService = tasksService;
        }

        public Task<SellenorList<DBSchema.Poco.Task>> Handle(ClearCancelledTasksCommand request, CancellationToken cancellationToken)
        {
            // Nothing from the request is read, so sending it twice calls ClearCancelled twice.
            return Task.FromResult(_tasksService.ClearCancelled());
        }
    }
}
