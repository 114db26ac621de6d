/*
 * Field-less MediatR request whose handler returns a SellenorList of tasks.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MediatR;


namespace MelvoRa.Msx.Frontend.Webclient.Tasks.Commands
{
    public class ClearFailedTasksCommand : IRequest<SellenorList<DBSchema.Poco.Task>>
    {
    }
}
