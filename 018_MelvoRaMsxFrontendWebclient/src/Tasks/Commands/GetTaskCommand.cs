/*
 * MediatR request that names one task by its string TaskId.
 */
using MelvoRa.Gemini;
using MediatR;


namespace MelvoRa.Msx.Frontend.Webclient.Tasks.Commands
{
    public class GetTaskCommand : IRequest<DBSchema.Poco.Task>
    {
        public string TaskId { get; set; }
    }
}
