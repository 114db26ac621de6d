/*
 * Works on configuration data that the EntityProcessorDatabaseConfig loads as a whole into
 * Context, with keepLock passed on to LoadConfig. Execute, and a DeleteMulti in which every delete
 * succeeds, write the whole Context back through SaveConfig. Backup and Delete go straight to the
 * processor, and BulkLoad does nothing.
 */
using System;
using System.Linq;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Processing;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
    public class TransactionDBConfigData : Transaction
    {
        private readonly bool _isReadOnly;
        private readonly EntityProcessorDatabaseConfig _proc;
        private SellenorDBEntity _mainEntity;

        public TransactionDBConfigData(bool keepLock, bool isReadOnly, EntityProcessorDatabaseConfig entityProcessor)
        {
            _isReadOnly = isReadOnly;
            _proc = entityProcessor;
            Context = _proc.LoadConfig(keepLock);
        }

        public bool IsEmpty()
        {
            // Empty means the loaded context holds no entities at all.
            return Context.GetSize() == 0;
        }

        public override void BulkLoad(IBulkLoader bulkLoader)
        {
        }

        public override void Start(SellenorDBEntity entity)
        {
            _mainEntity = entity;
        }

        public override bool Backup()
        {
            return _proc.Backup();
        }

        public bool Delete(out string message)
        {
            return _proc.DeleteConfig(out message);
        }

        public override SellenorDBEntity Execute()
        {
            if (_isReadOnly)
            {
                throw new ExceptionReadOnly("EXECUTE");
            }
            // Writes the entire Context, not only the main entity; that entity is returned as
            // given to Start, or null without Start.
            _proc.SaveConfig(Context);

            return _mainEntity;
        }

        public override DeleteMultipleResult DeleteMulti(SellenorDBEntityCollection entitiesToDelete)
        {
            if (_isReadOnly)
            {
                throw new ExceptionReadOnly("DELETE");
            }

            var failedIds = new System.Collections.Generic.List<long>();
            var succIds = new System.Collections.Generic.List<long>();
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
            // Saving happens only when every delete succeeded. For example, if 2 of 3 deletions
            // succeed, this call writes nothing, while the two deleted entities remain deleted in
            // Context.
            if (!failedIds.Any())
            {
                _proc.SaveConfig(Context);
            }
            return new DeleteMultipleResult(report.ToString(), succIds, failedIds);
        }

        public override void Dispose()
        {
            // Context is cleared before the processor is disposed, so any later use of Context
            // finds null.
            Context = null;
            _proc.Dispose();
        }
    }
}
