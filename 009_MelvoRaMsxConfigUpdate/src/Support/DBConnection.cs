/*
 * Rewrites SQL Server connection strings to the provider chosen by a version value, either in
 * connection entities of a database context or in adostring elements of an XML configuration file.
 * Both paths use the nested Updater, which parses the old string, sets the new provider, can
 * replace server and database with placeholders while recording whether they were dynamic, and
 * then appends the keys it did not handle. For entities, UpdateDBConnection copies the Updater's
 * results into the server and database fields, appends a masked note of the old string to the
 * comment and can add a version hint to the name. The XML path only swaps the provider and writes
 * a file backup before saving. A separate method deletes a hidden connection with ID -1 when it
 * names SQLOLEDB and none of its links are set.
 */
namespace MelvoRa.Msx.ConfigUpdate.Support
{
    using System;
    using System.Data.Common;
    using MelvoRa.Gemini;
    using MelvoRa.Cymerel.Util;
    using MelvoRa.Cymerel;


    using System.Xml;
    using System.Collections.Generic;

    // ---------------------------------------------------------------
    public class DBConnection {

        /// <summary>
        /// These are the values written into the Provider key. VersionToProvider maps SQL_2005 to
        /// SQLNCLI and SQL_2008_higher to SQLNCLI11.
        /// </summary>
        public const string Provider_SQLNCLI   = "SQLNCLI";
        public const string Provider_SQLNCLI11 = "SQLNCLI11";
        public const string Provider_MSSQLOLEDB = "MSOLEDBSQL19";

        /// <summary>
        /// SQL_None maps to no provider, which makes each updater entry point stop without changing
        /// anything.
        /// </summary>
        public enum Version
        {
            SQL_None       = 0,
            SQL_2005       = 1,
            SQL_2008_higher = 2
        }

        // -----------------------------------------------------------
        private static void BackupDBConnection(SellenorDBContext context, TC.DBConnection dbConnection) {

            // The clone gets a prefixed name, so "Sales" becomes "_Backup: Sales". It is saved
            // before the caller changes the original.
            TC.DBConnection backup = dbConnection.Clone();
            backup.DisplayName = string.Format("_Backup: {0}", backup.DisplayName);
            context.UpdateEntity(backup);
        }

        // -----------------------------------------------------------
        private static bool DBConnectionUpdateToDate(TC.DBConnection dbconnection, IReport Report) {

            // if one of this variables is set it means that
            // everything has been already updated!
            // -----------------------------------------------
            if (dbconnection.UseDynamicDatabase || dbconnection.UseDynamicServer) {
                return true;
            }

            // server and db property still there ??
            // should not be the case, unless some 
            // customer changes were reverted ...
            // ----------------------------------------
            if (!dbconnection.UseDynamicDatabase && !string.IsNullOrEmpty(dbconnection.Database)) {
                return true;
            }
            if (!dbconnection.UseDynamicServer && !string.IsNullOrEmpty(dbconnection.Server)) {
                return true;
            }
            // This is reached only when both dynamic flags are off and both Server and Database
            // are null or empty. It is the single case that UpdateAllDBConnections converts.
            return false;
        }

        // -----------------------------------------------------------
        internal static string VersionToProvider(long Version) {
            // The long is cast to int and then to the enum, so values other than 0, 1 and 2 fall
            // to the default branch and give null; for example, 5 yields no provider.
            return VersionToProvider((DBConnection.Version)(int)Version);
        }
        internal static string VersionToProvider(DBConnection.Version Version) {
            switch (Version) {
                case DBConnection.Version.SQL_2005:
                    return DBConnection.Provider_SQLNCLI;
                case DBConnection.Version.SQL_2008_higher:
                    return DBConnection.Provider_SQLNCLI11;
                case DBConnection.Version.SQL_None:
                default:
                    return null;
            }
        }
        /// <summary>
        /// The leading space lets the hint be appended directly to a display name, so "Sales"
        /// becomes "Sales (SQL2005)".
        /// </summary>
        private static string VersionToDisplayHint(DBConnection.Version Version) {
            switch (Version) {
                case DBConnection.Version.SQL_2005:
                    return " (SQL2005)";
                case DBConnection.Version.SQL_2008_higher:
                    return " (SQL2008 or higher)";
                case DBConnection.Version.SQL_None:
                default:
                    return null;
            }
        }

        // -----------------------------------------------------------
        private static string HidePassword(string ConnectionString) {
            // DbConnectionStringBuilder matches keys without regard to case, so "PWD" or
            // "Password" is masked as well.
            try {
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                builder.ConnectionString = ConnectionString;
                foreach (string key in new[] { "password", "pwd" }) {
                    if (builder.ContainsKey(key))
                        builder[key] = "*****";
                }
                return builder.ConnectionString;
            }
            catch (ArgumentException) {
                // A string that cannot be parsed is replaced whole, so no part of it reaches the
                // log or the comment.
                return "*****";
            }
        }

