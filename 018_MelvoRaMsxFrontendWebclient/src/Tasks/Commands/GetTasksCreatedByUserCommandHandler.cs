/*
 * Calls ITasksService.GetTasksCreatedByUser with the Createdby value in both of its first two
 * argument positions, followed by IncludeSeen. It returns the resulting SellenorList in a
 * completed task.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MediatR;
using System.Threading;
using System.Threading.Tasks;


namespace MelvoRa.Msx.Frontend.Webclient.Tasks.Commands
{
    public class GetTasksCreatedByUserCommandHandler : IRequestHandler<GetTasksCreatedByUserCommand, SellenorList<DBSchema.Poco.Task>>
    {
        private readonly ITasksService _tasksService;

        public GetTasksCreatedByUserCommandHandler(ITasksService tasksService)
        {
            _tasksService = tasksService;
        }

        public Task<SellenorList<DBSchema.Poco.Task>> Handle(GetTasksCreatedByUserCommand request, CancellationToken cancellationToken)
        {
            // Createdby is not checked here, so a null value reaches the service as given.
            return Task.FromResult(_tasksService.GetTasksCreatedByUser(request.Createdby, request.Createdby, request.IncludeSeen));
        }
    }
}
