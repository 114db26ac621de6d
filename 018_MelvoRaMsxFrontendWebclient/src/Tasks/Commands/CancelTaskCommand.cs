/*
 * MediatR request that names one task to cancel by its string TaskId.
 */
using MelvoRa.Gemini;
using MediatR;


namespace MelvoRa.Msx.Frontend.Webclient.Tasks.Commands
{
    public class CancelTaskCommand : IRequest<DBSchema.Poco.Task>
    {
        public string TaskId { get; set; }
    }
}
