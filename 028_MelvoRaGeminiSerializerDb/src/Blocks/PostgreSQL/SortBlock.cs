/*
 * Builds an ORDER BY clause, its reversed counterpart and a list of sorted columns from the sort
 * nodes, keeping all three in step. The auto-increment column is added last, ascending, unless a
 * node already sorts on it.
 */
using MelvoRa.Gemini.Serializer.Db.Extensions;

using System.Collections.Generic;
using System.Diagnostics;


namespace MelvoRa.Gemini.Serializer.Db.Blocks.PostgreSQL
{
    internal class SortBlock
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<string> _invertSort = new List<string>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<string> _sort = new List<string>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<string> _sortFields = new List<string>();

        public SortBlock(SellenorDBSort sort, SellenorRFLSchemaElement autoIncrement, SellenorDBDatabaseDBConfig config)
        {
            // Starts true only when an auto-increment element exists, and is cleared when a node
            // sorts on it, so that column is not listed twice.
            bool addAutoIncrementSort = autoIncrement != null;
            if (!sort.Empty)
            {
                foreach (SellenorDBSort.SellenorDBSortNode node in sort.SortNodes)
                {
                    // A skipped master node never clears the flag. A master-flagged auto-increment
                    // column is therefore still appended ascending at the end.
                    if (config.IgnoreMasterId && (node.SchemaElement.Flags & NUM.PRP_MASTER) != 0)
                    {
                        continue;
                    }

                    if (node.SchemaElement.IsSqlField())
                    {
                        throw new SellenorDBException($"[{node.SchemaElement.OwningSchema.TableName}.{node.SchemaElement.ColumnName}] Cannot use an SQL field column to sort");
                    }

                    string field = Services.QuoteString(node.SchemaElement.ColumnName);

                    if (autoIncrement != null && node.SchemaElement == autoIncrement)
                    {
                        addAutoIncrementSort = false;
                    }
                    _sortFields.Add(field);
                    // For example, nodes a up and b down give "ORDER BY a ASC,b DESC" and the
                    // inverse "ORDER BY a DESC,b ASC".
                    if (node.Upwards)
                    {
                        _sort.Add(field + " ASC");
                        _invertSort.Add(field + " DESC");
                    }
                    else
                    {
                        _sort.Add(field + " DESC");
                        _invertSort.Add(field + " ASC");
                    }
                }
            }

            if (addAutoIncrementSort && autoIncrement != null)
            {
                _sort.Add(Services.QuoteString(autoIncrement.ColumnName) + " ASC");
                _invertSort.Add(Services.QuoteString(autoIncrement.ColumnName) + " DESC");
                _sortFields.Add(Services.QuoteString(autoIncrement.ColumnName));
            }
        }

        /// <summary>
        /// Gives an empty string when there are no sort entries and no auto-increment column.
        /// </summary>
        public string Sort => _sort.Count == 0 ? string.Empty : "ORDER BY " + string.Join(",", _sort);

        public string InvertSort => "ORDER BY " + string.Join(",", _invertSort);

        /// <summary>
        /// Lists the quoted columns in the same order as Sort.
        /// </summary>
        public string SortFields => string.Join(",", _sortFields);
    }
}
