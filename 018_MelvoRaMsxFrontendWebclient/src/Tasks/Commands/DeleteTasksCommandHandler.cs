/*
 * Passes TaskIds to ITasksService.DeleteMulti and returns the SellenorList of tasks it yields,
 * wrapped in a completed task.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MediatR;
using System.Threading;
using System.Threading.Tasks;


namespace MelvoRa.Msx.Frontend.Webclient.Tasks.Commands
{
    public class DeleteTasksCommandHandler : IRequestHandler<DeleteTasksCommand, SellenorList<DBSchema.Poco.Task>>
    {
        private readonly ITasksService _tasksService;

        public DeleteTasksCommandHandler(ITasksService tasksService)
        {
            _tasksService = tasksService;
        }

        public Task<SellenorList<DBSchema.Poco.Task>> Handle(DeleteTasksCommand request, CancellationToken cancellationToken)
        {
            // TaskIds is passed on without being enumerated or checked for null here.
            return Task.FromResult(_tasksService.DeleteMulti(request.TaskIds));
        }
    }
}
