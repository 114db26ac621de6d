/*
 * MediatR request listing the string ids of the tasks to delete.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MediatR;
using System.Collections.Generic;


namespace MelvoRa.Msx.Frontend.Webclient.Tasks.Commands
{
    public class DeleteTasksCommand : IRequest<SellenorList<DBSchema.Poco.Task>>
    {
        public IEnumerable<string> TaskIds { get; set; }
    }
}
