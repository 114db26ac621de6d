/*
 * Collects changes in Context and sends them through one database transaction begun in Start.
 * Execute runs that transaction for the context and then detaches the database from it.
 * DeleteMulti marks each entity deleted in Context and runs the transaction once for all of them.
 */
using System.Linq;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Processing;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
    public class TransactionRemotingCollect : TransactionRemoting
    {
        private SellenorDBDatabaseRemoting.DBTransaction _transaction;

        public TransactionRemotingCollect(EntityProcessorRemotingConfig remoteEntityProcessor, ReferenceResolving referenceResolving, bool isReadOnly) : base(remoteEntityProcessor, referenceResolving, isReadOnly)
        {
        }

        public override void Start(SellenorDBEntity entity)
        {
            // Start must come first; Execute and DeleteMulti use the transaction it creates. The
            // entity must be a SellenorDBEntityTC or the cast throws.
            _transaction = Database.StartTransaction((SellenorDBEntityTC)entity);
        }

        public override SellenorDBEntity Execute()
        {
            var result = _transaction.Execute(Context);
            // Detaching happens only after Execute returns; if Execute throws, the context stays
            // attached.
            Context.DetachDatabase();
            return result;
        }

        public override DeleteMultipleResult DeleteMulti(SellenorDBEntityCollection entitiesToDelete)
        {
            foreach (var e in entitiesToDelete)
            {
                Context.DeleteEntity(e);
            }
            var result = _transaction.ExecuteMulti();
            // A null result becomes ExceptionServerError. succIds is null when the result has no
            // SuccessEntities, while Report and FailedIds are passed on as received.
            if (result == null)
            {
                throw new ExceptionServerError("Transaction to delete entities was not executed!");
            }
            var succIds = result.SuccessEntities?.Select(e => e.ObjectID).ToList();
            return new DeleteMultipleResult(result.Report, succIds, result.FailedIds);
        }
    }
}
