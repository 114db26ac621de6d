/*
 * MediatR request that pairs a TaskFilter with IncludeSeen; its handler returns a
 * SellenorListTotal of tasks.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MediatR;


namespace MelvoRa.Msx.Frontend.Webclient.Tasks.Commands
{
    public class GetTasksCommand : IRequest<SellenorListTotal<DBSchema.Poco.Task>>
    {
        public TaskFilter TaskFilter { get; set; }
        public bool IncludeSeen { get; set; }
    }
}
