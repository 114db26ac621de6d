/*
 * Passes IncludeSeen and then the TaskFilter to ITasksService.GetAll and returns the
 * SellenorListTotal it produces, wrapped in a completed task.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MediatR;
using System.Threading;
using System.Threading.Tasks;


namespace MelvoRa.Msx.Frontend.Webclient.Tasks.Commands
{
    public class GetTasksCommandHandler : IRequestHandler<GetTasksCommand, SellenorListTotal<DBSchema.Poco.Task>>
    {
        private readonly ITasksService _tasksService;

        public GetTasksCommandHandler(ITasksService tasksService)
        {
            _tasksService = tasksService;
        }

        public Task<SellenorListTotal<DBSchema.Poco.Task>> Handle(GetTasksCommand request, CancellationToken cancellationToken)
        {
            // A null TaskFilter is passed through unchanged, and no default filter is built here.
            return Task.FromResult(_tasksService.GetAll(request.IncludeSeen, request.TaskFilter));
        }
    }
}
