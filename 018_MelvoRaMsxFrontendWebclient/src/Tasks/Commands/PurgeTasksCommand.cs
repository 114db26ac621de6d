/*
 * Field-less MediatR request whose handler answers with a long from a database delete.
 */
using MediatR;


namespace MelvoRa.Msx.Frontend.Webclient.Tasks.Commands
{
    public class PurgeTasksCommand : IRequest<long>
    {

    }
}
