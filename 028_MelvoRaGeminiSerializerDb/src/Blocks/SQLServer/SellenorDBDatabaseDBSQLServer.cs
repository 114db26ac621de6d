/*
 * Builds SqlClient commands for SQL Server tables and table-valued functions, along with the
 * connection and data adapter they run on. Instances come only from the static Create, and the
 * connection string is stripped of the IgnoredKeyWords entries before use. Each Create method
 * composes SQL from the block objects, passing a counter n through the numbered SQL builders.
 * AddParameters then binds the values, naming each one @column plus its 1-based position in the
 * collection and mapping its CLR type to an SqlDbType via MapSEToSqlDb.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Gemini.Serializer.Db.Extensions;

namespace MelvoRa.Gemini.Serializer.Db.Blocks.SQLServer
{
    /// <remarks>
    ///     All SQL parameter names MUST BE unique and CAN have the form @NAME, @NAME1, @NAME2...
    /// </remarks>
    internal class SellenorDBDatabaseDBSQLServer : SellenorDBDatabaseDB
    {
        private SellenorDBDatabaseDBSQLServer(SellenorDBDatabaseDBConfigSQLServer cfg)
            : base(cfg)
        {
        }

        private SellenorDBDatabaseDBConfigSQLServer Configuration => (SellenorDBDatabaseDBConfigSQLServer)base.Configuration;

        /// <summary>
        /// These keywords are removed before the string reaches SqlConnection, which throws on
        /// keywords it does not support.
        /// </summary>
        private static readonly string[] IgnoredKeyWords = new string[]
        {
            "datatypecompatibility",
            "use encryption for data"
        };

        public static SellenorDBDatabaseDBSQLServer Create(SellenorDBDatabaseDBConfigSQLServer cfg)
        {
            return new SellenorDBDatabaseDBSQLServer(cfg);
        }

        protected override DbCommand CreateCheck()
        {
            var cmd = new SqlCommand
            {
                Connection = (SqlConnection)OpenConnection,
                CommandType = CommandType.Text,
                CommandText = "SELECT TOP 1 table_schema FROM information_schema.tables;"
            };
            cmd.SetCommandTimeoutFromGlobalConfig();
            return cmd;
        }

        /// <summary>
        /// Only the connection sees the stripped string; Configuration.ConnectionString itself is
        /// left unchanged.
        /// </summary>
        protected override DbConnection CreateConnection()
        {
            return new SqlConnection(RemoveParameterFromConnectionString(Configuration.ConnectionString));
        }

        protected override DbDataAdapter CreateSelectAdapter(DbCommand cmd)
        {
            return new SqlDataAdapter
                       {
                           SelectCommand = (SqlCommand)cmd
                       };
        }

        protected override DbCommand CreateCount(SellenorRFLSchema schema, SellenorDBSelector selector)
        {
            var schemaBlock = new SchemaBlock(schema, null, Configuration);
            var whereBlock = new ConditionBlock(schema, selector.Filter, schemaBlock.AutoIncrement, CryptEngine, Configuration);
            var pagingBlock = new PagingConditionBlock(selector);

            // n starts at 0 and is passed by reference, so the condition builder can advance it as
            // it numbers placeholders.
            long n = 0;
            // No paging text is appended, so the count covers every matching row regardless of
            // offset or limit.
            var sql = "SELECT COUNT(*) FROM " + schemaBlock.TableName + " " + whereBlock.GetConditionNumbered(ref n);
            var cmd = new SqlCommand
                          {
                              Connection = (SqlConnection)OpenConnection,
                              Transaction = (SqlTransaction)Transaction,
                              CommandType = CommandType.Text,
                              CommandText = sql
                          };
            cmd.SetCommandTimeoutFromGlobalConfig();
        
            var parameterValues = whereBlock.ParameterValues + pagingBlock.ParameterValues;
            AddParameters(cmd, parameterValues);

            return cmd;
        }

        protected override DbCommand CreateDelete(SellenorRFLSchema schema, SellenorDBSelector selector)
        {
            var schemaBlock = new SchemaBlock(schema, null, Configuration);
            var whereBlock = new ConditionBlock(schema, selector.Filter, schemaBlock.AutoIncrement, CryptEngine, Configuration);

            long n = 0;
            var cmd = new SqlCommand
                          {
                              Connection = (SqlConnection)OpenConnection,
                              Transaction = (SqlTransaction)Transaction,
                              CommandType = CommandType.Text,
                              CommandText = "DELETE FROM " + schemaBlock.TableName + " " + whereBlock.GetConditionNumbered(ref n)
                          };
            cmd.SetCommandTimeoutFromGlobalConfig();
        
            AddParameters(cmd, whereBlock.ParameterValues);

            return cmd;
        }

        protected override DbCommand CreateInsert(SellenorDBEntity entity)
        {
            var entityBlock = new EntityBlock(entity, CryptEngine, Configuration);

            // AddParameters names values by their position in entityBlock.ParameterValues, so that
            // collection must list them in the order GetValuesNumbered numbers them, starting from
            // n = 0.
            long n = 0;
            var cmd = new SqlCommand
                          {
                              Connection = (SqlConnection)OpenConnection,
                              Transaction = (SqlTransaction)Transaction,
                              CommandType = CommandType.Text,
                              CommandText = "INSERT INTO " + entityBlock.TableName + " (" + entityBlock.Fields + ") VALUES (" + entityBlock.GetValuesNumbered(ref n) + ")"
                          };
            cmd.SetCommandTimeoutFromGlobalConfig();
        
            AddParameters(cmd, entityBlock.ParameterValues);

            return cmd;
        }

        protected override DbCommand CreateProcedureCall(string name, IEnumerable<SellenorDBDatabaseProcedureParameter> parameters, SellenorDBSelector sel)
        {
            var whereBlock = new ConditionBlock(null, sel.Filter, null, CryptEngine, Configuration);
            // Placeholders are "@" plus the escaped argument name, with no number. The first
            // AddParameters overload names parameters the same way, so for arguments a and b
            // (escaping unchanged) the text holds "@a, @b".
            string sPlaceholders = string.Join(", ", parameters.Select(p => "@" + Configuration.EscapeSqlParameter(p.Name)));

            long n = 0;
            var cmd = new SqlCommand
                          {
                              Connection = (SqlConnection)OpenConnection,
                              Transaction = (SqlTransaction)Transaction,
                              CommandType = CommandType.Text,
                              CommandText = "SELECT * FROM [" + Configuration.EscapeSqlParameter(name) + "](" + sPlaceholders + ") " + whereBlock.GetConditionNumbered(ref n)
                          };
            cmd.SetCommandTimeoutFromGlobalConfig();
        
            // Both sets go into one parameter collection, so an argument name must not equal any
            // numbered where-clause name.
            AddParameters(cmd, parameters);
            AddParameters(cmd, whereBlock.ParameterValues);

            return cmd;
        }

        protected override DbCommand CreateSelect(SellenorRFLSchema schema, SellenorDBSelector selector, List<SellenorRFLSchemaElement> columns, bool distinct)
        {
            var schemaBlock = new SchemaBlock(schema, columns, Configuration);
            var whereBlock = new ConditionBlock(schema, selector.Filter, schemaBlock.AutoIncrement, CryptEngine, Configuration);
            var sortBlock = new SortBlock(selector.Sorter, schemaBlock.AutoIncrement, Configuration);
            var pagingBlock = new PagingConditionBlock(selector);

            // The clauses are assembled as SELECT [DISTINCT] fields FROM table [WITH (XLOCK)]
            // condition [GROUP BY fields] sort paging, and each later piece relies on the space
            // placed before it.
            var sql = "SELECT ";
            if (distinct)
                sql += "DISTINCT ";

            sql += schemaBlock.Fields + " FROM " + schemaBlock.TableName;

            // Exclusive locks held to the end of the transaction are requested only when a
            // transaction is open and LockOnLoad is set.
            if (IsTransaction && LockOnLoad)
                sql += " WITH (XLOCK)";

            // The condition is numbered from 0; paging writes literals, not placeholders, so
            // nothing else uses n here.
            long n = 0;
            sql += " " + whereBlock.GetConditionNumbered(ref n);

            if (distinct)
                sql += " GROUP BY " + schemaBlock.GroupByFields;

            sql += " " + sortBlock.Sort;
            // SQL Server accepts OFFSET/FETCH only after an ORDER BY, so paged selects depend on
            // sortBlock.Sort producing one.
            sql += pagingBlock.Generate();

            var cmd = new SqlCommand
                          {
                              Connection = (SqlConnection)OpenConnection,
                              Transaction = (SqlTransaction) Transaction,
                              CommandType = CommandType.Text,
                              CommandText = sql
                          };
            cmd.SetCommandTimeoutFromGlobalConfig();
        
            // Paging values are appended only when an offset is set, and always after the where
            // values.
            var parameterValues = whereBlock.ParameterValues;
            if (selector.HasOffset)
                parameterValues += pagingBlock.ParameterValues;

            AddParameters(cmd, parameterValues);

            return cmd;
        }

        protected override DbCommand CreateUpdate(SellenorDBEntity entity)
        {
            var entityBlock = new EntityBlockWithAutoIncrementValue(entity, CryptEngine, Configuration);

            var selector = new SellenorDBFilter(SellenorDBFilter.Binding.None);
            selector.AddFilterNode(SellenorDBFilter.F(entityBlock.AutoIncrement, entityBlock.AutoIncrementValue));
            var whereBlock = new ConditionBlock(entity.Schema, selector, entityBlock.AutoIncrement, CryptEngine, Configuration);

            // One n runs through the SET list and then the where clause, so the where placeholders
            // continue numbering after the SET ones. The values are joined below in the same
            // order, and AddParameters turns that order into matching position suffixes.
            long n = 0;
            var cmd = new SqlCommand
                          {
                              Connection = (SqlConnection)OpenConnection,
                              Transaction = (SqlTransaction)Transaction,
                              CommandType = CommandType.Text,
                              CommandText = "UPDATE " + entityBlock.TableName + " SET " + entityBlock.GetFieldsAndValuesNumbered(ref n) + " " + whereBlock.GetConditionNumbered(ref n)
                          };
            cmd.SetCommandTimeoutFromGlobalConfig();
        
            var parameterValues = entityBlock.ParameterValues + whereBlock.ParameterValues;

            AddParameters(cmd, parameterValues);

            return cmd;
        }

        protected override long GetLastIdentity(DbConnection connection)
        {
            using (var cmd = new SqlCommand())
            {
                cmd.Connection = (SqlConnection)connection;
                cmd.Transaction = (SqlTransaction)Transaction;
                cmd.CommandText = "SELECT @@IDENTITY";
                cmd.SetCommandTimeoutFromGlobalConfig();
                
                // If the session has produced no identity, @@IDENTITY is NULL and Convert.ToInt64
                // throws on the DBNull.
                return Convert.ToInt64(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Binds function arguments by escaped name. The parameters are collected first and added
        /// in one AddRange, so an exception part-way leaves the command's parameters untouched.
        /// </summary>
        private void AddParameters(SqlCommand cmd, IEnumerable<SellenorDBDatabaseProcedureParameter> parameters)
        {
            var addedParams = new List<SqlParameter>();
            int n = 1;
            foreach (var p in parameters)
            {
                // n is the 1-based position reported in the error, and one null entry aborts the
                // whole call.
                if (p == null)
                {
                    throw new GeminiException($"Value of parameter #{n} MUST NOT be NULL, when adding parameters explicitly");
                }

                object value = p.Value;
                // SellenorDateTime values are sent as UTC DateTime.
                if (value is SellenorDateTime dtValue)
                    value = dtValue.AsUTC().DateTime;

                // Map SE to DB type
                MapSEToSqlDb(value, value.GetType(), out object sqlValue, out SqlDbType sqlType);

                // Unlike the field overload, the name carries no position suffix, matching the
                // placeholders written in CreateProcedureCall.
                var par = new SqlParameter("@" + Configuration.EscapeSqlParameter(p.Name), sqlValue)
                              {
                                  SqlDbType = sqlType
                              };

                addedParams.Add(par);
                n += 1;
            }
            cmd.Parameters.AddRange(addedParams.ToArray());
        }

        private void AddParameters(SqlCommand cmd, SellenorDBFieldCollection fields)
        {
            var addedParams = new List<SqlParameter>();
            long maxParamNum = 0L;
            foreach (var f in fields)
            {
                // The position advances for every field, including those skipped below, so each
                // suffix stays tied to collection order.
                maxParamNum += 1L;
                //data type mapping
                MapSEToSqlDb(f, out object sqlValue, out SqlDbType sqlType);

                // A null mapped value adds no parameter at all, and every MapSEToSqlDb branch
                // returns null for null data.
                if (sqlValue != null)
                {
                    var par = new SqlParameter(string.Format("@{0}{1}", Configuration.EscapeSqlParameter(f.SchemaElement.ColumnName), maxParamNum), sqlValue)
                    {
                        SqlDbType = sqlType,
                    };

                    addedParams.Add(par);
                }
            }
            cmd.Parameters.AddRange(addedParams.ToArray());
        }
        /// <summary>
        /// When the field holds null, its type comes from the schema element instead, so a column
        /// of an unsupported type throws even for a null value.
        /// </summary>
        private void MapSEToSqlDb(SellenorDBField @field, out object value, out SqlDbType sqlType)
        {
            object data = @field.Data;
            Type valueType = data == null ? @field.SchemaElement.Type : data.GetType();
            MapSEToSqlDb(data, valueType, out value, out sqlType);
        }

        /// <summary>
        /// Maps DateTime to DateTime, string to NVarChar, long to BigInt, int to Int, bool to Bit
        /// and byte[] to VarBinary, and throws GeminiException for any other type. Values pass
        /// through unchanged, except non-null int and long, which go through Convert.
        /// </summary>
        private void MapSEToSqlDb(object data, Type valueType, out object value, out SqlDbType sqlType)
        {
            if (typeof(DateTime) == valueType)
            {
                value = data;
                sqlType = SqlDbType.DateTime;
            }
            else if (typeof(string) == valueType)
            {
                string str = (string)data;
                value = str;
                sqlType = SqlDbType.NVarChar;
            }
            else if (typeof(long) == valueType || typeof(int) == valueType)
            {
                // long values are sent as Int64 and int values as Int32; null stays null.
                value = data == null ? null : typeof(long) == valueType ? (object)Convert.ToInt64(data) : Convert.ToInt32(data);
                sqlType = typeof(long) == valueType ? SqlDbType.BigInt : SqlDbType.Int;
            }
            else if (typeof(bool) == valueType)
            {
                value = data;
                sqlType = SqlDbType.Bit;
            }
            else if (typeof(byte[]) == valueType)
            {
                value = data;
                sqlType = SqlDbType.VarBinary;
            }
            else
            {
                throw new GeminiException($"Data type '{valueType.Name}' cannot be converted for SQL Server");
            }
        }

        /// <summary>
        /// Parses the string with ODBC rules and removes each IgnoredKeyWords entry, matching keys
        /// without regard to case and passing over any that are absent. It then rebuilds the
        /// string, so "Server=s;DataTypeCompatibility=80" comes back without its second pair.
        /// </summary>
        private static string RemoveParameterFromConnectionString(string connectionString)
        {
            var builder = new DbConnectionStringBuilder(useOdbcRules: true)
            {
                ConnectionString = connectionString
            };
            foreach (string keyWord in IgnoredKeyWords)
            {
                builder.Remove(keyWord);
            }
            return builder.ConnectionString;
        }
    }
}
