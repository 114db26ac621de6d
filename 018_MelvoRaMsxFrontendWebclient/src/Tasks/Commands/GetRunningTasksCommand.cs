/*
 * MediatR request for running tasks; IncludeSeen is forwarded to the tasks service unchanged.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MediatR;


namespace MelvoRa.Msx.Frontend.Webclient.Tasks.Commands
{
    public class GetRunningTasksCommand : IRequest<SellenorList<DBSchema.Poco.Task>>
    {
        public bool IncludeSeen { get; set; }
    }
}
