/*
 * Looks up text by key in a database table, opening a new database connection for each call.
 * Before the database opens, the optional register callback can add schemata to it. The key column
 * must equal the key, and an optional extra filter can narrow the rows further. The value column
 * of the first matching row answers the call. If no row matches or the value is empty, the call
 * falls back to the base implementation. Both lookups log their elapsed milliseconds in a finally
 * block, so timing is recorded even when an exception escapes.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

using MelvoRa.Cymerel.Resolver;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db.Diagnostics;

namespace MelvoRa.Gemini.Serializer.Db
{
  [DebuggerDisplay("{_table.TableName,nq}: Key={_keyColumn.ColumnName,nq} Value={_valueColumn.ColumnName,nq}")]
  public class TextResolverDatabase
    : TextResolverDelegate
  {

    private readonly SellenorDBDatabaseDBConfig _config;
    private readonly SellenorRFLSchemaElement _keyColumn;
    private readonly RegisterSchemata_Func _register;
    private readonly SellenorRFLSchema _table;
    private readonly SellenorRFLSchemaElement _valueColumn;

    public TextResolverDatabase(
      SellenorDBDatabaseDBConfig cfg,
      SellenorRFLSchema table,
      SellenorRFLSchemaElement keyColumn,
      SellenorRFLSchemaElement valueColumn,
      RegisterSchemata_Func register,
      ITextResolver parent = null
    )
      : base(parent)
    {
      this._config = cfg;
      this._table = table;
      this._keyColumn = keyColumn;
      this._valueColumn = valueColumn;
      this._register = register;
    }

    public delegate void RegisterSchemata_Func(SellenorRFLSchemaSet s);

    /// <summary>
    /// When set, its Filter is added to every lookup selector alongside the key equality condition.
    /// </summary>
    public SellenorDBFilter BasicFilter { get; set; }

    public override bool ExistsKey(string key)
    {
      var s = Stopwatch.GetTimestamp();
      try
      {
        using (var db = OpenDatabase())
        {
          var selector = CreateSelector(key);
          // Only the first loaded entity is read. A null or empty value counts as a miss, so the
          // lookup falls through to the base check.
          var set = db.DB.CreateContext().LoadEntitiesBySchema(this._table, selector, true);
          if (set.Count != 0)
          {
            var entity = set[0];

            string value;
            this._valueColumn.GetData(entity, out value);
            if (!string.IsNullOrEmpty(value))
              return true;

          }
        }

        return base.ExistsKey(key);

      }
      finally
      {
        var e = Stopwatch.GetTimestamp();
        var r = e - s;
        // The timestamp difference is scaled to ticks, then converted to milliseconds and
        // truncated to a whole number.
        MethodTimeLogger.Log(
          typeof(TextResolverDatabase).GetMethod("ExistsKey", new[] { typeof(string) }),
          (long)TimeSpan.FromTicks((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * r)).TotalMilliseconds
        );
      }
    }

    public override bool ResolveString(out string result, string key, string defaultValue, ref bool encodedForHtml)
    {
      var s = Stopwatch.GetTimestamp();
      try
      {
        using (var db = OpenDatabase())
        {
          var selector = CreateSelector(key);
          var set = db.DB.CreateContext().LoadEntitiesBySchema(this._table, selector, true);
          if (set.Count != 0)
          {
            var entity = set[0];

            // If the value is empty, the base call below overwrites result.
            this._valueColumn.GetData(entity, out result);
            if (!string.IsNullOrEmpty(result))
            {
              return true;

            }

          }
        }

        return base.ResolveString(out result, key, defaultValue, ref encodedForHtml);

      }
      finally
      {
        var e = Stopwatch.GetTimestamp();
        var r = e - s;
        MethodTimeLogger.Log(
          typeof(TextResolverDatabase).GetMethod($"ResolveString", new[] { typeof(string).MakeByRefType(), typeof(string), typeof(string), typeof(bool).MakeByRefType() }),
          (long)TimeSpan.FromTicks((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * r)).TotalMilliseconds
        );
      }
    }

    private SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> OpenDatabase()
    {
      var db = SellenorDBDatabaseDBServices.CreateDB(_config);
      db.DisplayName = "Text resolver";
      // This runs before Open so the added schemata are present when the database opens. A null
      // callback is skipped.
      this._register?.Invoke(db.SchemaSet);
      db.Open();
      return db;
    }

    private SellenorDBSelector CreateSelector(string key)
    {
      var s = new SellenorDBSelector(true);
      s.AddNode(SellenorDBFilter.F(_keyColumn, key, SellenorDBFilter.Compare.EQ, false));
      if (BasicFilter != null)
        s.AddNode(BasicFilter.Filter);
      return s;
    }

  }

}
