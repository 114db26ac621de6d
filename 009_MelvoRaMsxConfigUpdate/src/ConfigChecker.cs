/*
 * Compares a configuration file against a reference configuration, looking only at entities with
 * negative IDs, and collects the differences in a report. Check loads both contexts and walks each
 * reference schema that passes the exclude and include lists. For each one it compares entity
 * counts, then matches entities by ID and compares their DisplayName or Name value. MyReport drops
 * any message that contains a line from the ignore file before it is recorded. A separate static
 * entry point runs the library's own consistency check on a single file.
 */
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigData;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MelvoRa.Msx.ConfigUpdate
{
    public class ConfigChecker
    {
        private string _checkcfg;
        private string _refcfg;
        private string _ignores;
        private MyReport _report;

        /// <summary>
        /// Loads one file and passes its context straight to ConfigServices.CheckConsistency; it
        /// uses no instance state.
        /// </summary>
        public static void CheckConsistency(string file, IReport report)
        {
            var ctx = ConfigServices.LoadCtxFromFile(file);
            ConfigServices.CheckConsistency(ctx, report);
        }

        /// <summary>
        /// Schema class names, read one per line; CheckElementsWithNegativeId matches them without
        /// regard to case.
        /// </summary>
        List<string> _excludes = new List<string>();
        List<string> _includes = new List<string>();
        public ConfigChecker(string CfgToCheck, string ReferenceCfg, string excludes, string includes, string ignores)
        {
            _refcfg = ReferenceCfg;
            _checkcfg = CfgToCheck;
            _ignores = ignores;

            // A missing excludes or includes file leaves its list empty, which means no schema is
            // excluded and every schema is included.
            if (File.Exists(excludes))
            {
                _excludes.AddRange(File.ReadAllLines(excludes));
            }
            if (File.Exists(includes))
            {
                _includes.AddRange(File.ReadAllLines(includes));
            }
        }

        /// <summary>
        /// Returns 0 when both files load and the comparison finishes, and -10 when any exception
        /// occurs; the exception text goes into the report instead of being rethrown. The summary
        /// count is taken afterwards, so it counts the exception line and leaves out ignored
        /// messages.
        /// </summary>
        public int Check(out IReport report)
        {
            // A fresh MyReport is created on each call, so repeated Check calls do not carry over
            // earlier differences.
            _report = new MyReport(_ignores);
            int result = -10;
            try
            {
                var refCtx = ConfigServices.LoadCtxFromFile(_refcfg);
                var checkCtx = ConfigServices.LoadCtxFromFile(_checkcfg);

                CheckElementsWithNegativeId(refCtx, checkCtx);

                result = 0;
            }
            catch (Exception e)
            {
                _report.Add("!!!Exception occured: " + e.ToString());
            }

            _report.Add($"####### SUMMARY: Number of differences found: {_report.Reports.Length} ");
            report = _report;
            return result;
        }

        /// <summary>
        /// Both values are turned into strings by the schema service, so differently typed values
        /// are compared by their text; a mismatch is reported under the reference entity's ID.
        /// </summary>
        private void ComparePropertyElementsValues(SellenorRFLSchemaElement elem, SellenorDBEntity ref_ent, SellenorDBEntity check_ent)
        {
            string strValueRefCtx = Gemini.Services.GetRFLSchemaElementValueAsString(elem, ref_ent, null);
            string strValueCheckCtx = Gemini.Services.GetRFLSchemaElementValueAsString(elem, check_ent, null);
            if (!strValueRefCtx.Equals(strValueCheckCtx))
            {
                _report.Add(
                    $"!!!ERROR (Value missmatch): Values of PropertyElement '{elem.Name}' of Schema '{elem.OwningSchema.ClassName}' with ID {ref_ent.ID} differ: '{strValueRefCtx}' != '{strValueCheckCtx}'");
            }
        }

        /// <summary>
        /// Property elements are compared as text, except LastModDate. Relation elements that are
        /// not pure relations are compared as integers.
        /// </summary>
        private void CompareDBEntities(SellenorDBEntity ref_ent, SellenorDBEntity check_ent)
        {
            // Compare old property elements:
            foreach (SellenorRFLSchemaElement elem in ref_ent.Schema.PropertyElements)
            {
                if (elem.ColumnName == "LastModDate")
                {
                    continue;  // always ignore "LastModDate"
                }
                ComparePropertyElementsValues(elem, ref_ent, check_ent);
            }
            foreach (SellenorRFLSchemaElement elem in ref_ent.Schema.RelationElements)
            {
                if (elem.IsPureRelation())
                {
                    continue;  // ignore pure relations, as they refer to other id spaces different in checkctx and refctx
                }
                // Convert.ToInt32 returns 0 for null, so a null reference value and a zero check
                // value count as equal.
                int refVal = Convert.ToInt32(elem.GetData(ref_ent));
                int checkVal = Convert.ToInt32(elem.GetData(check_ent));
                if (refVal != checkVal)
                {
                    _report.Add(
                        $"!!!ERROR (Value missmatch): Values of RelationElement '{elem.Name}' of Schema '{elem.OwningSchema.ClassName}' with ID {ref_ent.ID} differ: '{refVal}' != '{checkVal}'");
                }
            }
        }

        /// <summary>
        /// Picks one identifying element per schema: DisplayName when the schema has one, otherwise
        /// Name. IsValid is false when neither exists, and callers then skip the value comparison.
        /// </summary>
        internal class PropNameOrDisplayName
        {
            private SellenorRFLSchemaElement _element;
            internal bool IsValid => _element != null;
            internal SellenorRFLSchemaElement SchemaElement => _element;

            internal static PropNameOrDisplayName CreateFromSchema(SellenorRFLSchema schema)
            {
                PropNameOrDisplayName p = new PropNameOrDisplayName();

                p._element = schema.SE("DisplayName");
                if (p._element == null)
                {
                    p._element = schema.SE("Name");   // fallback to be able to use it for schemata without a valid DisplayName
                }

                return p;
            }
        }


        /// <summary>
        /// Each reference entity is looked up in the check collection by ID; a missing entity is
        /// reported and its value check is skipped. Entities that exist only in the check
        /// collection show up only through the caller's count comparison.
        /// </summary>
        private void ChecAllkDBEntityOfSchema(SellenorDBEntityCollection refcol, SellenorRFLSchema schema, SellenorDBEntityCollection checkcol)
        {
            PropNameOrDisplayName pnodn = PropNameOrDisplayName.CreateFromSchema(schema);
            foreach (SellenorDBEntity ent in refcol)
            {
                SellenorDBEntity checkEnt = checkcol.Find(e => e.ID == ent.ID);
                if (checkEnt == null)
                {
                    _report.Add($"!!!ERROR (Element Not Found): Schema-Entity '{schema.ClassName}' with ID {ent.ID} not found in CheckConfig");
                    continue;
                }
                if (pnodn.IsValid)
                {
                    // Only the chosen identifying element is compared, by its ToString text; other
                    // columns of the entity are not compared here.
                    string dnStr = pnodn.SchemaElement.GetData(ent).ToString();
                    string dnStr2 = pnodn.SchemaElement.GetData(checkEnt).ToString();
                    if (!dnStr.Equals(dnStr2))
                    {
                        _report.Add($"!!!ERROR (Value missmatch): Values of SchemaElement '{pnodn.SchemaElement.Name}' of Schema '{schema.ClassName}' with ID {ent.ID} differ: '{dnStr}' != '{dnStr2}'");
                    }
                }
            }
        }

        /// <summary>
        /// Keeps entities whose ID is less than 0, sorted by ID.
        /// </summary>
        private SellenorDBEntityCollection GetAllElementsWithNegativeIds(SellenorRFLSchema schema, SellenorDBContext ctx)
        {
            var selector = new SellenorDBSelector(true);
            selector.Sorter.AddSortNode(SellenorDBSort.S(SellenorDBEntity.MemberSchema.ID, true));
            selector.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, 0, SellenorDBFilter.Compare.LT));
            return ctx.LoadEntitiesBySchema(schema, selector, false);
        }

        /// <summary>
        /// Only schemas of the reference context are walked, so a schema that exists only in the
        /// check config is never examined. The include list applies only when it is not empty, and
        /// the exclude list takes precedence over it.
        /// </summary>
        private void CheckElementsWithNegativeId(SellenorDBContext refctx, SellenorDBContext checkctx)
        {
            foreach (SellenorRFLSchema schema in refctx.SchemaSet.Schemata)
            {
                if (_excludes.Contains(schema.ClassName, StringComparer.OrdinalIgnoreCase))
                    continue;
                if (_includes.Count > 0 && !_includes.Contains(schema.ClassName, StringComparer.OrdinalIgnoreCase))
                    continue;

                SellenorDBEntityCollection refcol = GetAllElementsWithNegativeIds(schema, refctx);
                // The check context is queried only when the reference has negative-ID entities,
                // so a schema with none in the reference is skipped even if the check config has
                // some.
                if (refcol.Count > 0)
                {
                    SellenorDBEntityCollection checkcol = GetAllElementsWithNegativeIds(schema, checkctx);

                    // A count mismatch is reported, but per-entity comparison still runs.
                    if (refcol.Count != checkcol.Count)
                    {
                        _report.Add($"!!!ERROR (Count missmatch): Count of Schema '{schema.ClassName}' in ReferenceConfig and CheckConfig differ: {refcol.Count} != {checkcol.Count}...");
                    }
                    ChecAllkDBEntityOfSchema(refcol, schema, checkcol);
                }
            }
        }

        /// <summary>
        /// Wraps a Report and drops any message that contains one of the ignore file's lines,
        /// ignoring case. Only the single-string Add and AddVerbose filter; adding a whole report
        /// with a prefix passes straight through.
        /// </summary>
        internal class MyReport : IReport
        {
            private IReport _report;
            List<string> _Ignored = new List<string>();

            internal MyReport(string ignores)
            {
                _report = new Report(true, string.Empty, true);
                if (File.Exists(ignores))
                {
                    _Ignored.AddRange(File.ReadAllLines(ignores));
                }
            }

            bool IsIgnored(string message)
            {
                // For example, an ignore line 'count missmatch' suppresses every '!!!ERROR (Count
                // missmatch)' message. An empty line matches every message, since IndexOf of an
                // empty string returns 0.
                int p = _Ignored.FindIndex(s => message.IndexOf(s, StringComparison.OrdinalIgnoreCase) >= 0);
                if (p >= 0)
                {
                    return true;
                }
                return false;
            }

            public string[] Reports => _report.Reports;

            public string AsString()
            {
                return _report.AsString();
            }

            public bool Verbose => _report.Verbose;

            public bool Empty => _report.Empty;

            public void Add(string str)
            {
                if (!IsIgnored(str))
                {
                    _report.Add(str);
                }
            }

            public void AddVerbose(string str)
            {
                if (!IsIgnored(str))
                {
                    _report.AddVerbose(str);
                }
            }

            public void Add(IReport rep, string prefix = "")
            {
                _report.Add(rep, prefix);
            }

            public void AddVerbose(IReport rep, string prefix = "")
            {
                _report.AddVerbose(rep, prefix);
            }
        }
    }
}