        // -----------------------------------------------------------
        internal static void UpdateDBConnection(TC.DBConnection dbconnection, DBConnection.Version Version, IReport Report, bool AddHintToDisplayName = false) {

            // An unmapped version leaves the entity completely untouched.
            string provider = DBConnection.VersionToProvider(Version);
            if (string.IsNullOrEmpty(provider))
                return;

            // A new Updater is created for each connection because it holds the per-string results
            // that are read back below.
            DBConnection.Updater updater = new DBConnection.Updater(Report);

            string oldStr = dbconnection.ADOString;
            dbconnection.ADOString = updater.UpdateSQLConnection(oldStr, provider);

            // only update values, if they are set
            // in the new string ...
            // -----------------------------------------
            if (updater.UseDynamicDatabase.HasValue) {
                dbconnection.UseDynamicDatabase = updater.UseDynamicDatabase.Value;
                // The literal database name is copied only when it is not a placeholder. A dynamic
                // entry leaves the Database field as it was.
                if (!dbconnection.UseDynamicDatabase) {
                    dbconnection.Database = updater.Database;
                }
            }
            if (updater.UseDynamicServer.HasValue) {
                dbconnection.UseDynamicServer = updater.UseDynamicServer.Value;
                if (!dbconnection.UseDynamicServer) {
                    dbconnection.Server = updater.Server;
                }
            }
            // The newline keeps any existing comment text separate from the note appended below.
            if (!string.IsNullOrEmpty(dbconnection.Comment))
                dbconnection.Comment += Environment.NewLine;

            Tools.DebugWrite(
                string.Format("DBConnection '{0}' updated: OrigVal = '{1}' ; NewVal = '{2}'", 
                                dbconnection.DisplayName, HidePassword(oldStr), HidePassword(dbconnection.ADOString)), 
                Report);

            // The comment stores the old string with the password masked, as in the debug output.
            dbconnection.Comment += string.Format("Updated from old connectionstring: '{0}'", HidePassword(oldStr));

            // add Hint about Version
            // ------------------------------------------
            if (AddHintToDisplayName) {
                dbconnection.DisplayName += VersionToDisplayHint(Version);
            }
        }

        // -----------------------------------------------------------
        internal static long UpdateAllDBConnections(string ConfigFile, DBConnection.Version Version, IReport Report) {

            // -1 reports an unsupported version, as distinct from a count of 0 elements updated.
            string provider = VersionToProvider(Version);
            if (string.IsNullOrEmpty(provider)) {
                return -1;
            }

            // ----------------------------------------------
            // Init XML-Handling ...
            // ----------------------------------------------
            XmlDocument srcDoc = new XmlDocument();
            // Whitespace is preserved so that the saved file keeps its original formatting apart
            // from the changed text.
            srcDoc.PreserveWhitespace = true;
            srcDoc.Load(ConfigFile);

            XmlNode rootNode = srcDoc.DocumentElement;

            XmlNamespaceManager nsMgr = new XmlNamespaceManager(srcDoc.NameTable);
            // XPath matches namespaced elements only through a registered prefix. The prefix name
            // itself only has to match the query below.
            nsMgr.AddNamespace("dbcon", "urn:schemas:group-ag:content-classes:dbconnection");

            // ----------------------------------------------
            // Find all adoString Elements ...
            // ----------------------------------------------
            XmlNodeList dbconElems = rootNode.SelectNodes("descendant::dbcon:adostring", nsMgr);
            foreach (XmlNode dbconElem in dbconElems) {

                DBConnection.Updater updater = new DBConnection.Updater(Report);

                // ----------------------------------------------
                // Update ...
                // ----------------------------------------------
                string oldStr = dbconElem.InnerText;
                // With ProviderOnly set, only the Provider key is replaced. Server, database and
                // credential keys are carried over as they are.
                dbconElem.InnerText = updater.UpdateSQLConnection(oldStr, provider, true);

                Tools.DebugWrite(string.Format("DBConnectionXML updated: OrigVal = '{0}' ; NewVal = '{1}'", HidePassword(oldStr), HidePassword(dbconElem.InnerText)), Report);
            }

            // Write Backup (to be sure we never loose anything)
            // --------------------------------------------------------
            Tools.CreateBackup(ConfigFile);

            // ----------------------------------------------
            // Write modified XML-file
            // ----------------------------------------------
            srcDoc.Save(ConfigFile);
            
            // This counts every matching element found in the file.
            return dbconElems.Count;
        }

