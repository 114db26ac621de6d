/*
 * Turns a tree of filter brackets into a PostgreSQL WHERE clause with positional ? placeholders.
 * It adds the bound values to the inherited parameter list in placeholder order. The constructor
 * may first wrap the caller's filter together with a class-key filter. CreateCondition then walks
 * the tree recursively, and Combine puts each bracket's parts in parentheses joined with AND or
 * OR. Besides the text, it records each filtered column and whether the auto-increment element was
 * filtered on.
 */
using System.Collections.Generic;
using System.Diagnostics;
using MelvoRa.Gemini.Serializer.Db.Extensions;
using GeminiException = MelvoRa.Gemini.GeminiException;

namespace MelvoRa.Gemini.Serializer.Db.Blocks.PostgreSQL
{
   internal class ConditionBlock : ParameteredBlock
   {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private readonly string _condition;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private readonly List<string> _conditionFields = new List<string>();

      public ConditionBlock(SellenorRFLSchema schema, SellenorDBFilter filter, SellenorRFLSchemaElement autoIncrement, SellenorDBICrypt crypt, SellenorDBDatabaseDBConfig config)
      {
         HasAutoIncrement = false;
         SellenorDBFilter.Bracket filterNode;

         //When the schema contains UseTableInReader fields we need to filter out the entities that have a matching table name
         if (schema is not null && schema.UseBaseTableName)
         {
            var classKeyField = schema.CreateSchemaHierarchyField();
            var schemaFilterField = classKeyField.SchemaElement;

            // The caller's whole filter becomes one child of a new AND bracket, so an OR at its
            // top level stays grouped when the class-key test is added next to it.
            filterNode = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.AND);
            filterNode.AddNode(filter.Filter);
            
            var schemaFilter = SellenorDBFilter.FindStringInArrayField(schemaFilterField, schema.ClassKey.Value, schemaFilterField.SplitChar);
            SellenorDBDatabaseDBServices.ReplaceSearchPatterns(schemaFilter);  //Replace the SearchText content of the Schema-Filter
            filterNode.AddNode(schemaFilter);
         }
         else
         {
            filterNode = filter.Filter;
         }

         _condition = CreateCondition(filterNode, autoIncrement, crypt, config);
      }

      /// <summary>
      /// An empty or null condition yields no WHERE keyword at all, so callers can append this
      /// property without checking it.
      /// </summary>
      public string Condition => string.IsNullOrEmpty(_condition) ? string.Empty : "WHERE " + _condition;

      public string ConditionFields => string.Join(",", _conditionFields);
      public bool HasAutoIncrement { get; private set;}

      private string CreateCondition(SellenorDBFilter.Bracket b, SellenorRFLSchemaElement autoIncrement, SellenorDBICrypt crypt, SellenorDBDatabaseDBConfig config)
      {
         var conditions = new List<string>();

         foreach (SellenorDBFilter.SellenorDBFilterNode n in b.Nodes)
         {
            string current;
            if (n.LogicalNode)
            {
               current = CreateCondition((SellenorDBFilter.Bracket) n, autoIncrement, crypt, config);
               // Nested brackets that produced nothing are dropped instead of emitting empty
               // parentheses.
               if (string.IsNullOrEmpty(current))
                  continue;
            }
            else
            {
               // A skipped master-id node adds neither text nor a parameter, so placeholders and
               // values stay aligned.
               if (config.IgnoreMasterId && (n.SchemaElement.Flags & NUM.PRP_MASTER) != 0)
                  continue;

               if (n.SchemaElement.IsSqlField())
                  throw new SellenorDBException($"[{n.SchemaElement.OwningSchema.TableName}.{n.SchemaElement.ColumnName}] Cannot use an SQL field column to filter");

               string col = n.SchemaElement.ColumnName;
               current = Services.QuoteString(col);
               _conditionFields.Add(Services.QuoteString(col));

               if (autoIncrement is not null && autoIncrement == n.SchemaElement)
                  HasAutoIncrement = true;

               object data = n.Data;
               if (data is not null)
               {
                  switch (n.EnuComp)
                  {
                     case SellenorDBFilter.Compare.LT:
                        current += "<";
                        break;
                     case SellenorDBFilter.Compare.LE:
                        current += "<=";
                        break;
                     case SellenorDBFilter.Compare.EQ:
                        current += "=";
                        break;
                     case SellenorDBFilter.Compare.GE:
                        current += ">=";
                        break;
                     case SellenorDBFilter.Compare.GT:
                        current += ">";
                        break;
                     case SellenorDBFilter.Compare.NE:
                        current += "<>";
                        break;
                     case SellenorDBFilter.Compare.LIKE:
                        current += " LIKE ";
                        break;
                     case SellenorDBFilter.Compare.ISIN:
                        // Here the placeholder sits inside the expression. Both sides are split on
                        // the element's SplitChar into arrays, and the test is true when they
                        // share any item, so no trailing ? is appended below.
                        current = "EXISTS (SELECT * FROM UNNEST(STRING_TO_ARRAY(" + current + ", '" + Services.QuoteString(n.SchemaElement.SplitChar) + "')) INTERSECT SELECT * FROM UNNEST(STRING_TO_ARRAY(?, '" + Services.QuoteString(n.SchemaElement.SplitChar) + "')) )";
                        break;
                  }

                  if (n.EnuComp != SellenorDBFilter.Compare.ISIN)
                     current += "?";

                  // ConvertData may replace data through ref, and the converted value is the one
                  // bound. It is added right after its ? is written, so the parameter order
                  // matches the text.
                  DBServices.ConvertData(n.SchemaElement, crypt, config, ref data);
                  AddParameterValue(n.SchemaElement, data);
               }
               else if (n.EnuComp == SellenorDBFilter.Compare.EQ || n.EnuComp == SellenorDBFilter.Compare.NE)
                  current += " IS " + (n.EnuComp == SellenorDBFilter.Compare.NE ? "NOT" : "") + " NULL";
               else
                  throw new GeminiException("Comparison of column '" + col + "' to NULL MUST be EQ or NE.");
            }
            conditions.Add(current);
         }
         return Combine(conditions, b.EnuBind == SellenorDBFilter.Binding.OR);
      }

      /// <summary>
      /// Example: an AND bracket holding a EQ 5 and b NE null gives (a=? AND b IS NOT NULL) with
      /// the columns quoted and one bound value, 5. An empty list gives null.
      /// </summary>
      private static string Combine(List<string> items, bool isLinkedWithOr)
      {
         if (items.Count == 0) return null;
         var sep = isLinkedWithOr ? " OR " : " AND ";
         return "(" + string.Join(sep, items) + ")";
      }
   }
}
