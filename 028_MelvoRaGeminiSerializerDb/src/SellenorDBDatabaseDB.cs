/*
 * Abstract ADO.NET base that loads, inserts, updates, counts, deletes and iterates schema
 * entities, while subclasses supply the connection, the SQL commands, the data adapter and the
 * identity lookup. Each operation follows the same pattern. It builds a command through an
 * abstract factory, runs it, and wraps any failure in a SellenorDBException that carries the SQL
 * text. It then closes the command's connection and logs the elapsed milliseconds through
 * MethodTimeLogger. The shared state is _transactionConnection with Transaction: while they are
 * set, OpenConnection returns that one connection and CloseConnection leaves connections open
 * until Commit or Rollback clears both.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

using MelvoRa.Cymerel.Logging;
using MelvoRa.Gemini.Serializer.Db.Diagnostics;
using MelvoRa.Gemini.Serializer.Db.Extensions;

namespace MelvoRa.Gemini.Serializer.Db
{
    // ReSharper disable once InconsistentNaming
    /// <remarks>
    ///
    /// The <see cref="SellenorDBDatabaseDB"/> class is the entry point for serializing objects to a
    /// database. Create an instance of it and provide a configuration object to save
    /// objects in its storage.
    /// </remarks>
    ///
    /// <see cref="SellenorDBDatabase"/>
    public abstract class SellenorDBDatabaseDB : SellenorDBDatabase

    {
        /// <summary>
        /// Bit tested with se.Is in FillEntity; the last persistent schema element carrying it
        /// becomes the returned hierarchy field.
        /// </summary>
        private const long HierarchyFlag = 4L;

        /// <summary>
        /// Bit tested against se.Flags in FillEntity; when Configuration.IgnoreMasterId is true,
        /// elements with it are not read from the row.
        /// </summary>
        private const long MasterIdFlag = 8L;

        /// <summary>
        /// Non-null only between StartTransaction or CreateTransaction and the next Commit or
        /// Rollback; OpenConnection and CloseConnection both switch behaviour on it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DbConnection _transactionConnection;

        /// <summary>
        /// The config is stored as given with no null check; later reads of connection string,
        /// timezone, master-id and serializer settings all go through it.
        /// </summary>
        protected SellenorDBDatabaseDB(SellenorDBDatabaseDBConfig config)
        {
            Configuration = config;
        }

        /// <summary>
        ///     Gets flag whether manual handling is supported
        /// </summary>
        protected override bool CanInsertEntity => true;

        protected SellenorDBDatabaseDBConfig Configuration { get; }

        /// <summary>
        ///     Database transaction
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected DbTransaction Transaction { get; private set; }

        /// <summary>
        /// Outside a transaction every read creates and opens a new connection, so reading it twice
        /// yields two connections and the caller must release each through CloseConnection; inside
        /// a transaction it returns the shared connection.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected DbConnection OpenConnection
        {
            get
            {
                if (_transactionConnection != null)
                {
                    return _transactionConnection;
                }

                try
                {
                    DbConnection conn = CreateConnection();
                    conn.Open();
                    return conn;
                }
                catch (Exception ex)
                {
                    // The password is stripped from the connection string before it goes into the
                    // exception text.
                    string connectionString =
                        DBServices.RemovePasswordFromConnectionString(Configuration.ConnectionString);
                    throw new SellenorDBException(
                        $"[{DisplayName}] Could not open connection to '{connectionString}'", ex);
                }
            }
        }

        /// <summary>
        ///     Gets a flag that represents if a transaction currently exists
        /// </summary>
        /// <returns>True if a transaction exists that can be commited or rolled back</returns>
        public bool IsTransaction => Transaction != null;

        public bool LockOnLoad { get; set; }

        /// <summary>
        ///     Check if the database connection and configuration are valid.
        /// </summary>
        public void CheckConnection()
        {
            // Timing starts before the command is built, so a failing CreateCheck is also measured
            // and logged by the outer finally.
            long begin = Stopwatch.GetTimestamp();
            try
            {
                // CreateCheck must return a command that already carries its connection, because
                // the inner finally closes cmd.Connection.
                using (DbCommand cmd = CreateCheck())
                {
                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        string message = $"[{DisplayName}] Connection check failed. SQL statement: {cmd.CommandText}";
                        Log.CSB.Error(message, ex);
                        throw new SellenorDBException($"{message}\r\n{ex.Message}", ex);
                    }
                    finally
                    {
                        // Runs whether the check succeeds or throws; inside a transaction the
                        // connection stays open.
                        CloseConnection(cmd.Connection);
                    }
                }
            }
            finally
            {
                long end = Stopwatch.GetTimestamp();
                long timestampDelta = end - begin;
                // The raw Stopwatch timestamp delta is scaled by TimestampToTicks to build a
                // TimeSpan, and the logged value is TotalMilliseconds truncated to a whole number.
                var duration = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * timestampDelta));
                // The empty type array selects the parameterless overload; this sits in finally,
                // so the duration is logged even when the check throws.
                MethodTimeLogger.Log(
                    typeof(SellenorDBDatabaseDB).GetMethod(
                        "CheckConnection",
                        new System.Type[] { }),
                    (long)duration.TotalMilliseconds);
            }
        }

        /// <summary>
        ///     Create a database transaction
        /// </summary>
        ///
        /// <param name="level">
        ///     IsolationLevel required for this transaction,
        ///     usually <see cref="IsolationLevel.ReadCommitted"/>
        /// </param>
        ///
        /// <remarks>
        ///     The transaction remains valid until commit or rollback
        ///     while serialization during the validation time
        ///     will be done within the transaction.
        /// </remarks>
        ///
        /// <returns>
        ///     The transaction object
        ///     ready to use with automatic rollback after usage.
        /// </returns>
        public ITransaction CreateTransaction(IsolationLevel level = IsolationLevel.ReadCommitted)
        {
            // Nested call: a new handle is returned for the already running transaction, the
            // requested level is ignored, and disposing any one handle rolls back the whole shared
            // transaction.
            if (_transactionConnection != null)
            {
                return new TransactionImpl { Database = this };
            }

            // The field is null here, so OpenConnection opens a fresh connection; once stored,
            // every later OpenConnection read and CloseConnection call treats it as the
            // transaction connection.
            _transactionConnection = OpenConnection;
            Transaction = _transactionConnection.BeginTransaction(level);
            return new TransactionImpl { Database = this };
        }

        /// <summary>
        ///     Open a database transaction
        /// </summary>
        /// <remarks>
        ///     The transaction remains valid until commit or rollback
        ///     while serialization during the validation time
        ///     will be done within the transaction.
        ///
        ///     This variant does not guarantee rollback upon end of scope
        /// </remarks>
        public void StartTransaction(IsolationLevel level = IsolationLevel.ReadCommitted)
        {
            // Already in a transaction: returns silently and the requested isolation level has no
            // effect.
            if (_transactionConnection != null)
            {
                return;
            }

            _transactionConnection = OpenConnection;
            Transaction = _transactionConnection.BeginTransaction(level);
            // The hash code serves only as an identifier that links the start, commit and rollback
            // log lines.
            Log.CSB.DebugFormat("Transaction {0} started", Transaction.GetHashCode());
        }

        /// <summary>
        ///     Rollback to the opening of the transaction
        /// </summary>
        public void Rollback()
        {
            long begin = Stopwatch.GetTimestamp();
            try
            {
                // Without an active transaction nothing is done, so calling Rollback twice, after
                // Commit, or through Close is harmless.
                if (Transaction?.Connection == null || _transactionConnection == null)
                {
                    return;
                }

                // The hash is captured before disposal so the log line can still name the
                // transaction.
                var txn = Transaction.GetHashCode();
                Transaction?.Rollback();
                Transaction?.Dispose();
                // The transaction is disposed before its connection is closed, and both fields are
                // cleared so statements go back to one connection per command.
                Transaction = null;
                _transactionConnection?.Close();
                _transactionConnection?.Dispose();
                _transactionConnection = null;
                Log.CSB.DebugFormat("Transaction {0} rolled back", txn);
            }
            finally
            {
                long end = Stopwatch.GetTimestamp();
                long timestampDelta = end - begin;
                var duration = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * timestampDelta));
                MethodTimeLogger.Log(
                    typeof(SellenorDBDatabaseDB).GetMethod(
                        "Rollback",
                        new System.Type[] { }),
                    (long)duration.TotalMilliseconds);
            }
        }

        /// <summary>
        ///     Commit to the opening of the transaction
        /// </summary>
        public void Commit()
        {
            long begin = Stopwatch.GetTimestamp();
            try
            {
                // Same guard as Rollback; Commit without an open transaction is a no-op.
                if (Transaction?.Connection == null || _transactionConnection == null)
                {
                    return;
                }

                var txn = Transaction.GetHashCode();
                // Commit, dispose and close run in this order; clearing the fields afterwards
                // makes a following handle Dispose (Rollback) return early instead of rolling
                // back.
                Transaction.Commit();
                Transaction.Dispose();
                Transaction = null;
                _transactionConnection.Close();
                _transactionConnection.Dispose();
                _transactionConnection = null;
                Log.CSB.DebugFormat("Transaction {0} commited", txn);
            }
            finally
            {
                long end = Stopwatch.GetTimestamp();
                long timestampDelta = end - begin;
                var duration = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * timestampDelta));
                MethodTimeLogger.Log(
                    typeof(SellenorDBDatabaseDB).GetMethod(
                        "Commit",
                        new System.Type[] { }),
                    (long)duration.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Closing the database discards any uncommitted transaction by rolling it back.
        /// </summary>
        public override void Close() => Rollback();

        /// <summary>
        /// Inserts when the entity is unsaved, otherwise updates. After an insert, the generated ID
        /// is read on the same connection before the finally closes it, and the entity is
        /// registered in the context under that ID.
        /// </summary>
        protected override void UpdateEntity(SellenorDBContext context, SellenorDBEntity entity)
        {
            long begin = Stopwatch.GetTimestamp();
            try
            {
                using (DbCommand cmd = entity.IsUnsaved ? CreateInsert(entity) : CreateUpdate(entity))
                {
                    try
                    {
                        cmd.ExecuteNonQuery();
                        // For an update the work is done; the return still passes through the
                        // finally blocks that close the connection and log timing.
                        if (!entity.IsUnsaved)
                        {
                            return;
                        }

                        // Update the ID of the entity
                        UpdateEntityId(entity, cmd.Connection);

                        // Register the entity under its new ID
                        context.RegisterEntity(entity, false);
                    }
                    catch (Exception ex)
                    {
                        // Only updates show the ID in the message, since an unsaved entity has no
                        // ID yet.
                        string message =
                            $"[{DisplayName}] Could not {(entity.IsUnsaved ? "insert" : "update")} " +
                            $"entity of schema '{entity.Schema.ClassName}' " +
                            $"{(entity.IsUnsaved ? string.Empty : $" with ID {entity.ObjectID}")}. "+
                            $"SQL statement: {cmd.CommandText}";
                        Log.CSB.Error(message, ex);
                        throw new SellenorDBException($"{message}\r\n{ex.Message}", ex);
                    }
                    finally
                    {
                        CloseConnection(cmd.Connection);
                    }
                }
            }
            finally
            {
                long end = Stopwatch.GetTimestamp();
                long timestampDelta = end - begin;
                var duration = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * timestampDelta));
                MethodTimeLogger.Log(
                    typeof(SellenorDBDatabaseDB).GetMethod(
                        "UpdateEntity",
                        BindingFlags.NonPublic | BindingFlags.Instance,
                        (Binder)null,
                        new System.Type[] { typeof(SellenorDBContext), typeof(SellenorDBEntity) },
                        null),
                    (long)duration.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Builds one select for the schema, fills a DataTable (retrying on deadlock), and turns
        /// each row into an entity. Rows of other derived classes are skipped unless withDerived is
        /// set. Entities already registered are reused, and a selector that SQL cannot express is
        /// applied in memory at the end.
        /// </summary>
        protected override SellenorDBEntityCollection LoadEntities(SellenorDBRegistration reg, SellenorRFLSchema schemaClass, bool withDerived, SellenorDBSelector selector)
        {
            long begin = Stopwatch.GetTimestamp();
            try
            {
                // This element is what row.GetSchemaName reads to find a row's concrete class when
                // several classes share the base table.
                SellenorRFLSchemaElement schemaElement = schemaClass.CreateSchemaHierarchyField().SchemaElement;
                // A filter or sort on a field kept in the row's data column cannot be written as SQL: all rows of the schema are
                // read, and the selector picks, orders and limits the entities.
                SellenorDBSelector inMemory = selector != null && selector.ContainsSqlFieldSE() ? selector : null;

                // With an in-memory selector the SQL select gets EmptyDBSelector, so no filter,
                // order or limit narrows the rows; null columns with distinct false request full
                // rows for FillEntity.
                using (DbCommand cmd = CreateSelect(schemaClass, inMemory == null ? selector : SellenorDBSelector.EmptyDBSelector, null, false))
                {
                    // Used only to report the elapsed time in the error message.
                    Stopwatch sw = Stopwatch.StartNew();

                    try
                    {
                        using DbDataAdapter adapter = CreateSelectAdapter(cmd);
                        // Use DataTable TableName instead of asterisk in adapter.Fill
                        // because of Oracle where adapter.Fill will return zero rows
                        // if asterisk is used. At the same time INSENSTIVE sets DataTables
                        // TableName to empty string which disables feature of adapter.Fill
                        // ReSharper disable once UseObjectOrCollectionInitializer
                        using DataTable dt = new DataTable(schemaClass.TableName.Value);

                        // Get all rows from database
                        int count = 0;
                        // Retries only SqlException number 1205, which SQL Server raises for a
                        // deadlock victim, sleeping 20 ms between tries; the fill runs at most 251
                        // times (about 5 s of sleep) before the 251st failure is rethrown. Any
                        // other exception goes straight to the outer catch.
                        while (true)
                        {
                            try
                            {
                                adapter.Fill(dt);
                                break;
                            }
                            catch (System.Data.SqlClient.SqlException ex) when (ex.Number == 1205)
                            {
                                count++;
                                if (count > 250) throw;
                                Log.CSB.Debug($"Deadlock #{count}. Retrying in 20ms...");
                                System.Threading.Thread.Sleep(20);
                            }
                        }

                        var entities = new SellenorDBEntityCollection();
                        SellenorDBEntity entityToAdd = null;

                        // Read all rows
                        foreach (DataRow row in dt.Rows)
                        {
                            // Create correct schema entity
                            SellenorDBEntity entity;
                            string schemaName;
                            // In a shared base table the row's stored schema name decides the
                            // class; with withDerived false, loading class key "Vehicle" keeps a
                            // row named "vehicle" (case-insensitive) but skips one named "Car".
                            if (schemaClass.UseBaseTableName)
                            {
                                // Find actual schema class from database
                                schemaName = row.GetSchemaName(schemaElement);
                                if (!withDerived && !string.Equals(
                                    schemaClass.ClassKey.Value,
                                    schemaName,
                                    StringComparison.InvariantCultureIgnoreCase))
                                {
                                    // Skip rows that belong to a not-loadable derived class
                                    continue;
                                }
                            }
                            else
                            {
                                // Load actual schema instance
                                schemaName = schemaClass.ClassKey.Value;
                            }

                            // A schema name for which no instance can be created drops the row
                            // silently.
                            entity = CreateInstanceBySchemaName(schemaName);
                            if (entity == null)
                            {
                                continue;
                            }

                            // The scope covers filling, resetting state and registration for this
                            // row only and ends with each iteration.
                            using (var dmc = new SellenorDBEntity.KeepModificationDate(entity))
                            {
                                // Fill entity attributes
                                FillEntity(entity, row, Configuration.DbTimezoneIsLocal);

                                // Set entity state to unchanged
                                if (!KeepChanges)
                                {
                                    // Unless KeepChanges is set, the freshly filled entity is
                                    // marked unchanged so that loading alone does not make it look
                                    // modified.
                                    entity.SetUnchanged();
                                }

                                // Register entity for multiple loading
                                if (!PeekEntity(reg, schemaClass, entity.ID, out entityToAdd))
                                {
                                    // A new ID is registered; if an entity with this ID is already
                                    // registered, that existing instance is returned instead and
                                    // the values just read from the row are not copied into it.
                                    RegisterEntity(reg, entity, false);
                                }
                                else
                                {
                                    // The entity already exists.
                                    // We only use this object because
                                    // we don't have an explicit locking
                                    // entity independent from the registration
                                    // and the registration service does not
                                    // allow registering already existing entities.
                                    entity = entityToAdd;
                                }

                                // The registration can decline an entity, which then stays out of
                                // the result.
                                if (!reg.UseEntity(entity))
                                {
                                    continue;
                                }

                                // Add entity to returned collection
                                entities.Add(entity);
                            }
                        }

                        // In-memory path: keep entities matching the selector, sort them, then
                        // apply offset and limit; with offset 10, limit 5 and 40 matches, items 10
                        // to 14 are returned, and without a limit Take(int.MaxValue) keeps the
                        // rest.
                        if (inMemory != null)
                        {
                            var picked = new SellenorDBEntityCollection();
                            picked.AddRange(entities.Where(inMemory.Match));
                            inMemory.Sort(picked);
                            entities = new SellenorDBEntityCollection();
                            entities.AddRange(picked.Skip((int)inMemory.Offset).Take(inMemory.HasLimit ? (int)inMemory.Limit : int.MaxValue));
                        }

                        return entities;
                    }
                    catch (Exception ex)
                    {
                        string message = $"[{DisplayName}] Could not load entities of schema '" +
                            $"{schemaClass.ClassName}' ({sw.Elapsed}). " +
                            $"SQL statement: {cmd.CommandText}";
                        Log.CSB.Error(message, ex);
                        throw new SellenorDBException($"{message}\r\n{ex.Message}", ex);
                    }
                    finally
                    {
                        CloseConnection(cmd.Connection);
                    }
                }
            }
            finally
            {
                long end = Stopwatch.GetTimestamp();
                long timestampDelta = end - begin;
                var duration = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * timestampDelta));
                MethodTimeLogger.Log(
                    typeof(SellenorDBDatabaseDB).GetMethod(
                        "LoadEntities",
                        BindingFlags.NonPublic | BindingFlags.Instance,
                        (Binder)null,
                        new System.Type[] { typeof(SellenorDBRegistration), typeof(SellenorRFLSchema), typeof(bool), typeof(SellenorDBSelector) },
                        null),
                    (long)duration.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Counts through CreateCount on one connection. The scalar result may come back as long,
        /// double (truncated) or int; any other type, including null or DBNull, makes the cast
        /// throw and ends in SellenorDBException.
        /// </summary>
        protected override long CountInternal(SellenorRFLSchema schemaClass, bool withDerived, SellenorDBSelector selector)
        {
            long begin = Stopwatch.GetTimestamp();
            try
            {
                using (DbCommand cmd = CreateCount(schemaClass, selector))
                {
                    try
                    {
                        object result = cmd.ExecuteScalar();
                        if (result is long) return (long)result;
                        if (result is double) return (long)(double)result;
                        return (int)result;
                    }
                    catch (Exception ex)
                    {
                        string message =
                            $"[{DisplayName}] Could not count on schema '{schemaClass.ClassName}'. " +
                            $"SQL statement: {cmd.CommandText}";
                        Log.CSB.Error(message, ex);
                        throw new SellenorDBException($"{message}\r\n{ex.Message}", ex);
                    }
                    finally
                    {
                        CloseConnection(cmd.Connection);
                    }
                }
            }
            finally
            {
                long end = Stopwatch.GetTimestamp();
                long timestampDelta = end - begin;
                var duration = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * timestampDelta));
                MethodTimeLogger.Log(
                    typeof(SellenorDBDatabaseDB).GetMethod(
                        "CountInternal",
                        BindingFlags.NonPublic | BindingFlags.Instance,
                        (Binder)null,
                        new System.Type[] { typeof(SellenorRFLSchema), typeof(bool), typeof(SellenorDBSelector) },
                        null),
                    (long)duration.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Returns the affected row count from ExecuteNonQuery of the command CreateDelete builds
        /// for the selector.
        /// </summary>
        protected override long DeleteInternal(SellenorRFLSchema schemaClass, bool withDerived, SellenorDBSelector selector)
        {
            long begin = Stopwatch.GetTimestamp();
            try
            {
                using (DbCommand cmd = CreateDelete(schemaClass, selector))
                {
                    try
                    {
                        return cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        string message =
                            $"[{DisplayName}] Could not delete from schema '{schemaClass.ClassName}'. " +
                            $"SQL statement: {cmd.CommandText}";
                        Log.CSB.Error(message, ex);
                        throw new SellenorDBException($"{message}\r\n{ex.Message}", ex);
                    }
                    finally
                    {
                        CloseConnection(cmd.Connection);
                    }
                }
            }
            finally
            {
                long end = Stopwatch.GetTimestamp();
                long timestampDelta = end - begin;
                var duration = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * timestampDelta));
                MethodTimeLogger.Log(
                    typeof(SellenorDBDatabaseDB).GetMethod(
                        "DeleteInternal",
                        BindingFlags.NonPublic | BindingFlags.Instance,
                        (Binder)null,
                        new System.Type[] { typeof(SellenorRFLSchema), typeof(bool), typeof(SellenorDBSelector) },
                        null),
                    (long)duration.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Selects only the given columns with distinct true, gives the iterator the column names
        /// before any row, then feeds each row's values in order. The returned count is whatever
        /// the iterator reports in RowCount; unlike LoadEntities there is no deadlock retry.
        /// </summary>
        public override long IterateDistinct(SellenorDBIteratorSimple it, SellenorRFLSchema schema, List<SellenorRFLSchemaElement> columns, SellenorDBSelector selector)
        {
            long begin = Stopwatch.GetTimestamp();
            try
            {
                using (DbCommand cmd = CreateSelect(schema, selector, columns, true))
                {
                    try
                    {
                        using DbDataAdapter adapter = CreateSelectAdapter(cmd);
                        // Use DataTable TableName instead of asterisk in adapter.Fill
                        // because of Oracle where adapter.Fill will return zero rows
                        // if asterisk is used. At the same time INSENSTIVE sets DataTables
                        // TableName to empty string which disables feature of adapter.Fill
                        // ReSharper disable once UseObjectOrCollectionInitializer
                        using DataTable dt = new DataTable(schema.TableName.Value);

                        // Get all rows from database
                        adapter.Fill(dt);

                        it.SetColumnNames(dt.Columns.Cast<DataColumn>().Select(dc => dc.ColumnName));
                        foreach (DataRow row in dt.Rows)
                        {
                            it.ProcessRow(row.ItemArray);
                        }

                        return it.RowCount;
                    }
                    catch (Exception ex)
                    {
                        string message =
                            $"[{DisplayName}] Could not iterate on schema '{schema.ClassName}'. " +
                            $"SQL statement: {cmd.CommandText}";
                        Log.CSB.Error(message, ex);
                        throw new SellenorDBException($"{message}\r\n{ex.Message}", ex);
                    }
                    finally
                    {
                        CloseConnection(cmd.Connection);
                    }
                }
            }
            finally
            {
                long end = Stopwatch.GetTimestamp();
                long timestampDelta = end - begin;
                var duration = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * timestampDelta));
                MethodTimeLogger.Log(
                    typeof(SellenorDBDatabaseDB).GetMethod(
                        "IterateDistinct",
                        new System.Type[] { typeof(SellenorDBIteratorSimple), typeof(SellenorRFLSchema), typeof(List<SellenorRFLSchemaElement>), typeof(SellenorDBSelector) }),
                    (long)duration.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Runs a stored procedure and streams its result table to the iterator, as IterateDistinct
        /// does.
        /// </summary>
        public override long IterateProcedure(SellenorDBIteratorSimple it, string name, IEnumerable<SellenorDBDatabaseProcedureParameter> parameters, SellenorDBSelector selector)
        {
            long begin = Stopwatch.GetTimestamp();
            try
            {
                // Accepts only printable ASCII from space to tilde; a tab or an accented letter
                // throws GeminiException before any command is built, so it is not wrapped in
                // SellenorDBException.
                if (name.Any(c => c < ' ' || c > '~'))
                {
                    throw new GeminiException($"Stored procedure name '{name}' is invalid (contains non-ASCII characters)");
                }

                using (DbCommand cmd = CreateProcedureCall(name, parameters, selector))
                {
                    try
                    {
                        using DbDataAdapter adapter = CreateSelectAdapter(cmd);
                        // No table name is given because the result comes from a procedure, not
                        // from a schema table.
                        using (DataTable dt = new DataTable())
                        {
                            // Get all rows from database
                            adapter.Fill(dt);

                            it.SetColumnNames(dt.Columns.Cast<DataColumn>().Select(dc => dc.ColumnName));
                            foreach (DataRow row in dt.Rows)
                            {
                                it.ProcessRow(row.ItemArray);
                            }

                            return it.RowCount;
                        }
                    }
                    catch (Exception ex)
                    {
                        string message =
                            $"[{DisplayName}] Could not iterate procedure '{name}'. SQL statement: {cmd.CommandText}";
                        Log.CSB.Error(message, ex);
                        throw new SellenorDBException($"{message}\r\n{ex.Message}", ex);
                    }
                    finally
                    {
                        CloseConnection(cmd.Connection);
                    }
                }
            }

            finally
            {
                long end = Stopwatch.GetTimestamp();
                long timestampDelta = end - begin;
                var duration = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * timestampDelta));
                MethodTimeLogger.Log(
                    typeof(SellenorDBDatabaseDB).GetMethod(
                        "IterateProcedure",
                        new System.Type[] { typeof(SellenorDBIteratorSimple), typeof(string), typeof(IEnumerable<SellenorDBDatabaseProcedureParameter>), typeof(SellenorDBSelector) }),
                    (long)duration.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Takes the insert's own connection so GetLastIdentity queries where the insert ran; it
        /// must be called before that connection is closed.
        /// </summary>
        private void UpdateEntityId(SellenorDBEntity entity, DbConnection connection)
        {
            // Get last generated ID
            long newId = GetLastIdentity(connection);

            // Set entity ID
            SellenorDBEntity.MemberSchema.ID.SetData(entity, newId);
        }

        /// <summary>
        /// Fills the entity in two passes. Ordinary persistent columns are converted by
        /// DBServices.SetData with the crypt engine and timezone flag. Columns that hold serialized
        /// sql fields are collected first and then deserialized once each by the configured
        /// serializer. Returns the last hierarchy-flagged element, or null.
        /// </summary>
        private SellenorRFLSchemaElement FillEntity(SellenorDBEntity entity, DataRow row, bool dateAsLocal)
        {
            long begin = Stopwatch.GetTimestamp();
            try
            {
                // Process columns of regular schema elements in entity
                var sqlFieldColumns = new HashSet<string>();
                SellenorRFLSchemaElement hierarchyField = null;
                foreach (SellenorRFLSchemaElement se in entity.Schema.SchemaElements)
                {
                    // Non-persistent elements have no column and are not read.
                    if (!se.IsPersistantProp())
                    {
                        continue;
                    }

                    if (se.Is(HierarchyFlag))
                    {
                        hierarchyField = se;
                    }

                    // The hierarchy check runs before this skip, so a master-id element can still
                    // be returned as hierarchy field.
                    if (Configuration.IgnoreMasterId &&
                        (se.Flags & MasterIdFlag) != 0L)
                    {
                        continue;
                    }

                    // Process sql fields
                    if (se.IsSqlField())
                    {
                        // The set makes two elements stored in the same data column cause a single
                        // Deserialize call for that column.
                        sqlFieldColumns.Add(se.GetSqlFieldValue());
                        continue;
                    }

                    string columnName = se.ColumnName;
                    // A column missing from the result table makes the indexer throw; a database
                    // null arrives as DBNull and is passed to SetData unchanged.
                    var data = row[columnName];
                    DBServices.SetData(se, entity, CryptEngine, data, dateAsLocal);
                }

                // Process columns of serialized schema elements in entity
                foreach (string columnName in sqlFieldColumns)
                {
                    // The column must hold a string; a DBNull value fails the cast and the load
                    // ends in SellenorDBException.
                    string data = (string)row[columnName];
                    Configuration.SqlFieldSerializer.Deserialize(entity, columnName, data);
                }

                return hierarchyField;
            }
            finally
            {
                long end = Stopwatch.GetTimestamp();
                long timestampDelta = end - begin;
                var duration = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * timestampDelta));
                MethodTimeLogger.Log(
                    typeof(SellenorDBDatabaseDB).GetMethod(
                        "FillEntity",
                        BindingFlags.NonPublic | BindingFlags.Instance,
                        (Binder)null,
                        new System.Type[] { typeof(SellenorDBEntity), typeof(DataRow), typeof(bool) },
                        null),
                    (long)duration.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Decides by transaction state, not by which connection is passed: with a transaction open
        /// every command connection stays open, and otherwise it is closed (not disposed) after its
        /// statement.
        /// </summary>
        private void CloseConnection(DbConnection conn)
        {
            //
            // Check if this connection was created via OpenConnection()
            //
            // If so don't close it cause its closed with end of transaction.
            //
            if (_transactionConnection == null)
            {
                //
                // Close explicit connection opened for statement with
                // lifetime of statement.
                //
                conn.Close();
            }
        }

        /// <summary>
        /// Returns a command, with its connection set, whose successful ExecuteNonQuery proves
        /// connection and configuration; every Create* command must carry a connection because
        /// CloseConnection uses cmd.Connection.
        /// </summary>
        protected abstract DbCommand CreateCheck();

        /// <summary>
        /// LoadEntities calls this with null columns and distinct false for whole rows;
        /// IterateDistinct passes explicit columns with distinct true.
        /// </summary>
        protected abstract DbCommand CreateSelect(SellenorRFLSchema schema, SellenorDBSelector selector, List<SellenorRFLSchemaElement> columns, bool distinct);

        /// <summary>
        /// GetLastIdentity runs right after this command on the same connection to fetch the new
        /// ID.
        /// </summary>
        protected abstract DbCommand CreateInsert(SellenorDBEntity entity);

        protected abstract DbCommand CreateUpdate(SellenorDBEntity entity);

        protected abstract DbCommand CreateCount(SellenorRFLSchema schema, SellenorDBSelector selector);

        protected abstract DbCommand CreateDelete(SellenorRFLSchema schema, SellenorDBSelector selector);

        protected abstract DbCommand CreateProcedureCall(string name, IEnumerable<SellenorDBDatabaseProcedureParameter> parameters, SellenorDBSelector sel);

        /// <summary>
        /// Called after an insert on the insert's connection; the returned value becomes the
        /// entity's ID.
        /// </summary>
        protected abstract long GetLastIdentity(DbConnection connection);

        /// <summary>
        /// Must return an unopened connection; OpenConnection opens it and turns failures into
        /// SellenorDBException.
        /// </summary>
        protected abstract DbConnection CreateConnection();

        /// <summary>
        /// The adapter fills a DataTable from the given command in LoadEntities, IterateDistinct
        /// and IterateProcedure.
        /// </summary>
        protected abstract DbDataAdapter CreateSelectAdapter(DbCommand cmd);

        /// <summary>
        /// Executes any SQL command; the ODBC and OLE DB paths implement it.
        /// </summary>
        public virtual long Execute(string commandText) => throw new NotSupportedException(GetType().Name + " does not support Execute.");

        /// <summary>
        /// Overload that also collects results into the list; by default it throws
        /// NotSupportedException like the single-argument form.
        /// </summary>
        public virtual long Execute(string commandText, List<object> result) => throw new NotSupportedException(GetType().Name + " does not support Execute.");

        /// <summary>
        /// Handle for the shared transaction: Commit commits it, and Dispose always rolls back, so
        /// a using block left without Commit undoes the work while a disposal after Commit finds
        /// nothing to roll back.
        /// </summary>
        private class TransactionImpl : ITransaction
        {
            internal SellenorDBDatabaseDB Database { get; set; }

            public void Commit()
            {
                Database.Commit();
            }

            public void Dispose()
            {
                Database.Rollback();
            }
        }

        // ReSharper disable once InconsistentNaming
        public interface ITransaction : IDisposable
        {
            /// <summary>
            /// Commits the database's current transaction; the handle's Dispose afterwards becomes
            /// a no-op.
            /// </summary>
            void Commit();
        }
    }
}