        // ------------------------------------------------------------
        internal static long UpdateAllDBConnections (SellenorDBContext context, 
                                                     DBConnection.Version Version, 
                                                     bool doBackup, 
                                                     IReport Report,
                                                     bool AddHintToDisplayName = false) {

            if (Version == Version.SQL_None)
                return -1;

            // ignore templates as they are not employed anywhere
            // and if it is a deliberately added old one, user
            // do not want to get this added.
            SellenorDBSelector selector = new SellenorDBSelector(true);
            // Only non-template connections are loaded, so templates are never converted or backed
            // up.
            selector.Filter.AddFilterNode(SellenorDBFilter.F(TC.DBConnection.MemberSchema.IsTemplate, false));
            SellenorDBCollection<TC.DBConnection> dbConnections = context.LoadEntities<TC.DBConnection>(selector);

            long countUpdates = 0;

            foreach (var dbConnection in dbConnections) {

                // Connections that already have a dynamic flag or a server or database value are
                // skipped and not counted.
                if (!DBConnectionUpdateToDate(dbConnection, Report)) {

                    if (doBackup) {
                        // create backup on convert
                        // -------------------------------
                        BackupDBConnection(context, dbConnection);
                    }

                    UpdateDBConnection(dbConnection, Version, Report, AddHintToDisplayName);
                    // UpdateDBConnection changes the entity only in memory; this call persists it.
                    context.UpdateEntity(dbConnection);

                    countUpdates++;
                }
            }

            return countUpdates;
        }


        #region DB-Connection-Updater Class

        // -----------------------------------------------------------
        internal class Updater {

            /// <summary>
            /// These properties expose the results of the last UpdateSQLConnection call. Server and
            /// Database are meaningful only when the matching flag is false, which is how
            /// UpdateDBConnection reads them.
            /// </summary>
            internal string Server {
                get {
                    return _Server;
                }
            }
            internal string Database {
                get {
                    return _Database;
                }
            }
            /// <summary>
            /// Null means the old string had no such key, true means it held a placeholder, and
            /// false means it held a literal value.
            /// </summary>
            internal bool?  UseDynamicDatabase {
                get {
                    return _UseDynamicDatabase;
                }
            }
            internal bool? UseDynamicServer {
                get {
                    return _UseDynamicServer;
                }
            }

            internal Updater(IReport Report) {

                _report = Report;
            }

            #region internal Methods

            // -----------------------------------------------------------
            private bool GetOldValue(string Key1, string Key2, out string Value) {

                // Key1 wins when both keys are present. The Convert methods then remove both, so
                // the Key2 value is dropped.
                Value = string.Empty;

                if (_OldCon.ContainsKey(Key1)) {
                    Value = _OldCon[Key1].ToString();
                }
                else
                if (_OldCon.ContainsKey(Key2)) {
                    Value = _OldCon[Key2].ToString();
                }
                else {
                    return false;
                }

                return true;
            }

            // -----------------------------------------------------------
            internal string UpdateSQLConnection(string OldSQLConn, string NewProvider, bool ProviderOnly = false) { 

                // The flags are reset on each call so that absent keys report null rather than a
                // value from an earlier string.
                _UseDynamicDatabase = null;
                _UseDynamicServer = null;

                _OldCon = new DbConnectionStringBuilder();
                _NewCon = new DbConnectionStringBuilder();
                _OldCon.ConnectionString = OldSQLConn;
                // Provider is added first, so it heads the new string ahead of the converted and
                // carried-over keys.
                _NewCon.Add("Provider", NewProvider);

                _OldCon.Remove("provider");

                // The call order sets the key order of the output. For example,
                // "Provider=SQLOLEDB;Data Source=[server];Initial Catalog=Sales;User
                // ID=u;Password=p;Timeout=5" becomes Provider, Database=[ADODatabase],
                // Server=[ADOServer], Uid=u, Pwd=p and then Timeout, with UseDynamicServer true,
                // UseDynamicDatabase false and Database "Sales".
                if (!ProviderOnly) {
                    ConvertDatabase();
                    ConvertServer();
                    ConvertUser();
                    ConvertPassword();
                }

                // include other old not handled entries
                // ----------------------------------------------
                foreach (KeyValuePair<string, object> keyVal in _OldCon) {
                    if (!_NewCon.ContainsKey(keyVal.Key)) {
                        _NewCon.Add(keyVal.Key, keyVal.Value);
                    }
                }
                return _NewCon.ConnectionString;
            }

            #endregion

            #region internal Methods

