/*
 * Runs entity work against a database through an EntityProcessorDatabase whose transaction is
 * started in the constructor, so Context is usable as soon as the object exists. Start only
 * remembers the main entity; Execute commits the open transaction, if there is one, and hands that
 * entity back. Dispose releases the processor. With isReadOnly set, Execute and DeleteMulti throw
 * ExceptionReadOnly before doing anything.
 */
using System;
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Processing;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
    public class TransactionDB : Transaction
    {
        private readonly bool _isReadOnly;
        private readonly EntityProcessorDatabase _proc;
        private SellenorDBEntity _mainEntity;

        public TransactionDB(string displayname, DatabaseConnection connection, string tenantId, string postfix, RegistrationMethods func, bool isReadOnly, bool openTransaction = true)
        {
            _isReadOnly = isReadOnly;
            _proc = new EntityProcessorDatabase(displayname, connection, tenantId, postfix, func, openTransaction);
            Context = _proc.StartTransaction();
        }

        public bool IsDataAvailable(IEnumerable<SellenorRFLSchema> tableSchemata)
        {
            return _proc.IsDataAvailable(tableSchemata);
        }

        /// <summary>
        /// bulkLoader must be a BulkLoaderDatabase: with any other type, or null, the as cast
        /// yields null and the call throws NullReferenceException. It loads into Context for the
        /// entity given to Start.
        /// </summary>
        public override void BulkLoad(IBulkLoader bulkLoader)
        {
            (bulkLoader as BulkLoaderDatabase).Execute(Context, _mainEntity);
        }

        public override void Start(SellenorDBEntity entity)
        {
            _mainEntity = entity;
        }

        public override SellenorDBEntity Execute()
        {
            if (_isReadOnly)
            {
                throw new ExceptionReadOnly("EXECUTE");
            }

            if (_proc.IsTransaction())
            {
                _proc.CommitTransaction();
            }
            // Returns null if Start was never called.
            return _mainEntity;
        }

        public override DeleteMultipleResult DeleteMulti(SellenorDBEntityCollection entitiesToDelete)
        {
            if (_isReadOnly)
            {
                throw new ExceptionReadOnly("DELETE");
            }

            // A failure does not stop the loop. With entities whose IDs are 1, 2 and 3 and a throw
            // on 2, succIds is [1, 3], failedIds is [2] and the report holds one message line.
            var failedIds = new List<long>();
            var succIds = new List<long>();
            var report = new System.Text.StringBuilder();
            foreach (var e in entitiesToDelete)
            {
                long id = e.ObjectID; // DeleteEntity resets the entity's ID
                try
                {
                    Context.DeleteEntity(e);
                }
                catch (Exception ex)
                {
                    failedIds.Add(id);
                    report.Append($"{ex.Message}{Environment.NewLine}");
                    continue;
                }
                succIds.Add(id);
            }
            return new DeleteMultipleResult(report.ToString(), succIds, failedIds);
        }

        public override void Dispose()
        {
            _proc.Dispose();
            base.Dispose();
        }
    }
}
