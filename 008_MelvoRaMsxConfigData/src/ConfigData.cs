/*
 * Reads, writes, backs up and removes one configuration XML document, which is kept either in a
 * file or as a record in a database. The constructor picks a Loader once, and ConfigData forwards
 * every call to it, so behaviour depends on whether LoaderFile or LoaderDatabase was chosen. Both
 * loaders record in LastModDate the modification time seen at the last load or save. They refuse a
 * save that is not forced when the stored copy's time has moved since then. A lock is a named file
 * lock for files and an open transaction for databases. keep_lock decides whether a call releases
 * it on return, and Unlock or Dispose release what remains. StartWatcher builds a matching
 * ConfigDataWatcher from the same loader to report outside changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.Application;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.IO;
using MelvoRa.Cymerel.Locking;
using MelvoRa.Cymerel.Logging;

using TC;

namespace MelvoRa.Msx.ConfigData
{
    /// <summary>
    /// Generic ConfigData Layer (holds the whole config data xml as string)
    /// </summary>
    [DebuggerDisplay("{DisplayName}: {DisplayString()}")]
    public class ConfigData : IDisposable
    {
        /// <summary>
        /// Fixed tenant identifiers. SINGLE_TENANT_ID is the ConfigId every LoaderDatabase starts
        /// with, and FromDatabase keeps it unless a postfix is appended.
        /// </summary>
        public const string MASTER_TENANT_ID = "4D17CC4A-9E75-4DFE-82E6-9FB284155279";
        public const string SINGLE_TENANT_ID = "9A046980-2291-4A9A-A17F-CA5AF075FBDA";

        /// <summary>
        /// Short suffixes beginning with '-'. The factories append a unique_id_postfix to ConfigId,
        /// so POSTFIX_LICENSE on the single-tenant id keys the record as that id followed by
        /// "-lic".
        /// </summary>
        public const string POSTFIX_CLERK   = "-clk";
        public const string POSTFIX_LDIF    = "-ldif";
        public const string POSTFIX_LICENSE = "-lic";
        public const string POSTFIX_TENANT  = "-tnt";
        public const string POSTFIX_OBJACCESS  = "-oac";
        public const string POSTFIX_WORKCOPY  = "-wrk";

        /// <summary>
        /// Set once by the constructor and never replaced. The factories cast it to LoaderDatabase,
        /// which holds only when a database type was chosen.
        /// </summary>
        private Loader Loader_;
        private ConfigDataWatcher Watcher_;

        /// <summary>
        /// Text for the DebuggerDisplay attribute: the record key for a database loader or the path
        /// for a file loader.
        /// </summary>
        private string DisplayString()
        {
            if (Loader_ is LoaderDatabase l0) return "Tenant: " + l0.ConfigId;
            if (Loader_ is LoaderFile l1) return  "File: " + l1.Filename;
            return "<unknown loader>";
        }

        /// <summary>
        /// Takes type, display name, location and the locking flag from the General section of the
        /// INI, together with the given user name.
        /// </summary>
        public ConfigData(ConfigINI ini, string username) :
            this(ini.General.ConfigType,
                 ini.General.ConfigDisplayName,
                 ini.General.Config,
                 username, ini.General.MustLockConfig)
        {
        }

        /// <summary>
        /// username and must_lock reach only the file loader. The database loader takes the
        /// location as its connection string.
        /// </summary>
        public ConfigData(ConfigINI.GeneralConfig.EConfigType type,
                          string display_name,
                          string config_location,
                          string username,
                          bool must_lock)
        {
            switch (type) {
                case ConfigINI.GeneralConfig.EConfigType.File:
                    Loader_ = new LoaderFile(display_name, config_location, username, must_lock);
                    break;
                 case ConfigINI.GeneralConfig.EConfigType.DatabaseSecret:
                    if (! String.IsNullOrEmpty(config_location)) {
                        // The ref call replaces config_location with its decrypted form. The goto
                        // then builds a database loader from it. An empty or null location skips
                        // decryption.
                        new SellenorDBCrypt().Decrypt(ref config_location);
                    }
                    goto case ConfigINI.GeneralConfig.EConfigType.Database;
                case ConfigINI.GeneralConfig.EConfigType.Database:
                    // Starts with the OLE SQL Server type. The factories overwrite DatabaseType
                    // and UseSqlClient from their DatabaseConnection afterwards.
                    Loader_ = new LoaderDatabase(display_name, config_location, Root.DatabaseType.MsSqlServerOle);
                    break;
                default:
                    // Any type value not handled above falls back to a file loader.
                    Loader_ = new LoaderFile(display_name, config_location, username, must_lock);
                    break;
            }
        }

        /// <summary>
        /// Builds a loader from the connection string without locking. For database types it keys
        /// the loader by configid instead of the single-tenant default.
        /// </summary>
        public static ConfigData CreateForTenant(ConfigINI.GeneralConfig.EConfigType type,
                                                 DatabaseConnection connection,
                                                 string displayname,
                                                 string configid)
        {
            // configid is passed in the username position, so for a file loader it is the name the
            // file lock is taken under.
            ConfigData retval = new ConfigData(type, displayname,
                                               connection.ConnectionString, configid, false);  // must_lock
            // Overrides the constructor's default database type with the connection's own type and
            // client flag.
            if (type != ConfigINI.GeneralConfig.EConfigType.File)
            {
                LoaderDatabase loader = (LoaderDatabase)retval.Loader_;
                loader.ConfigId     = configid;
                loader.DatabaseType = connection.Type;
                loader.UseSqlClient = connection.UseSqlClient;
            }
            return retval;
        }

        /// <summary>
        /// Always builds a database loader through FromDatabase and then rekeys it. The postfix is
        /// appended after configid replaces the default id.
        /// </summary>
        public static ConfigData CreateForTenant(DatabaseConnection connection, string displayname, string configid,
                                                 string unique_id_postfix = null)
        {
            ConfigData retval = FromDatabase(displayname, connection);
            LoaderDatabase loader = (LoaderDatabase)retval.Loader_;
            loader.ConfigId     = configid;
            // A null postfix appends nothing. With configid "X" and POSTFIX_TENANT the record key
            // becomes "X-tnt".
            loader.ConfigId    += unique_id_postfix ?? String.Empty;
            return retval;
        }

        /// <summary>
        /// Database loader keyed by SINGLE_TENANT_ID plus an optional postfix. The type and client
        /// flag are taken from the connection.
        /// </summary>
        public static ConfigData FromDatabase(string display_name, DatabaseConnection connection,
                                              string unique_id_postfix = null)
        {
            ConfigData retval = new ConfigData(ConfigINI.GeneralConfig.EConfigType.Database,
                                               display_name, connection.ConnectionString, String.Empty, true);
            LoaderDatabase loader = (LoaderDatabase)retval.Loader_;
            // ConfigId still holds SINGLE_TENANT_ID at this point, so only the postfix changes it.
            loader.ConfigId    += unique_id_postfix ?? String.Empty;
            loader.DatabaseType = connection.Type;
            loader.UseSqlClient = connection.UseSqlClient;
            return retval;
        }

        /// <summary>
        /// On success data holds the XML text and message is null. On failure data is null and
        /// message explains why.
        /// </summary>
        public bool Load(out string data, bool keep_lock, SellenorDuration timeout, out string message)
        {
            return Loader_.GetXmlData(out data, keep_lock, timeout, out message);
        }

        /// <summary>
        /// Options for the backup methods. Only the database loader reads MaxBackups, when it
        /// prunes older backup records.
        /// </summary>
        public class BackupParameters
        {
            /// <summary>
            /// Zero or less disables pruning. A positive value bounds how many backup records stay
            /// per ConfigId after a new one is added.
            /// </summary>
            public int MaxBackups { get; set; } = 5;
        }

        public bool Backup(bool keep_lock, SellenorDuration timeout, BackupParameters p, out string message)
        {
            // A null parameter object means the default limit of five.
            p = p ?? new BackupParameters();
            return Loader_.Backup(keep_lock, timeout, p, out message);
        }


        /// <summary>
        /// Stores a serialised copy of the given context rather than a copy of the currently stored
        /// document.
        /// </summary>
        public bool Backup(SellenorDBContext ctxToBackup, SellenorDuration timeout, BackupParameters p, out string message)
        {
            p = p ?? new BackupParameters();
            return Loader_.Backup(ctxToBackup, timeout, p, out message);
        }

        /// <summary>
        /// force skips the check against changes made since the last load or save.
        /// </summary>
        public bool Save(string data, bool keep_lock, SellenorDuration timeout, bool force, out string message)
        {
            return Loader_.SaveXmlData(data, keep_lock, timeout, force, out message);
        }

        /// <summary>
        /// Deletes the stored document for this loader's file or record key.
        /// </summary>
        public bool Remove(SellenorDuration timeout, out string message)
        {
            return Loader_.Remove(timeout, out message);
        }

        public bool Unlock()
        {
            return Loader_.Unlock();
        }

        /// <summary>
        /// True when the stored copy's modification time differs from the one remembered at the
        /// last load or save.
        /// </summary>
        public bool HasChanged(bool keep_lock)
        {
            return Loader_.HasChanged(keep_lock);
        }

        public bool Exists(bool keep_lock) {
            return Loader_.Exists(keep_lock);
        }

        /// <summary>
        /// For files this reports the holder of the file lock. For databases it reports only
        /// whether this instance has an open transaction.
        /// </summary>
        public bool IsLocked(out string locking_user)
        {
            return Loader_.IsLocked(out locking_user);
        }

        public bool HasLock => Loader_.HasLock;

        public SellenorDateTime LastModDate => Loader_.LastModDate;

        /// <summary>
        /// The watcher type follows the loader: file system events for files, polling for
        /// databases.
        /// </summary>
        public void StartWatcher(ConfigDataWatcher.Changed callback)
        {
            Watcher_ = Loader_.CreateWatcher(callback);
        }

        public void StopWatcher()
        {
            // Does nothing when no watcher was started.
            Watcher_?.Stop();
        }

        public void Dispose()
        {
            // Releases the loader's file lock or open transaction before the watcher is stopped.
            Loader_?.Dispose();
            Watcher_?.Dispose();
        }

        public string DisplayName => Loader_.DisplayName;

        public delegate void
        ProcessContext_Fct(SellenorDBContext ctx);

        /// <summary>
        /// Common contract of the two storage back ends. Results come back as a bool plus an out
        /// message, and LastModDate is the shared reference time for change detection.
        /// </summary>
        abstract class Loader : IDisposable
        {
            protected Loader(string display_name)
            {
                DisplayName = display_name;
            }

            public string DisplayName { get; private set; }

            public abstract ConfigDataWatcher CreateWatcher(ConfigDataWatcher.Changed callback);
            public abstract void Dispose();

            public abstract bool GetXmlData(out string data,
                                            bool keep_lock, SellenorDuration timeout, out string message);
            public abstract bool SaveXmlData(string data,
                                             bool keep_lock, SellenorDuration timeout, bool force, out string message);
            public abstract bool Backup(
                                        bool keep_lock, SellenorDuration timeout, BackupParameters p, out string message);
            public abstract bool Backup(
                                        SellenorDBContext ctxToBackup, SellenorDuration timeout, BackupParameters p, out string message);
            public abstract bool Remove(SellenorDuration timeout, out string message);

            /// <summary>
            /// Written by successful loads and saves, and reset to InvalidDateTime by Remove. Each
            /// save compares the stored copy against it.
            /// </summary>
            public SellenorDateTime LastModDate { get; protected set; }

            public abstract bool Unlock();
            public abstract bool IsLocked(out string locking_user);
            public abstract bool HasChanged(bool keep_lock);
            public abstract bool Exists(bool keep_lock);
            public abstract bool HasLock {get; }
        }

        sealed class LoaderFile : Loader
        {
            /// <summary>
            /// When set, reads and writes must obtain the file lock before touching the file.
            /// Remove needs the lock either way.
            /// </summary>
            readonly bool   MustLockConfig_;
            readonly string Filename_;
            readonly string Username_;

            public LoaderFile(string display_name, string filename, string username, bool must_lock_config) :
                base(display_name)
            {
                MustLockConfig_  = must_lock_config;
                Filename_ = filename;
                Username_ = username;
            }

            /// <summary>
            /// Returns at once when this user already holds the lock. Otherwise it waits up to
            /// timeout for SellenorFileLock.
            /// </summary>
            private bool TryLock(SellenorDuration timeout)
            {
                if( HasLock )
                    return true;
                return SellenorFileLock.TryLock(Filename_, Username_, timeout);
            }

            public string Filename => Filename_;

            public override bool GetXmlData(out string data, bool keep_lock, SellenorDuration timeout, out string message)
            {
                // Locking happens only when MustLockConfig_ is set. A lock already held by this
                // user is reused without waiting.
                if( MustLockConfig_ && !HasLock && !TryLock(timeout) )
                {
                    data    = null;
                    message = "Could not lock file '" + Filename_ + "' for reading.";
                    return false;
                }
                try
                {
                    Stopwatch w = Stopwatch.StartNew();
                    // The raw bytes are decoded as UTF-8, matching the encoding SaveXmlData
                    // writes.
                    byte[] data_raw = File.ReadAllBytes(Filename_);
                    Log.CSB.Debug($"Read {data_raw.Length} byte from file '{Filename_}' in {w.Elapsed}");
                    data  = Encoding.UTF8.GetString(data_raw);
                    // This write time is the reference that HasChanged and SaveXmlData compare
                    // against.
                    LastModDate = new SellenorDateTime(File.GetLastWriteTime(Filename_), true);
                }
                finally {
                    // Runs even when reading throws. With keep_lock false it calls
                    // SellenorFileLock.Unlock, including when no lock was taken in this call.
                    if( ! keep_lock )
                        SellenorFileLock.Unlock(Filename_, Username_);
                }
                message = null;
                return true;
            }

            public override bool SaveXmlData(string data, bool keep_lock, SellenorDuration timeout, bool force, out string message)
            {
                if( MustLockConfig_ && !HasLock && !TryLock(timeout) )
                {
                    message = "Could not lock file '" + Filename_ + "' for writing.";
                    return false;
                }
                // Unless forced, a write time that differs from the one recorded at the last load
                // or save refuses the save. The lock is then released exactly as after a
                // successful save.
                if( ! force && HasChanged(keep_lock) )
                {
                    if( ! keep_lock )
                        SellenorFileLock.Unlock(Filename_, Username_);
                    message = "Configuration changed since load at " + LastModDate.AsLOCAL().AsString(false, true) + "! Cannot save file.";
                    return false;
                }
                try
                {
                    Stopwatch w = Stopwatch.StartNew();
                    byte[] data_raw = Encoding.UTF8.GetBytes(data);
                    // WriteAllBytes replaces the whole file rather than appending.
                    File.WriteAllBytes(Filename_, data_raw);
                    Log.CSB.Debug($"Wrote {data_raw.Length} byte to file '{Filename_}' in {w.Elapsed}");
                    // Refreshing LastModDate here lets the next save from this instance pass the
                    // HasChanged check.
                    LastModDate = new SellenorDateTime(File.GetLastWriteTime(Filename_), true);
                }
                finally {
                    if( ! keep_lock )
                        SellenorFileLock.Unlock(Filename_, Username_);
                }
                message = null;
                return true;
            }
            /// <summary>
            /// Names the backup after the original file and the current time to the second. For
            /// main.xml this gives main#yyyy-MM-dd_HH-mm-ss.xml in the same directory.
            /// </summary>
            private string GenerateBackupFilename()
            {
                string file = Path.GetFileNameWithoutExtension(Filename_) + "#" +
                    SellenorDateTime.Now.AsFormattedString("yyyy-MM-dd_HH-mm-ss") + ".xml";
                return Path.Combine(Path.GetDirectoryName(Filename_), file);
            }
            public override bool Backup(bool keep_lock, SellenorDuration timeout, BackupParameters p, out string message)
            {
                string target = GenerateBackupFilename();
                // File.Copy without overwrite throws when a backup with the same second-resolution
                // name already exists. No lock is taken for the copy.
                File.Copy(Filename_, target);
                message = null;
                return true;
            }
            public override bool Backup(SellenorDBContext ctxToBackup, SellenorDuration timeout, BackupParameters p, out string message)
            {
                string target = GenerateBackupFilename();
                // Writes the context as XML into the timestamped backup file through a
                // SellenorDBCrypt engine instead of copying the current file.
                SellenorDBSerializerXML.SerializeToFile(ctxToBackup, new SellenorDBCrypt(), target, true);
                message = null;
                return true;
            }
            public override bool Remove(SellenorDuration timeout, out string message)
            {
                // Removing needs the lock whatever MustLockConfig_ says. The lock stays held
                // afterwards until Unlock or Dispose.
                if( ! HasLock && ! TryLock(timeout))
                {
                    message = "Could not lock file '" + Filename_ + "' for removing.";
                    return false;
                }
                File.Delete(Filename_);
                // No file remains to compare against, so the reference time is cleared.
                LastModDate = SellenorDateTime.InvalidDateTime;
                message = null;
                return true;
            }
            public override bool Unlock()
            {
                // Without a lock there is nothing to release, which counts as success.
                if (! HasLock) return true;
                return SellenorFileLock.Unlock(Filename_, Username_);
            }

            public override bool IsLocked(out string locking_user)
            {
                // Reports whoever holds the file lock, which may be another user. HasLock checks
                // only this instance's user.
                return SellenorFileLock.GetLockingUser(Filename_, out locking_user);
            }

            public override bool HasChanged(bool keep_lock)
            {
                SellenorDateTime filetime = new SellenorDateTime(File.GetLastWriteTime(Filename_), true);
                // Compares the file's current write time with the time recorded at the last load
                // or save.
                return ! LastModDate.IsEqual(filetime, true);
            }

            public override bool Exists(bool keep_lock)
            {
                return File.Exists(Filename_);
            }

            public override ConfigDataWatcher CreateWatcher(ConfigDataWatcher.Changed callback)
            {
                return new ConfigDataWatcher.File(Filename_, callback);
            }

            public override void Dispose()
            {
                Unlock();
            }

            /// <summary>
            /// Asks the lock store whether this file is locked under this instance's user name.
            /// </summary>
            public override bool HasLock => SellenorFileLock.HasLock(Filename_, Username_);
        }

        /// <summary>
        /// Stores the document as a record keyed by ConfigId. The lock here is the open transaction
        /// in Database_. Calls with keep_lock false roll it back after reads or commit it after
        /// writes, and then drop it.
        /// </summary>
        sealed class LoaderDatabase : Loader, ConfigDataWatcher.IConfigDataDatabaseProvider
        {
            public string               ConfigId   { get; set; } = SINGLE_TENANT_ID;
            readonly string             ConnectionString_;
            /// <summary>
            /// Non-null only while a transaction opened by OpenDatabase is held. Later calls reuse
            /// it instead of opening a new one.
            /// </summary>
            SellenorDBDatabaseDB             Database_;
            string                      _PWD_PREFIX = "pwd=";
            internal bool               UseSqlClient { get; set; }
            internal Root.DatabaseType  DatabaseType { get; set; }

            public LoaderDatabase(string display_name, string connection_string, Root.DatabaseType t) :
                base(display_name)
            {
                ConnectionString_ = connection_string;
                DatabaseType = t;
            }

            /// <summary>
            /// Masks password values before a connection string goes into an error message.
            /// "Server=a; Password=abc" becomes "Server=a; Password=***".
            /// </summary>
            private string GetConnectionStringForLogging()
            {
                List<string> result = new List<string>();
                foreach (string s in ConnectionString_.Split(';'))
                {
                    string trimmed = s.TrimStart();
                    if (trimmed.StartsWith(_PWD_PREFIX, StringComparison.InvariantCultureIgnoreCase) ||
                        trimmed.StartsWith("password=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The index is taken in the untrimmed segment, so leading spaces and the
                        // key stay intact. Only the characters after the first '=' become
                        // asterisks.
                        int value_start = s.IndexOf('=') + 1;
                        string censored = s.Substring(0, value_start) +
                                          new string('*', s.Length - value_start);
                        result.Add(censored);
                    }
                    else
                        result.Add(s);
                }
                return String.Join(";", result);
            }

            public override bool GetXmlData(out string data, bool keep_lock, SellenorDuration timeout, out string message)
            {
                Stopwatch w = Stopwatch.StartNew();
                // Reuses a transaction kept by an earlier keep_lock call. Otherwise it opens one
                // with LockOnLoad set to keep_lock.
                Database_ = Database_ ?? OpenDatabase(keep_lock);
                SellenorDBContext ctx = Database_.CreateContext();
                TC.ConfigData object_ = GetConfigurationObject(ctx);
                if (object_ == null)
                {
                    data = null;
                    message = "Could not access configuration in database with connection string '" +
                        GetConnectionStringForLogging() + "'!";
                    return false;
                }
                string db_name = Database_.DisplayName;
                // The access was read-only, so releasing the lock means rolling back.
                if (! keep_lock)
                {
                    Database_.Rollback();
                    Database_ = null;
                }
                // The record's own modification time becomes the reference for later saves and
                // HasChanged.
                LastModDate = object_.LastModDate;
                data  = object_.XmlData;
                Log.CSB.Debug($"Read {data.Length} chars from database '{db_name}' in {w.Elapsed}");
                message = null;
                return true;
            }

            public override bool SaveXmlData(string data, bool keep_lock, SellenorDuration timeout, bool force, out string message)
            {
                // Opened with keep_lock true regardless of the argument. Whether the transaction
                // survives is decided at the end of the method.
                Database_ = Database_ ?? OpenDatabase(true);
                SellenorDBContext ctx = Database_.CreateContext();
                TC.ConfigData object_ = GetConfigurationObject(ctx);
                // If no record exists yet, one is created under ConfigId and no change check
                // applies. Otherwise a stored time that differs from LastModDate refuses the save
                // unless force is set, and with keep_lock false the transaction is rolled back.
                if (object_ == null)
                {
                    object_ = Contexts.CreateInstance<TC.ConfigData>(ctx);
                    object_.UniqueId = ConfigId;
                }
                else if (! force && ! LastModDate.IsEqual(object_.LastModDate, true))
                {
                    if (! keep_lock)
                        Unlock();
                    message = "Configuration changed since load at " +
                        LastModDate.AsLOCAL().AsString(false, true) + "! Cannot save to DB.";
                    return false;
                }

                object_.XmlData = data;
                Stopwatch w = Stopwatch.StartNew();
                // The update stays pending in the open transaction until a Commit, either the one
                // below or a later committing call. Unlock or Dispose roll it back.
                object_.DBContext.UpdateEntity(object_);
                Log.CSB.Debug($"Wrote {data.Length} chars to database '{Database_.DisplayName}' in {w.Elapsed}");

                if (! keep_lock)
                {
                    Database_.Commit();
                    Database_ = null;
                }

                // Read back from the record after the update, so the next save from this instance
                // compares against its own write.
                LastModDate = object_.LastModDate;
                message = null;
                return true;
            }

            /// <summary>
            /// Keeps room for one new backup record. With maxBackups 5 and 7 stored backups, nr is
            /// 7 - 5 + 1 = 3. The first three rows in SelectBackups' LastModDate order are deleted,
            /// leaving four.
            /// </summary>
            private void
            RemoveOldBackups(SellenorDBContext ctx,
                             int maxBackups)
            {
                SellenorDBCollection<TC.ConfigData>    datasets;
                ctx.LoadEntities(out datasets, SelectBackups());
                if (maxBackups > 0 && datasets.Count >= maxBackups)
                {
                    // delete the old ones
                    int nr = datasets.Count - maxBackups + 1;
                    foreach (var data in datasets.Take(nr))
                        ctx.DeleteEntity(data);
                }
            }

            /// <summary>
            /// Copies the current record to a new record keyed by NewBackupIdentifier, after
            /// pruning older backups within the same transaction.
            /// </summary>
            public override bool Backup(bool keep_lock, SellenorDuration timeout, BackupParameters p, out string message)
            {
                Stopwatch w = Stopwatch.StartNew();
                p = p ?? new BackupParameters();
                Database_ = Database_ ?? OpenDatabase(true);
                SellenorDBContext ctx = Database_.CreateContext();
                SellenorDBCollection<TC.ConfigData>    datasets;
                // Uses the same exact-key filter as GetConfigurationObject, but without its OleDb
                // exception handling.
                ctx.LoadEntities(out datasets, selectCurrent());
                // otherwise no backup since it cannot exist in DB.
                // but be tolerant and not produce an error
                if (datasets.Count == 0) {
                    // A missing current record gives a true result together with a non-null
                    // message, so a message alone does not signal failure.
                    message = "Current configuration for identifier '" + ConfigId + "' was not found. No backup necessary.";
                    return true;
                }

                TC.ConfigData curr_object = datasets[0];

                // Pruning runs before the copy is added, so with the default limit the table ends
                // up with at most five backups.
                RemoveOldBackups(ctx, p.MaxBackups);

                // The copy receives its own backup key, so the current record itself stays
                // unchanged.
                TC.ConfigData object_ = Contexts.CopyToContext(ctx, curr_object, 7L, false);
                object_.UniqueId = NewBackupIdentifier;
                ctx.UpdateEntity(object_);

                if( ! keep_lock )
                {
                    Database_.Commit();
                    Database_ = null;
                }
                message = null;
                Log.CSB.Debug($"ConfigData object '{curr_object.UniqueId}' ({curr_object.ObjectID}) " +
                              $"backupped to '{object_.UniqueId}' ({object_.ObjectID}) in {w.Elapsed}");
                return true;
            }


            /// <summary>
            /// Stores the serialised context as a new backup record. This overload prunes and then
            /// always commits and releases the transaction, whatever keep_lock earlier calls used.
            /// </summary>
            public override bool Backup(SellenorDBContext ctxToBackup, SellenorDuration Timeout, BackupParameters p, out string message)
            {
                p = p ?? new BackupParameters();
                Database_ = Database_ ?? OpenDatabase(true);
                SellenorDBContext ctx = Database_.CreateContext();
                SellenorDBSerializerXML.Options opts = new SellenorDBSerializerXML.Options
                { DateAsLocal = false, ChangedOnly = false, CryptEngine = new SellenorDBCrypt() };

                RemoveOldBackups(ctx, p.MaxBackups);

                TC.ConfigData object_ = Contexts.CreateInstance<TC.ConfigData>(ctx);
                object_.UniqueId = NewBackupIdentifier;
                // The whole context is serialised, not only changed entities, with dates left
                // non-local and a SellenorDBCrypt engine.
                object_.XmlData =  SellenorDBSerializerXML.SerializeToString(ctxToBackup, opts);
                ctx.UpdateEntity(object_);

                // Commits unconditionally, so any change still pending from an earlier keep_lock
                // call on this loader is committed as well.
                Database_.Commit();
                Database_ = null;

                message = null;
                return true;
            }

            public override bool Remove(SellenorDuration timeout, out string message)
            {
                Database_   = Database_ ?? OpenDatabase(true);
                SellenorDBSelector            selector_;
                selector_ = new SellenorDBSelector( true);
                // Matches UniqueId exactly, so backup records, whose keys are ConfigId followed by
                // '+', survive the delete.
                selector_.AddNode(SellenorDBFilter.F(TC.ConfigData.MemberSchema.UniqueId, ConfigId));
                Database_.Delete(TC.ConfigData.ClassSchema, selector_);
                Database_.Commit();
                Database_   = null;
                LastModDate = SellenorDateTime.InvalidDateTime;
                message = null;
                return true;
            }

            public override bool Unlock()
            {
                // Rolls back whatever the held transaction contains, including saves made with
                // keep_lock, and always reports success.
                if( Database_ != null ) Database_.Rollback();
                Database_ = null;
                return true;
            }

            public override bool IsLocked(out string locking_user)
            {
                // No user information exists for databases. The result is only whether this
                // instance holds a transaction.
                locking_user = "--Not available on Databases--";
                return HasLock;
            }

            /// <summary>
            /// Opens or reuses a transaction, compares the record's time with LastModDate, and
            /// releases the transaction unless keep_lock is set.
            /// </summary>
            public override bool HasChanged(bool keep_lock)
            {
                Database_   = Database_ ?? OpenDatabase(true);
                SellenorDBContext ctx      = Database_.CreateContext();
                TC.ConfigData object_ = GetConfigurationObject(ctx);
                if( ! keep_lock )
                {
                    Database_.Rollback();
                    Database_ = null;
                }
                // A missing record counts as unchanged.
                if( object_ == null )
                {
                    Database_?.Rollback();
                    Database_ = null;
                    return false;
                }
                if (LastModDate.IsEqual(object_.LastModDate,true)) {
                    return false;
                }
                return true;

            }
            
            /// <summary>
            /// Looks up the record by ConfigId and then releases the transaction unless keep_lock
            /// is set.
            /// </summary>
            public override bool Exists(bool keep_lock)
            {
                Database_   = Database_ ?? OpenDatabase(true);
                SellenorDBContext ctx      = Database_.CreateContext();
                TC.ConfigData object_ = GetConfigurationObject(ctx);
                if( ! keep_lock )
                {
                    Database_.Rollback();
                    Database_ = null;
                }
                return object_ != null;
            }

            public override ConfigDataWatcher CreateWatcher(ConfigDataWatcher.Changed callback)
            {
                return new ConfigDataWatcher.Database(this, callback);
            }

            public override void Dispose()
            {
                // Pending changes are rolled back before the connection closes, so anything not
                // yet committed is lost.
                if( Database_ != null ) Database_.Rollback();
                Database_?.Close();
            }

            /// <summary>
            /// An open transaction in Database_ is what counts as holding the lock.
            /// </summary>
            public override bool HasLock => Database_?.IsTransaction ?? false;

            /// <summary>
            /// Used by the database watcher to read the current record's modification time.
            /// </summary>
            public TC.ConfigData ConfigurationObject {
                get {
                    // Uses the held transaction when there is one. Otherwise it opens a database
                    // without LockOnLoad that is never stored in Database_, so each such call
                    // opens its own.
                    SellenorDBContext ctx      = (Database_ ?? OpenDatabase(false)).CreateContext();
                    return GetConfigurationObject(ctx);
                }
            }

            /// <summary>
            /// Creates, names and opens a database for ConfigType, ConnectionString_ and
            /// UseSqlClient, then starts a ReadCommitted transaction. Every caller therefore holds
            /// a transaction until it commits or rolls back.
            /// </summary>
            private SellenorDBDatabaseDB OpenDatabase(bool keep_lock)
            {
                SellenorDBDatabaseDB database_ = SellenorDBDatabaseDBServices.CreateDB(
                    DatabaseServices.GetConfigByType(DatabaseType, ConnectionString_,UseSqlClient));
                database_.DisplayName = "Config of " + ConfigId;
                database_.LockOnLoad = keep_lock;
                // The schema set is registered on each new database before it is opened.
                Root.RegisterSchema(database_.SchemaSet);

                database_.Open();
                database_.StartTransaction(IsolationLevel.ReadCommitted);
                return database_;
            }
            /// <summary>
            /// Returns the record whose UniqueId equals ConfigId, or null when none exists.
            /// </summary>
            private TC.ConfigData GetConfigurationObject(SellenorDBContext ctx) {
                Stopwatch            w      = Stopwatch.StartNew();
                SellenorDBSelector        selector_;
                selector_ = new SellenorDBSelector( true);
                selector_.AddNode(SellenorDBFilter.F(TC.ConfigData.MemberSchema.UniqueId, ConfigId));
                SellenorDBCollection<TC.ConfigData> datasets;
                try {
                    ctx.LoadEntities(out datasets, selector_);
                }
                catch (System.Data.OleDb.OleDbException) {
                    // An OLE DB failure while loading is reported the same way as a missing
                    // record.
                    return null;
                }
                if (datasets.Count == 0 ) {
                    return null;
                }
                // If several records share the key, the first one in load order is used.
                TC.ConfigData result = datasets[0];

                Log.CSB.Debug($"ConfigData object loaded in {w.Elapsed}");
                return result;
            }
            /// <summary>
            /// Selects this key's backup records, sorted by LastModDate, which RemoveOldBackups
            /// prunes from the front.
            /// </summary>
            private SellenorDBSelector SelectBackups()
            {
                SellenorDBSelector selector = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
                selector.AddNode(SellenorDBSort.S(SellenorDBEntity.MemberSchema.LastModDate, true));
                // The LIKE pattern matches keys that start with ConfigId followed by '+', which is
                // the form NewBackupIdentifier produces.
                selector.AddNode(SellenorDBFilter.F(TC.ConfigData.MemberSchema.UniqueId, ConfigId + "+%", SellenorDBFilter.Compare.LIKE));
                return selector;
            }

            private SellenorDBSelector
            selectCurrent()
            {
                SellenorDBSelector selector_;
                selector_ = new SellenorDBSelector(true);
                selector_.AddNode(SellenorDBFilter.F(TC.ConfigData.MemberSchema.UniqueId, ConfigId));
                return selector_;
            }

            /// <summary>
            /// ConfigId, a '+', and the hash code of the current UTC time in hexadecimal digits.
            /// </summary>
            private string NewBackupIdentifier => $"{ConfigId}+{SellenorDateTime.UtcNow.GetHashCode():X}";
        }
    }
}
