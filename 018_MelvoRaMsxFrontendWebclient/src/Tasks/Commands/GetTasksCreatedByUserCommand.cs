/*
 * MediatR request that names a creator in Createdby, together with IncludeSeen, for the tasks
 * service.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MediatR;


namespace MelvoRa.Msx.Frontend.Webclient.Tasks.Commands
{
    public class GetTasksCreatedByUserCommand : IRequest<SellenorList<DBSchema.Poco.Task>>
    {
        public string Createdby { get; set; }
        public bool IncludeSeen { get; set; }
    }
}
