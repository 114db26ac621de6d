/*
 * Abstract base for the web client's transactions: subclasses set Context, and Backup throws
 * ExceptionServerError naming the runtime type unless a subclass overrides it. RegisterSchemata
 * adds the TC root schemas and the base entity schema to a schema set.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
    public abstract class Transaction : ITransaction
    {
        public SellenorDBContext Context { get; protected set; }

        public abstract void BulkLoad(IBulkLoader bulkLoader);
        public abstract void Start(SellenorDBEntity entity);
        public abstract SellenorDBEntity Execute();
        public abstract DeleteMultipleResult DeleteMulti(SellenorDBEntityCollection entitiesToDelete);

        public virtual void Dispose()
        {}

        protected Transaction()
        { }

        public virtual bool Backup()
        {
            throw new ExceptionServerError($"Cannot backup transaction of type {this.GetType().Name}");
        }

        /// <summary>
        /// TransactionRemoting calls this before opening its database.
        /// </summary>
        protected static void RegisterSchemata(SellenorRFLSchemaSet schemaset)
        {
            TC.Root.RegisterSchema(schemaset);
            schemaset.RegisterSchema(SellenorDBEntity.ClassSchema);
        }
    }
}
