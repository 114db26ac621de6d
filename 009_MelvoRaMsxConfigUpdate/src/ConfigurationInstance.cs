/*
 * Wraps a configuration database context for update runs. When a ConfigData source is present, it
 * loads the configuration XML, builds a fresh context from it, and caches the schema version,
 * minimum FE/BE versions and language read from that context; otherwise it reads these straight
 * from a caller-supplied context. The version setters update the cached value and write it into
 * the context through CfgHelper. SaveConfig serializes the context back to XML and passes it to
 * the ConfigData source, which only exists on non-context-only instances. CurrentIssueFixer runs a
 * fixed list of update-step fixes against a tenant context.
 */
using System;
using Version = System.Version;
using System.Reflection;

using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Gemini.ToolConfiguration;
using static MelvoRa.Gemini.ToolConfiguration.SellenorDBIdManagerClassID;
using TC;

using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.ConfigData.Tenant;
using MelvoRa.Msx.Application;

namespace MelvoRa.Msx.ConfigUpdate
{
    internal class ConfigurationInstance
    {
        /// <summary>
        /// Null marks a context-only instance: ReadConfig then skips loading, and SaveConfig
        /// throws.
        /// </summary>
        private Msx.ConfigData.ConfigData ConfigData_ = null;
        /// <summary>
        /// Default user name, kept when _Init receives a null or empty name.
        /// </summary>
        private string Username_ = "ConfigUpdate (" + Environment.MachineName + ")";
        /// <summary>
        /// Every constructor overwrites this default.
        /// </summary>
        private Cymerel.SellenorDuration _TimeOut = Cymerel.SellenorDuration.FromSeconds(5.0);

        /// <summary>
        /// Context-only instance: ReadConfig reads versions and language directly from ctx, and
        /// SaveConfig will throw.
        /// </summary>
        internal ConfigurationInstance(SellenorDBContext ctx, Cymerel.SellenorDuration timeout)
        {
            context = ctx;
            ConfigData_ = null;
            _TimeOut = timeout;
            ReadConfig();
        }

        /// <summary>
        /// ReadConfig loads from cfg and replaces the context with one built from the loaded XML.
        /// </summary>
        internal ConfigurationInstance(Msx.ConfigData.ConfigData cfg, Cymerel.SellenorDuration timeout)
        {
            ConfigData_ = cfg;
            _TimeOut = timeout;
            ReadConfig();
        }

        internal ConfigurationInstance(string Username, Cymerel.SellenorDuration TimeOut, string ConfigFile, bool? MustLockFile = null)
        {
            _Init(Username, TimeOut, ConfigFile, MustLockFile);
        }

        internal ConfigurationInstance(string Username, Cymerel.SellenorDuration TimeOut)
        {
            _Init(Username, TimeOut);
        }

        /// <summary>
        /// Builds the ConfigData source, either from an explicit file or from INI settings, then
        /// loads it through ReadConfig.
        /// </summary>
        private void _Init(string Username, Cymerel.SellenorDuration TimeOut, string ConfigFile = null, bool? MustLockFile = null)
        {
            if (!string.IsNullOrEmpty(Username))
            {
                // empty Username keeps the default
                Username_ = Username;
            }
            _TimeOut = TimeOut;

            ConfigINI ini = new ConfigINI();
            if (!string.IsNullOrEmpty(ConfigFile))
            {
                // A null MustLockFile falls back to the INI setting General.MustLockConfig, and
                // the file path is passed as both the second and third argument.
                ConfigData_ = new Msx.ConfigData.ConfigData(ConfigINI.GeneralConfig.EConfigType.File, ConfigFile, ConfigFile, Username_, MustLockFile.HasValue ? MustLockFile.Value : ini.General.MustLockConfig);
            }
            else
            {
                ConfigData_ = new Msx.ConfigData.ConfigData(ini, Username_);
            }
            ReadConfig();
        }

        internal bool IsLocked(out string LockingUser)
        {
            LockingUser = null;
            // With no ConfigData source, this reports not locked and LockingUser stays null.
            return ConfigData_?.IsLocked(out LockingUser) ?? false;
        }

        internal bool HasLock()
        {
            return ConfigData_?.HasLock ?? false;
        }

        internal bool Backup(out String message)
        {
            return ConfigData_.Backup(true, _TimeOut, null, out message);
        }

        internal string DisplayName
        {
            get
            {
                // Context-only instances report "(live)".
                return ConfigData_?.DisplayName ?? "(live)";
            }
        }

        internal SellenorDBContext Context
        {
            get
            {
                return context;
            }
        }

        internal Version VersionConfig
        {
            get
            {
                return versionConfig;
            }
            set
            {
                // The cached field is updated first, then the value is written into the context,
                // so the getter does not re-read it.
                versionConfig = value;
                CfgHelper.SaveSchemaVersion(context, value);
            }
        }

        internal Version VersionMinFE
        {
            get
            {
                return versionMinFE;
            }
            set
            {
                versionMinFE = value;
                CfgHelper.SaveMinFEVersion(context, value);
            }
        }

        internal Version VersionMinBE
        {
            get
            {
                return versionMinBE;
            }
            set
            {
                versionMinBE = value;
                CfgHelper.SaveMinBEVersion(context, value);
            }
        }

