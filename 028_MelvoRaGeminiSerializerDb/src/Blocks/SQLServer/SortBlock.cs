/*
 * Builds SQL Server ORDER BY clauses with bracket-quoted column names from a sort definition, both
 * in the requested direction and in its exact reverse. Master-id columns can be skipped, and
 * SQL-field columns are rejected. When an auto-increment element is given and the sort does not
 * already use it, that element is appended ascending as a final tie-breaker.
 */
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Gemini.Serializer.Db.Extensions;
using System.Collections.Generic;
using System.Diagnostics;

namespace MelvoRa.Gemini.Serializer.Db.Blocks.SQLServer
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
         // Starts true only when an auto-increment element exists. Finding that element among the
         // sort nodes turns it false, so it is not added twice.
         var foundAutoIncrementProp = null != autoIncrement;
         if (!sort.Empty)
         {
            foreach (SellenorDBSort.SellenorDBSortNode n in sort.SortNodes)
            {
               if (config.IgnoreMasterId && (n.SchemaElement.Flags & NUM.PRP_MASTER) != 0)
                  continue;

               if (n.SchemaElement.IsSqlField())
                  throw new SellenorDBException($"[{n.SchemaElement.OwningSchema.TableName}.{n.SchemaElement.ColumnName}] Cannot use an SQL field column to sort");

               string priCol = $"[{n.SchemaElement.ColumnName}]";
               if (autoIncrement is not null && n.SchemaElement == autoIncrement)
                  foundAutoIncrementProp = false;
               _sortFields.Add(priCol);
               if (n.Upwards)
               {
                  _sort.Add($"{priCol} ASC");
                  _invertSort.Add($"{priCol} DESC");
               }
               else
               {
                  _sort.Add($"{priCol} DESC");
                  _invertSort.Add($"{priCol} ASC");
               }
            }
         }

         // Example: sorting by Name descending with auto-increment Id gives ORDER BY [Name]
         // DESC,[Id] ASC, and the inverse gives [Name] ASC,[Id] DESC.
         if (foundAutoIncrementProp && autoIncrement is not null)
         {
            _sort.Add($"[{autoIncrement.ColumnName}] ASC");
            _invertSort.Add($"[{autoIncrement.ColumnName}] DESC");
            _sortFields.Add($"[{autoIncrement.ColumnName}]");
         }
      }

      public string Sort => _sort.Count == 0
         ? string.Empty
         : "ORDER BY " + string.Join(",", _sort);
      public string InvertSort => _invertSort.Count == 0
         ? string.Empty
         : "ORDER BY " + string.Join(",", _invertSort);
      public string SortFields => string.Join(",", _sortFields);
   }
}
