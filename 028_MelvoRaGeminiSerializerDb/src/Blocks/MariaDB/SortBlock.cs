/*
 * Builds an ORDER BY clause, its reversed form and the list of sort columns from a sort
 * specification. When an autoincrement element is known and not already sorted on, it is appended
 * ascending as a final tiebreaker. All three lists grow in step, so their entries line up by
 * position. Master-id columns can be skipped by configuration, and SQL fields are rejected with an
 * exception.
 */
#region using directives

using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using MelvoRa.Gemini.Serializer.Db.Extensions;

#endregion

namespace MelvoRa.Gemini.Serializer.Db.Blocks.MariaDB;

class SortBlock
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly List<string> _invertSort = [];
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly List<string> _sort = [];
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly List<string> _sortFields = [];

    public string Sort => _sort.Count == 0 ? string.Empty : "ORDER BY " + string.Join(",", _sort);
    /// <summary>
    /// Unlike Sort, this always starts with ORDER BY, so it yields a bare "ORDER BY " when both
    /// lists are empty.
    /// </summary>
    public string InvertSort => "ORDER BY " + string.Join(",", _invertSort);
    public string SortFields => string.Join(",", _sortFields);

    public SortBlock(SellenorDBSort sort, SellenorRFLSchemaElement autoIncrement, SellenorDBDatabaseDBConfig config)
    {
        bool useAutoincrement = autoIncrement != null;
        if (!sort.Empty)
        {
            foreach (var node in sort.SortNodes)
            {
                // With IgnoreMasterId set, master-id columns are dropped from sorting, just as
                // they are from the column list.
                if (config.IgnoreMasterId && (node.SchemaElement.Flags & NUM.PRP_MASTER) != 0) continue;

                if (node.SchemaElement.IsSqlField())
                {
                    throw new SellenorDBException(
                        $"[{node.SchemaElement.OwningSchema.TableName}.{node.SchemaElement.ColumnName}] Cannot use an SQL field column to filter");
                }

                var name = Services.QuoteString(node.SchemaElement.ColumnName);
                // Sorting explicitly by the autoincrement column cancels the tiebreaker, so that
                // column is never listed twice.
                if (autoIncrement != null && node.SchemaElement == autoIncrement)
                    useAutoincrement = false;
                _sortFields.Add(name);
                if (node.Upwards)
                {
                    _sort.Add(name + " ASC");
                    _invertSort.Add(name + " DESC");
                }
                else
                {
                    _sort.Add(name + " DESC");
                    _invertSort.Add(name + " ASC");
                }
            }
        }
        // Example: sorting `name` upward with autoincrement `id` gives ORDER BY `name` ASC,`id`
        // ASC, with the inverse `name` DESC,`id` DESC.
        if (useAutoincrement && null != autoIncrement)
        {
            _sort.Add(Services.QuoteString(autoIncrement.ColumnName) + " ASC");
            _invertSort.Add(Services.QuoteString(autoIncrement.ColumnName) + " DESC");
            _sortFields.Add(Services.QuoteString(autoIncrement.ColumnName));
        }
    }
}
