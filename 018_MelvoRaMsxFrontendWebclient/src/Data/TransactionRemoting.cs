/*
 * Base for transactions against a remote entity processor: the constructor opens a read-only or
 * writable SellenorDBDatabaseRemoting and takes Context from it. Subclasses reach the database
 * through Database, and BulkLoad passes only serializable loaders to it.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Processing;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
    public abstract class TransactionRemoting : Transaction
    {
        private readonly EntityProcessorRemotingConfig _remoteEntityProcessor;

        protected TransactionRemoting(EntityProcessorRemotingConfig remoteEntityProcessor, ReferenceResolving referenceResolving, bool isReadOnly)
        {
            // Must be set before CreateContext runs, because CreateContext builds the database
            // from this field.
            _remoteEntityProcessor = remoteEntityProcessor;
            Context = CreateContext(referenceResolving, isReadOnly, out SellenorDBDatabaseRemoting database);
            Database = database;
        }

        protected SellenorDBDatabaseRemoting Database { get; }

        public override void BulkLoad(IBulkLoader bulkLoader)
        {
            // Loaders that are not IBulkLoaderSerializable, and null, are ignored without error.
            if (bulkLoader != null && bulkLoader is IBulkLoaderSerializable serializable)
            {
                Database.BulkLoad(Context, serializable);
            }
        }

        private SellenorDBContext CreateContext(ReferenceResolving referenceResolving, bool isReadOnly, out SellenorDBDatabaseRemoting database)
        {
            database = isReadOnly
                ? new ReadOnlySellenorDBDatabaseRemoting(_remoteEntityProcessor)
                : new SellenorDBDatabaseRemoting(_remoteEntityProcessor);
            database.ReferenceResolving = referenceResolving;
            // Reference resolving and schemas are set up before Open, and the context is created
            // only after the database is open.
            RegisterSchemata(database.SchemaSet);
            database.Open();

            return database.CreateContext();
        }
    }
}