            // -----------------------------------------------------------
            private void ConvertPassword() {

                // get password-value
                // ------------------
                string pwd;
                // A password under either name is written under the single key Pwd.
                if (!GetOldValue("password", "Pwd", out pwd)) {
                    return;
                }

                // set dynamic value and remove used
                // old-conn-string entries
                _NewCon.Add("Pwd", pwd);
                _OldCon.Remove("password");
                _OldCon.Remove("Pwd");
            }
            // -----------------------------------------------------------
            private void ConvertUser() {

                // get userid-value
                // ------------------
                string uid;
                // A user under either name is written under the single key Uid.
                if (!GetOldValue("user id", "Uid", out uid)) {
                    return;
                }

                // set dynamic value and remove used
                // old-conn-string entries
                _NewCon.Add("Uid", uid);
                _OldCon.Remove("user id");
                _OldCon.Remove("Uid");
            }

            // -----------------------------------------------------------
            private void ConvertServer() {

                // get datasource
                // ------------------
                string server;
                if (!GetOldValue("data source", "server", out server)) {
                    return;
                }

                // check if dynagger Datasource-Entry is in here
                if ("[server]".Equals(server, StringComparison.OrdinalIgnoreCase) ||
                    "[serverfqdn]".Equals(server, StringComparison.OrdinalIgnoreCase)) {
                    _UseDynamicServer = true;
                }
                else {
                    _UseDynamicServer = false;
                    _Server = server;
                }

                // set dynamic value and remove used
                // old-conn-string entries
                _NewCon.Add("Server", "[ADOServer]");
                _OldCon.Remove("data source");
                _OldCon.Remove("server");
            }

            // -----------------------------------------------------------
            private void ConvertDatabase() {

                // get db-catalog value
                // --------------------
                string db;
                if (!GetOldValue("initial catalog", "database", out db)) {
                    return;
                }

                // check if dynagger Datasource-Entry is in here
                if ("[dbcatalog]".Equals(db, StringComparison.OrdinalIgnoreCase)) {
                    _UseDynamicDatabase = true;
                }
                else {
                    _UseDynamicDatabase = false;
                    _Database = db;
                }

                // set dynamic value and remove used
                // old-conn-string entries
                _NewCon.Add("Database", "[ADODatabase]");
                _OldCon.Remove("initial catalog");
                _OldCon.Remove("database");

            }

            #endregion

            #region Members

            private bool? _UseDynamicDatabase;
            private bool? _UseDynamicServer;

            private DbConnectionStringBuilder _OldCon;
            private DbConnectionStringBuilder _NewCon;

            private string _Server;
            private string _Database;
            private IReport _report;

            #endregion
        }

        // Local DbConnection Methods
        // ------------------------------------------------

        // Delete DbConnection with ID=-1 if exists
        // --> this in not a normal template, but
        // a (hidden) standard db connection (SQLOLEDB)
        // -----------------------------------------------
        internal static void DeleteOldDefaultDBConnection(SellenorDBContext context, IReport Report) {

            TC.DBConnection adodb = context.LoadEntityByID(TC.DBConnection.ClassSchema, -1) as TC.DBConnection;

            if (adodb == null) {
                Tools.DebugWrite("No old (deprecated) Default DB Connection with ID: '-1' found", Report);
                return;
            }

            // IndexOf returns -1 when the text is absent, so only strings containing SQLOLEDB in
            // any case go on.
            if (-1 == adodb.ADOString.IndexOf("SQLOLEDB", StringComparison.OrdinalIgnoreCase)) {
                Tools.DebugWrite("Old (deprecated) Default DB Connection with ID: '-1' found, but 'SQLOLEDB' not on ADOString", Report);
                return;
            }

            // Deletion happens only when the admin server and both domains are null and every
            // collection is null or empty. Otherwise the entity is left in place without a
            // message.
            if (adodb.AdminServer  == null && 
                !IsCollectionValid(adodb.Collector) && 
                !IsCollectionValid(adodb.Locations) && 
                !IsCollectionValid(adodb.PasswordManagementConfigs) &&
                adodb.StatisticsDomain == null && 
                adodb.WhitelistDomain == null){

                Tools.DebugWrite("Deleting old (deprecated) Default DB Connection with ID: '-1'", Report);
                context.DeleteEntity(adodb);
            }
        }

        /// <summary>
        /// Returns true only for a non-null collection with at least one item.
        /// </summary>
        private static bool IsCollectionValid<T>(SellenorDBCollection<T> Collection) where T: SellenorDBEntity, new(){

            if (Collection == null)
                return false;

            if (Collection.Count  <= 0)
                return false;

            return true;
        }
        #endregion
    }
}