        internal Version VersionFrom
        {
            get
            {
                return versionFrom;
            }
            set
            {
                versionFrom = value;
                // ReadConfig never fills versionFrom, so the getter returns null until this setter
                // runs.
                CfgHelper.CreateOrUpdateVersionFrom(context, value);
            }
        }

        internal string Language { get; private set; }

        internal bool IsSingleConfig
        {
            get
            {
                // The context is queried on every access, with no caching.
                return TenantServices.IsSingleConfigType(context);
            }
        }

        internal bool IsMultiTenantConfig
        {
            get
            {
                return !IsSingleConfig;
            }
        }

        internal bool IsTenantConfigType()
        {
            return TenantServices.IsTenantConfigType(context);
        }

        internal bool IsMasterConfigType()
        {
            return TenantServices.IsMasterConfigType(context);
        }

        internal bool IsServerConfigType()
        {
            return TenantServices.IsServerConfigType(context);
        }

        public Cymerel.SellenorDuration TimeOut { get; }

        private void ReadConfig()
        {
            if (ConfigData_ != null)
            {
                // The current lock state is passed through, so loading keeps whatever lock the
                // instance already holds.
                if (!ConfigData_.Load(out string config_data, ConfigData_.HasLock, _TimeOut, out string error))
                {
                    throw new LoadConfigurationException(error);
                }

                SellenorDBDatabaseXML db = new SellenorDBDatabaseXML(config_data, null);

                db.CryptEngine = new SellenorDBCrypt();

                // The schema set is registered before the database is opened and the context is
                // created.
                TC.Root.RegisterSchema(db.SchemaSet);

                // the user must provide IdManager for cfg-context, too
                db.Open();
                SellenorDBContext ctx = db.CreateContext();
                ctx.IdManagerProvider = new Provider(ctx);
                ctx.CacheAllSchemata(true);
                // The database is closed once the context exists; from then on the context is used
                // on its own.
                db.Close();

                context = ctx;
            }

            // This runs for both paths, reading from either the newly built context or the
            // supplied one.
            versionConfig = CfgHelper.ReadSchemaVersion(context);
            versionMinFE = CfgHelper.ReadMinFEVersion(context);
            versionMinBE = CfgHelper.ReadMinBEVersion(context);

            Language = CfgHelper.ReadLanguageInfo(context);

        }

        internal void SaveConfig(SellenorDBSerializerXML.Options opt = null, bool? keep_lock = null)
        {
            if (ConfigData_ == null)
            {
                throw new SaveConfigurationException("Cannot save configuration. It is context only.");
            }

            string data = GetConfigAsXMLString(opt);

            // A null keep_lock keeps the current lock state.
            if (!ConfigData_.Save(data, keep_lock ?? ConfigData_.HasLock, _TimeOut, false, out string error))
            {
                throw new SaveConfigurationException(error);
            }
        }

        internal string GetConfigAsXMLString(SellenorDBSerializerXML.Options opt = null)
        {
            return GetConfigAsXMLString(this.Context, opt);
        }

        internal static string GetConfigAsXMLString(SellenorDBContext ctx, SellenorDBSerializerXML.Options opt = null)
        {
            // Default serializer, replaced when the caller passes options or when the context is a
            // tenant configuration.
            SellenorDBSerializerXML ser = new SellenorDBSerializerXML(true);
            if (opt != null)
            {
                ser = new SellenorDBSerializerXML(opt);
            }
            else if (TenantServices.IsTenantConfigType(ctx))
            {
                // For tenant configurations, master ids are included in the output.
                ser = new SellenorDBSerializerXML(new SellenorDBSerializerXML.Options { IgnoreMasterId = false });
            }

            ((ISerializer)ser).CryptEngine = new SellenorDBCrypt();
            MelvoRa.Gemini.Serializer.Services.Serialize(ser, ctx);
            return MelvoRa.Gemini.Serializer.xml.Services.ToString(ser.Document);
        }


        internal void AddUpdateConfigTag(Version versionFrom, Version versionTo)
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;

            string description = $"{version.ToString(4)}: Updated {versionFrom.ToString(2)}.1 to {versionTo.ToString(2)}.1 - done by C#";
            ConfigTagServices.AddConfigTag(this.Context, TC.Root.ConfigTagKey.Updated, description, "Updated");
        }

        private Version versionConfig = null;
        private Version versionMinFE = null;
        private Version versionMinBE = null;
        private Version versionFrom = null;
        private SellenorDBContext context;
    }

    public class CurrentIssueFixer
    {
        public static void ForTenant(SellenorDBContext ctx, Cymerel.Util.IReport report)
        {
            // Schema caching is set before the scope opens, so the fixes below run against the
            // cached data.
            ctx.CacheAllSchemata(false);
            // The using block disposes the scope object after the four fixes complete or throw;
            // the fixes run in the order listed.
            using (new SellenorDBContext.CachedOnly(ctx, true))
            {
                GROUP.UpdateStep_190_191.BugFix19501(ctx, report);
                GROUP.UpdateStep_190_191.BugFix19522(ctx, report);
                GROUP.UpdateStep_232_240.Bugfix23108(ctx, report);
                GROUP.UpdateStep_242_243.RemoveConnectJobsAndEngines(ctx, report);
            }
        }
    }
}
