/*
 * Exports translatable string values from a configuration into a JSON patch and applies such a
 * patch back to a configuration. CreatePatch gathers each non-blank string element tagged
 * LanguageHint=EXPORT into an ExportJson tree keyed by class name, entity ID and column name, then
 * writes it as indented JSON. Patch reads that JSON, writes each value into the matching entity
 * column, records the language in a config tag and saves the result to an output file. Schemas,
 * entities or columns that cannot be found are reported as warnings and do not stop the patch.
 */
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Msx.ConfigData;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using static TC.Root;

namespace MelvoRa.Msx.ConfigUpdate
{
    public static class ConfigPatcher
    {

        /// <summary>
        /// Defines the patch file format: Json.NET serializes the public fields, so renaming them
        /// changes the file layout. Export maps class name to entity ID to column name to value.
        /// </summary>
        public class ExportJson
        {
            public string Language;
            public Dictionary<string, Dictionary<Int64, Dictionary<string, string>>> Export;
            
            public ExportJson()
            {
                Export = new Dictionary<string, Dictionary<Int64, Dictionary<string, string>>>();
            }
            /// <summary>
            /// Inner dictionaries are created on demand, and a repeated key, ID and column
            /// overwrites the earlier value. For example, Add("Text", -5, "Caption", "Hi") followed
            /// by Add("Text", -5, "Tooltip", "Ho") leaves one ID entry holding two columns.
            /// </summary>
            public void Add(string key, Int64 id, string schemaname, string schemavalue)
            {
                if (Export.ContainsKey(key))
                {
                    if (!Export[key].ContainsKey(id))
                    {
                        Export[key][id] = new Dictionary<string, string>();
                    }
                    Export[key][id][schemaname] = schemavalue;
                }
                else
                {
                    var schemaValues = new Dictionary<Int64, Dictionary<string, string>>();
                    schemaValues[id] = new Dictionary<string, string>();
                    schemaValues[id][schemaname] = schemavalue;

                    Export[key] = schemaValues;
                }
            }

            public class Value
            {
                public Dictionary<string, string> Values;
                public Value()
                {
                    Values = new Dictionary<string, string>();
                }
                internal void Add(string key, string val)
                {
                    Values[key] = val;
                }
            }
        }

        public static void CreatePatch(string cfgfile, string patchfile, string language)
        {
            // The report serves only as a buffer; the serialized JSON is its single entry, which
            // WriteAllLines then writes to the patch file.
            var report = new Report(false, "", false);
            var ctx = ConfigServices.LoadCtxFromFile(cfgfile);   // to patch contains the changed values!

            CreatePatchInternal(ctx, language, report);

            File.WriteAllLines(patchfile, report.Reports);
        }

        static void CreatePatchInternal(SellenorDBContext ctx, string language, IReport report)
        {
            ExportJson export = new ExportJson();
            export.Language = language;
            // create a full tree of to be exported values
            foreach (SellenorRFLSchema schema in ctx.SchemaSet.Schemata)
            {
                foreach (SellenorRFLSchemaElement elem in schema.SchemaElements)
                {
                    // Only string-typed elements carrying the export hint are taken, so no other
                    // columns ever appear in the patch.
                    if (elem.Type != typeof(string))
                        continue;
                    if (!_checkToBeExported(elem))
                        continue;

                    // Entities are loaded again for each exported element, so a schema with
                    // several exported columns is loaded once per column.
                    var entities = ctx.LoadEntitiesBySchema(schema, true);
                    foreach (SellenorDBEntity ent in entities)
                    {
                        String data = Convert.ToString(elem.GetData(ent));
                        // Convert.ToString turns null into an empty string, so null, empty and
                        // whitespace-only values are all left out of the patch.
                        if (string.IsNullOrWhiteSpace(data))
                            continue;

                        export.Add(ent.ClassName, ent.ID, elem.ColumnName, data);
                    }
                }
            }
            report.Add(JsonConvert.SerializeObject(export, Formatting.Indented));
        }

