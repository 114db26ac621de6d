/*
 * MediatR request whose Duration string is handed to the tasks service without parsing.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MediatR;


namespace MelvoRa.Msx.Frontend.Webclient.Tasks.Commands
{
    public class ClearOldRunningTasksCommand : IRequest<SellenorList<DBSchema.Poco.Task>>
    {
        public string Duration { get; set; }
    }
}
