using System;
using System.Collections.Generic;

namespace MelvoRa.Gemini
{
    /// <summary>
    /// Storage behind a SellenorDBContext. Subclasses read and write the entities of the known
    /// schemata; the context calls them through the members below.
    /// </summary>
    public abstract partial class SellenorDBDatabase
    {
        public SellenorRFLSchemaSet SchemaSet { get; set; } = SellenorRFLSchemaSet.Create();

        public SellenorDBICrypt CryptEngine { get; set; }

        /// <summary>
        /// If true, loaded entities keep their changed flags.
        /// </summary>
        public bool KeepChanges { get; set; }

        public string DisplayName { get; set; }

        public virtual string DataVersionKey => string.Empty;

        /// <summary>
        /// If true, InsertEntity may write an entity.
        /// </summary>
        protected abstract bool CanInsertEntity { get; }

        public virtual void Open() { }

        public virtual void Close() { }

        public static SellenorDBContext CreateMemoryContext()
        {
            return SellenorDBDatabaseMemory.Create().CreateContext();
        }

        public SellenorDBContext CreateContext()
        {
            return SellenorDBContext.Create(this);
        }

        public SellenorDBEntity CreateInstanceBySchemaName(string name)
        {
            return SchemaSet.CreateInstance(name) as SellenorDBEntity;
        }

        /// <summary>
        /// Writes the entity without the context's checks, if this database allows it.
        /// </summary>
        public void InsertEntity(SellenorDBContext context, SellenorDBEntity entity)
        {
            if (!CanInsertEntity)
            {
                throw new GeminiException("FATAL: " + GetType().Name + " cannot insert entities.");
            }

            UpdateEntity(context, entity);
        }

        public long Count(SellenorRFLSchema schema, SellenorDBSelector selector, bool withDerived = true)
        {
            return CountInternal(schema, withDerived, selector);
        }

        public long Delete(SellenorRFLSchema schema, SellenorDBSelector selector, bool withDerived = true)
        {
            return DeleteInternal(schema, withDerived, selector);
        }

        public virtual long IterateDistinct(SellenorDBIteratorSimple it, SellenorRFLSchema schema, List<SellenorRFLSchemaElement> columns, SellenorDBSelector selector)
        {
            throw new NotSupportedException(GetType().Name + " does not support IterateDistinct.");
        }

        public virtual long IterateProcedure(SellenorDBIteratorSimple it, string name, IEnumerable<SellenorDBDatabaseProcedureParameter> parameters, SellenorDBSelector selector)
        {
            throw new NotSupportedException(GetType().Name + " does not support IterateProcedure.");
        }

        protected internal abstract void UpdateEntity(SellenorDBContext context, SellenorDBEntity entity);

        protected internal abstract SellenorDBEntityCollection LoadEntities(SellenorDBRegistration reg, SellenorRFLSchema schemaClass, bool withDerived, SellenorDBSelector selector);

        protected abstract long CountInternal(SellenorRFLSchema schemaClass, bool withDerived, SellenorDBSelector selector);

        protected abstract long DeleteInternal(SellenorRFLSchema schemaClass, bool withDerived, SellenorDBSelector selector);

        /// <summary>
        /// Registers an unsaved entity in the context with a new id.
        /// </summary>
        protected static void RegisterEntity(SellenorDBContext context, SellenorDBEntity entity)
        {
            context.RegisterEntity(entity, entity.IsUnsaved);
        }

        /// <summary>
        /// Registers a loaded entity under its own id; unless update is set it counts as unchanged.
        /// </summary>
        protected static void RegisterEntity(SellenorDBRegistration reg, SellenorDBEntity entity, bool update = true)
        {
            reg.RegisterEntity(entity, false);
            if (!update)
            {
                entity.SetUnchanged();
            }
        }

        protected static bool PeekEntity(SellenorDBRegistration reg, SellenorRFLSchema schema, long objectId, out SellenorDBEntity entity)
        {
            return reg.PeekEntity(schema, objectId, out entity);
        }
    }

    /// <summary>
    /// Named value handed to a stored procedure.
    /// </summary>
    public class SellenorDBDatabaseProcedureParameter
    {
        public SellenorDBDatabaseProcedureParameter(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public object Value { get; }
    }

    /// <summary>
    /// Closes the wrapped database on Dispose.
    /// </summary>
    public class SellenorDBDatabaseAutoClose<T> : IDisposable where T : SellenorDBDatabase
    {
        public SellenorDBDatabaseAutoClose(T db)
        {
            DB = db;
        }

        public T DB { get; private set; }

        /// <summary>
        /// Hands the database to the caller; Dispose then no longer closes it.
        /// </summary>
        public T Detach()
        {
            var db = DB;
            DB = null;
            return db;
        }

        public void Dispose()
        {
            DB?.Close();
        }

        public static implicit operator SellenorDBDatabaseAutoClose<T>(T db) => new SellenorDBDatabaseAutoClose<T>(db);
    }
}