        /// <summary>
        /// The tag value must equal EXPORT exactly, with case; an element without the tag gets the
        /// empty default and is not exported.
        /// </summary>
        private static bool _checkToBeExported(SellenorRFLSchemaElement elem)
        {
            var languageHint = elem.Tags.GetTagValue("LanguageHint", String.Empty);
            if (languageHint.Equals("EXPORT", StringComparison.Ordinal))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Changes are saved to outfile, not to cfgfile, and only when the result is not Error. A
        /// patch that produced only warnings is still saved and returns true.
        /// </summary>
        public static bool Patch(string cfgfile, string patchfile, string outfile, IReport report)
        {
            var ctx = ConfigServices.LoadCtxFromFile(cfgfile);
            PatchResult result = PatchInternal(ctx, File.ReadAllText(patchfile), report);

            if(result != PatchResult.Error)
            {
                ConfigServices.SaveToFile(ctx, outfile, null);
            }

            return result != PatchResult.Error;
        }

        /// <summary>
        /// The members are ordered by severity so that a numeric comparison picks the worse result.
        /// </summary>
        enum PatchResult
        {
            Ok,
            Warning,
            Error
        }

        static PatchResult PatchInternal(SellenorDBContext ctx, string jsonString, IReport report)
        {
            ExportJson exp = JsonConvert.DeserializeObject<ExportJson>(jsonString);

            PatchResult patchResult = PatchResult.Ok;

            // Raises the overall result but never lowers it; for example, Warning followed by Ok
            // stays Warning.
            void SetPathResultTo(PatchResult res)
            {
                if(patchResult < res)
                {
                    patchResult = res;
                }
            }

            foreach (KeyValuePair<string, Dictionary<Int64, Dictionary<string, string>>> allSchemata in exp.Export)
            {
                // An unknown class name is only a warning; the rest of the patch is still applied.
                if (!ctx.SchemaSet.FindSchemaByClassName(allSchemata.Key, out SellenorRFLSchema schema))
                {
                    report.Add("[WARNING] Schema '" + allSchemata.Key + "' not found");
                    SetPathResultTo(PatchResult.Warning);
                    continue;
                }

                foreach (KeyValuePair<Int64, Dictionary<string,string>> allEntities in allSchemata.Value)
                {
                    SellenorDBEntity ent = ctx.LoadEntityByID(schema, allEntities.Key);
                    if(ent == null)
                    {
                        report.Add($"[WARNING] Entity of schema '{allSchemata.Key}' with ID '{allEntities.Key}' not found");
                        SetPathResultTo(PatchResult.Warning);
                        continue;
                    }

                    // Each column name is matched by ColumnName against the schema's string-typed
                    // elements. Every match receives the value and the entity is updated; a name
                    // with no match produces a warning.
                    foreach (KeyValuePair<string,string> allStrings in allEntities.Value)
                    {
                        bool found = false;
                        foreach(SellenorRFLSchemaElement elem in schema.SchemaElements)
                        {
                            if (elem.Type != typeof(string))
                                continue;

                            if(elem.ColumnName != allStrings.Key)
                                continue;

                            // PATCH
                            elem.SetData(ent, allStrings.Value);
                            ctx.UpdateEntity(ent);
                            found = true;
                        }
                        if (!found)
                        {
                            report.Add($"[WARNING] Entity of schema '{allSchemata.Key}' with ID '{allEntities.Key}' does not have a SchemaElement {allStrings.Key}");
                            SetPathResultTo(PatchResult.Warning);
                        }
                    }
                }
            }

            if (patchResult != PatchResult.Error)
            {
                // The language tag is updated when it already exists and added otherwise; this
                // also runs when warnings occurred.
                if (ConfigTagServices.HasConfigTag(ctx, ConfigTagKey.Language, null))
                {
                    ConfigTagServices.SaveConfigTag(ctx, ConfigTagKey.Language, exp.Language, "Language", null, null);
                }
                else
                {
                    ConfigTagServices.AddConfigTag(ctx, ConfigTagKey.Language, exp.Language, "Language");
                }
            }

            return patchResult;
        }
    }
}
