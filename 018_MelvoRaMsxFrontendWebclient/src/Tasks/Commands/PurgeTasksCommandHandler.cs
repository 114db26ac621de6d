/*
 * Opens a database handle through the tasks service and deletes the Task records the selector
 * matches, without using other ITasksService methods. It returns the long that the delete yields.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Tasks;
using MediatR;
using System.Threading;
using System.Threading.Tasks;


namespace MelvoRa.Msx.Frontend.Webclient.Tasks.Commands
{
    public class PurgeTasksCommandHandler : IRequestHandler<PurgeTasksCommand, long>
    {
        private readonly ITasksService _tasksService;

        public PurgeTasksCommandHandler(ITasksService tasksService)
        {
            _tasksService = tasksService;
        }

        public Task<long> Handle(PurgeTasksCommand request, CancellationToken cancellationToken)
        {
            // The using block disposes the handle when Handle returns, and Delete runs
            // synchronously before the completed task is built.
            using (var db = _tasksService.OpenDatabase(false))
            {
                SellenorDBSelector selector = new SellenorDBSelector(sortCaseSensitive: true);
                // A single node matches the tasks marked deleted: Deleted not equal to false, as
                // TasksService.Purge selects them.
                selector.AddNode(
                    SellenorDBFilter.F(
                        DBSchema.Task.MemberSchema.Deleted, 
                        enuComp: SellenorDBFilter.Compare.NE, 
                        varData: false)
                );

                // Delete is given the Task class schema together with the selector, so the filter
                // applies to task records only.
                return Task.FromResult(
                    db.DB.Delete(DBSchema.Task.ClassSchema, selector)
                );
            }
        }
    }
}
