/*
 * MediatR request that names one task to mark as seen by its string TaskId.
 */
using MelvoRa.Gemini;
using MediatR;


namespace MelvoRa.Msx.Frontend.Webclient.Tasks.Commands
{
    public class MarkTaskAsSeenCommand : IRequest<DBSchema.Poco.Task>
    {
        public string TaskId { get; set; }
    }
}
