/*
 * Collects one JSON row string per entity as AddEntity is called, grouped in lists per table. Done
 * joins these lists into a single object whose keys are table names and whose values are arrays of
 * rows; AsJsonString returns null until Done has run. CreateRow picks the elements to write and
 * asks GetValue for each literal, and every string goes through Quote. The options decide which
 * entities and elements appear and supply the optional engine that encrypts crypted text values.
 * The static helpers build a single row without collecting anything.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using MelvoRa.Cymerel;
using MelvoRa.Gemini.Serializer.json.Diagnostics;

namespace MelvoRa.Gemini.Serializer.json
{
    /// <summary>
    /// Serializes entities as JSON: one array of rows per table (base schema table name), each row
    /// an object with the class key and the element values, like the XML serializer's rows.
    /// </summary>
    public class SellenorDBSerializerJSON : ISerializer
    {
        /// <summary>
        /// The defaults skip non-persistent elements and master ids, include every entity, and set
        /// no encryption engine.
        /// </summary>
        public class Options
        {
            public Options(SellenorDBICrypt cryptEngine = null)
            {
                CryptEngine = cryptEngine;
            }

            public SellenorDBICrypt CryptEngine { get; set; }
            public bool IgnoreNonPersistant { get; set; } = true;
            public bool IgnoreMasterId { get; set; } = true;
            public bool ChangedOnly { get; set; }
        }

        private readonly Options _options;
        /// <summary>
        /// Maps a table name to its row strings in the order they were added; Done writes the
        /// tables in the order the dictionary enumerates them.
        /// </summary>
        private readonly Dictionary<string, List<string>> _tables = new Dictionary<string, List<string>>();
        /// <summary>
        /// Counts only the rows actually added; entities skipped by ChangedOnly are not counted.
        /// </summary>
        private long _count;
        private string _json;

        public SellenorDBSerializerJSON(Options opt = null)
        {
            _options = opt ?? new Options();
        }

        public override SellenorDBICrypt CryptEngine
        {
            get { return _options.CryptEngine; }
            set { _options.CryptEngine = value; }
        }

        public override long Count => _count;

        /// <summary>
        /// Nothing is prepared per schema, because AddEntity takes each table name from the
        /// entity's base schema.
        /// </summary>
        public override void AddSchema(SellenorRFLSchema schema) { }

        public override void AddEntity(SellenorDBEntity entity, SellenorRFLSchema schema)
        {
            // The timing covers the whole method, so the finally block logs even for skipped
            // entities and for exceptions.
            long start = Stopwatch.GetTimestamp();
            try
            {
                // With ChangedOnly, unchanged entities are dropped entirely, and CreateRow passes
                // the same flag on to GetAttributesToSerialize.
                if (_options.ChangedOnly && !entity.IsChanged)
                {
                    return;
                }

                // Rows of derived schemas go into their base schema's table.
                var table = schema.Base.TableName.Value;
                if (!_tables.TryGetValue(table, out var rows))
                {
                    rows = new List<string>();
                    _tables.Add(table, rows);
                }

                rows.Add(CreateRow(entity));
                _count++;
            }
            finally
            {
                // Scales the Stopwatch tick difference into TimeSpan ticks with the helper's
                // factor, then logs whole milliseconds.
                var ts = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * (Stopwatch.GetTimestamp() - start)));
                MethodTimeLogger.Log(typeof(SellenorDBSerializerJSON).GetMethod("AddEntity"), (long)ts.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Rebuilds the text from every row collected so far, so it can be called again. Example:
        /// table A with rows r1 and r2 and table B with row r3 give {"A":[r1,r2],"B":[r3]}.
        /// </summary>
        public override void Done()
        {
            var sb = new StringBuilder("{");
            foreach (var table in _tables)
            {
                // A length above 1 means a table was already written after the opening brace, so a
                // comma is needed before this one.
                if (sb.Length > 1)
                {
                    sb.Append(',');
                }

                sb.Append(Quote(table.Key)).Append(":[").Append(string.Join(",", table.Value)).Append(']');
            }

            _json = sb.Append('}').ToString();
        }

        /// <summary>
        /// The JSON text; valid after Done.
        /// </summary>
        public string AsJsonString()
        {
            return _json;
        }

        /// <summary>
        /// One entity as a single row.
        /// </summary>
        public static string SerializeSingleObject(SellenorDBEntity entity, Options opt = null)
        {
            return new SellenorDBSerializerJSON(opt).CreateRow(entity);
        }

        /// <summary>
        /// One entity as a single row holding only the given elements.
        /// </summary>
        public static string SerializeSingleObject(SellenorDBEntity entity, List<SellenorRFLSchemaElement> elements)
        {
            // Uses default options, so no engine is set and crypted values are written as plain
            // text.
            return new SellenorDBSerializerJSON().CreateRow(entity, elements);
        }

        private string CreateRow(SellenorDBEntity entity, List<SellenorRFLSchemaElement> only = null)
        {
            // Every row starts with the upper-cased class key, before any element.
            var sb = new StringBuilder("{\"classkey\":").Append(Quote(entity.Schema.ClassKey.Value.ToUpperInvariant()));
            foreach (var element in Services.GetAttributesToSerialize(entity, _options.ChangedOnly))
            {
                // The only list narrows the output but does not bypass the rules below; an element
                // in it can still be skipped.
                if (only != null && !only.Contains(element))
                {
                    continue;
                }

                // Same selection as the XML rows: no pure relations, persistent elements unless
                // asked otherwise, no id of unsaved entities, master id only when asked.
                if (element.IsOf(NUM.PRP_VIRTUAL) || (_options.IgnoreNonPersistant && !element.IsPersistantProp()) ||
                    (element.Is(NUM.PRP_AUTOINCREMENT) && entity.IsUnsaved) || (_options.IgnoreMasterId && (element.Flags & NUM.PRP_MASTER) != 0))
                {
                    continue;
                }

                sb.Append(',').Append(Quote(element.Name)).Append(':').Append(GetValue(entity, element));
            }

            return sb.Append('}').ToString();
        }

        private string GetValue(SellenorDBEntity entity, SellenorRFLSchemaElement element)
        {
            // A relation is written as the bare numeric id of its target, read through the out
            // overload.
            if (element.IsRelation())
            {
                element.GetData(entity, out long id);
                return id.ToString(CultureInfo.InvariantCulture);
            }

            var data = element.GetData(entity);
            switch (data)
            {
                case null:
                    return "null";
                case bool b:
                    return b ? "true" : "false";
                case Enum e:
                    // An enum becomes its underlying number, unquoted; a member with value 3 gives
                    // 3.
                    return Convert.ToInt64(e).ToString(CultureInfo.InvariantCulture);
                case long _:
                case int _:
                case short _:
                case double _:
                    // Invariant culture keeps a decimal point, so 1.5 is written as 1.5 and never
                    // as 1,5.
                    return Convert.ToString(data, CultureInfo.InvariantCulture);
                case SellenorDateTime dt:
                    // Invalid dates become null; others are converted to UTC and written with
                    // milliseconds and a trailing Z.
                    return dt.IsInvalid ? "null" : Quote(dt.AsUTC().DateTime.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture));
                case byte[] bytes:
                    // Byte arrays become a quoted hex string.
                    return Quote(MelvoRa.Cymerel.Util.Services.ToHexString(bytes, false));
            }

            // Everything else, including string arrays flattened by AsString, is written as text,
            // and only this path is ever encrypted.
            var text = data is SellenorWStringArray arr ? arr.AsString() : data.ToString();
            if (element.Crypted && CryptEngine != null)
            {
                // If Encrypt returns false, text is left as it was and is written unencrypted.
                CryptEngine.Encrypt(ref text);
            }

            return Quote(text);
        }

        private static string Quote(string s)
        {
            var sb = new StringBuilder("\"");
            foreach (var c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < ' ')
                        {
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            sb.Append(c);
                        }

                        break;
                }
            }

            return sb.Append('"').ToString();
        }
    }
}
