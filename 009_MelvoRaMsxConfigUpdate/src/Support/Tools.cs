/*
 * Provides helpers for the update code. DebugWrite sends messages to trace output and optionally
 * to a report. CreateBackup copies a file to a timestamped file in the same folder. The Replace
 * methods rewrite a string member of an entity, read and written through a schema element, and
 * return true only when they changed it. SafeDelete deletes an entity through the context and logs
 * instead when the entity is null.
 */
namespace MelvoRa.Msx.ConfigUpdate.Support
{
    using System;
    using System.IO;
    using MelvoRa.Cymerel.Util;
    using MelvoRa.Gemini;
    using MelvoRa.Cymerel;
    using System.Diagnostics;

    // ---------------------------------------------------------------
    internal static class Tools {

        private const string DATE_FORMAT_STRING_FILE = "yyyy-MM-dd_HH-mm-ss";

        // -----------------------------------------------------------
        internal static void DebugWrite(String message) {
            // Without a report the message goes to trace output only.
            DebugWrite(message, null);
        }
        
        // -----------------------------------------------------------
        internal static void DebugWrite(String message, IReport Report) {

            // The prefix is added only for trace output; the report receives the bare message.
            Trace.WriteLine("MelvoRa.Msx.ConfigUpdate: " + message);
            if (Report != null) {
                Report.Add(message);
            }
        }

        // -----------------------------------------------------------
        internal static void CreateBackup(String fileToBackup, System.Version CfgVer = null) {

            DebugWrite("Creating backup file...");

            String backupName = Path.GetFileNameWithoutExtension(fileToBackup);

            // ToString(2) keeps major and minor only, so version 3.1.2 adds "#V3.1".
            if (null != CfgVer)
                backupName += "#V" + CfgVer.ToString(2);

            // The extension is always .xml, so "app.config" becomes "app#V3.1#<timestamp>.xml" in
            // the same folder.
            backupName += "#" + SellenorDateTime.Now.AsFormattedString(DATE_FORMAT_STRING_FILE) + ".xml";

            String backupPath = Path.Combine(Path.GetDirectoryName(fileToBackup), backupName);

            DebugWrite(string.Format("Copying backup file '{0}'...", backupPath));

            // File.Copy does not overwrite, so a second backup in the same second with the same
            // name throws.
            File.Copy(fileToBackup, backupPath);
        }
        #region Database-Handler

        // -----------------------------------------------------------
        public static bool ReplaceStartsWith(SellenorDBContext context, SellenorDBEntity entity,
                                             SellenorRFLSchemaElement schemaElement,
                                             string searchFor, string replaceWith,
                                             StringComparison compareType = StringComparison.Ordinal) {

            bool lret = false;
            // The "as" cast yields null when the member does not hold a string.
            string strValue = schemaElement.GetData(entity) as string;

            if (strValue.StartsWith(searchFor, compareType)) {
                // Only the leading occurrence is replaced; "ab-ab" with
                // "ab"→"x" gives "x-ab".
                schemaElement.SetData(entity, replaceWith + strValue.Substring(searchFor.Length));
                lret = true;
            }

            return lret;
        }

        // -----------------------------------------------------------
        public static bool ReplaceContains(SellenorDBContext context, SellenorDBEntity entity,
                                                     SellenorRFLSchemaElement schemaElement,
                                                     string searchFor, string replaceWith) {

            bool lret = false;
            string strValue = schemaElement.GetData(entity) as string;

            // Contains is ordinal and Replace changes every occurrence, so "ab-ab" with "ab" → "x"
            // gives "x-x".
            if (strValue.Contains(searchFor)) {
                schemaElement.SetData(entity, strValue.Replace(searchFor, replaceWith));
                lret = true;
            }

            return lret;
        }

        // -----------------------------------------------------------
        public static bool ReplaceEquals(SellenorDBContext context, SellenorDBEntity entity,
                                            SellenorRFLSchemaElement schemaElement,
                                            string searchFor, string replaceWith,
                                            StringComparison compareType = StringComparison.Ordinal) {

            bool lret = false;
            string strValue = schemaElement.GetData(entity) as string;

            // Only a whole-value match is replaced, and the new value replaces the old one
            // entirely.
            if (strValue.Equals(searchFor,compareType)) {
                schemaElement.SetData(entity, replaceWith);
                lret = true;
            }

            return lret;
        }

        // -----------------------------------------------------------
        public static void SafeDelete(SellenorDBContext context, SellenorDBEntity entity) {

            // A null entity is logged rather than passed to DeleteEntity.
            if (entity != null) { 
                context.DeleteEntity(entity);
            }
            else {
                DebugWrite("Trying to delete empty entity (NULL)");
            }
        }
        #endregion
    }
}
