/*
 * Drives a configuration update. It loads the current configuration and a reference configuration
 * into ConfigurationInstance objects, checks whether and how far the current one may be updated,
 * and then applies bugfixes and version update steps through an Import built from both contexts.
 * One of the Init overloads must run first. The string-based overload builds the current
 * configuration before the reference one, because finding the reference file needs the current
 * configuration's language and location. RunUpdate then validates, backs up, takes either the
 * bugfix-only path or the step path, and saves on request, while subclasses supply the update
 * steps and the global bugfixes.
 */
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Msx.Application;
using MelvoRa.Msx.ConfigUpdate.ImportServices;
using MelvoRa.Msx.ConfigUpdate.Support;
using System;
using Version = System.Version;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Msx.ConfigData;

namespace MelvoRa.Msx.ConfigUpdate
{
    /// <summary>
    /// Driver class for command-line parameters
    /// </summary>
    internal abstract class UpdateRunner
    {
        /// <summary>
        /// Built by every Init overload from the current configuration and the subclass's
        /// CollectBugfixes result; RunUpdate uses it only on the full step path.
        /// </summary>
        private BugfixApplier _bugfixApplier;
        /// <summary>
        /// Configuration being updated; null until an Init overload or SetConfigFiles succeeds, and
        /// while it is null most members throw NotInitializedException or return default values.
        /// </summary>
        protected ConfigurationInstance _ciCurrentConfig = null;
        /// <summary>
        /// Second configuration handed to Import together with the current one; RunUpdate refuses
        /// to run while it is null.
        /// </summary>
        protected ConfigurationInstance _ciReferenceConfig = null;
        protected IReport _report = null;
        /// <summary>
        /// Set only through SetDbVersion.
        /// </summary>
        protected DBConnection.Version _dbVersion;
        /// <summary>
        /// Becomes true only in the string-based Init, when at least one of config file, reference
        /// file or code path is non-empty.
        /// </summary>
        protected bool _ConfigFilesExternallySet;

        /// <summary>
        /// Null until the string-based Init sets it; the other Init overloads pass whatever value
        /// it holds into ConfigurationInstance.
        /// </summary>
        protected SellenorDuration _Timeout = null;
        protected string _Username = string.Empty;

        /// <summary>
        /// Application version for debug builds.
        /// </summary>
        private const string APP_DEBUG_VERSION = "25.0.0.0";

        /// <summary>
        /// Negative result codes of ValidateUpdateConditions; 0 means an update is needed and may
        /// proceed, so none of these values may be 0.
        /// </summary>
        public enum UpdateCheckResult
        {
            NoUpdateNecessary = -9000,
            UnsupportedConfig = -9010,
            UnsupportedFrontend = -9020,
            UnsupportedLanguage = -9030,
            NotInitialized = -9999
        }

        /// <summary>
        /// Fills the given list with every update step the subclass knows; the list order is the
        /// order in which RunUpdate tries the steps.
        /// </summary>
        protected abstract void GetAllUpdateSteps(ref List<UpdateStep> updateSteps);

        /// <summary>
        /// Bugfixes keyed by identifier, handed to a new BugfixApplier in each Init overload.
        /// </summary>
        protected abstract IReadOnlyDictionary<string, UpdateStep.Bugfix> CollectBugfixes();

        /// <summary>
        /// When true, ValidateUpdateConditions skips the language match between current and
        /// reference configuration.
        /// </summary>
        public bool IgnoreLanguage { get; set; }

        /// <summary>
        /// Passed unchanged to SaveConfig at the end of RunUpdate.
        /// </summary>
        public bool? KeepLockOnSave { get; set; }

        /// <summary>
        /// When true, RunUpdate skips the backup; otherwise a failed backup ends the update before
        /// anything is changed.
        /// </summary>
        public bool NoBackup { get; set; }

        /// <summary>
        /// Read by CalculateRefConfig for its fixed data folder.
        /// </summary>
        protected ConfigINI _registry = new ConfigINI();

        /// <summary>
        /// Default ctor
        /// </summary>
        /// <param name="Report"></param>
        protected UpdateRunner(IReport Report)
        {
            _report = Report;
            _ConfigFilesExternallySet = false;
        }

        /// <summary>
        /// Initialize update
        /// </summary>
        /// <param name="ctx"></param>
        /// <param name="cfg_ref"></param>
        internal void Init(SellenorDBContext ctx, ConfigData.ConfigData cfg_ref)
        {
            _ciCurrentConfig = new ConfigurationInstance(ctx, _Timeout);
            DebugWrite($"Using config ConfigurationInstance '{_ciCurrentConfig.DisplayName}'...");
            _ciReferenceConfig = new ConfigurationInstance(cfg_ref, _Timeout);
            DebugWrite($"Using config ConfigurationReferenceInstance '{cfg_ref.DisplayName}'...");
            _bugfixApplier = new BugfixApplier(_ciCurrentConfig, CollectBugfixes(), _report);
        }

        /// <summary>
        /// Initialize update
        /// </summary>
        /// <param name="cfg"></param>
        /// <param name="cfg_ref"></param>
        internal void Init(ConfigData.ConfigData cfg, ConfigData.ConfigData cfg_ref)
        {
            _ciCurrentConfig = new ConfigurationInstance(cfg, _Timeout);
            DebugWrite($"Using config ConfigurationInstance '{cfg.DisplayName}'...");
            _ciReferenceConfig = new ConfigurationInstance(cfg_ref, _Timeout);
            DebugWrite($"Using config ConfigurationReferenceInstance '{cfg_ref.DisplayName}'...");
            _bugfixApplier = new BugfixApplier(_ciCurrentConfig, CollectBugfixes(), _report);
        }

        /// <summary>
        /// User and timeout are set first because both go into the ConfigurationInstance
        /// constructors that follow. The reference configuration is created after the current one
        /// since its file may be derived from the current configuration's language and path; either
        /// step throws NotInitializedException when no instance results.
        /// </summary>
        internal void Init(string Username, long TimeoutMilliseconds, string ConfigFile, string RefConfig, string CodePath)
        {
            _Username = Username;
            _Timeout = SellenorDuration.FromMilliseconds(TimeoutMilliseconds);

            CreateCIConfig(ConfigFile);
            CreateCIRefConfig(RefConfig, CodePath);
            _bugfixApplier = new BugfixApplier(_ciCurrentConfig, CollectBugfixes(), _report);
            if (!string.IsNullOrEmpty(ConfigFile) || !string.IsNullOrEmpty(RefConfig) || !string.IsNullOrEmpty(CodePath))
            {
                _ConfigFilesExternallySet = true;
            }
        }

        /// <summary>
        /// Instantiate property <see cref="_ciCurrentConfig"/>
        /// </summary>
        /// <param name="configFile"></param>
        private void CreateCIConfig(string configFile)
        {
            DebugWrite($"Start: CreateCIConfig('{configFile}')");

            // Without a file name the instance is built from user and timeout alone. When a name
            // is given but the file is missing, neither branch runs, so an instance set by an
            // earlier call is kept and the check below throws only if none exists.
            if (string.IsNullOrEmpty(configFile))
            {
                DebugWrite($"No config file set - creating from registry");
                _ciCurrentConfig = new ConfigurationInstance(_Username, _Timeout);
                DebugWrite($"Config ConfigurationInstance successfully created '{_ciCurrentConfig.DisplayName}'...");
            }
            else if (DoesFileExist(configFile))
            {
                DebugWrite($"Trying to instantiate config ConfigurationInstance '{configFile}' ...");
                _ciCurrentConfig = new ConfigurationInstance(_Username, _Timeout, configFile, null);
                DebugWrite($"Config ConfigurationInstance successfully created '{configFile}'...");
            }

            if (null == _ciCurrentConfig)
            {
                throw new NotInitializedException("ConfigurationInstance could not created");
            }
        }

        /// <summary>
        /// Checks "ReferenceConfig" and, if <see langword="null"/>, tries to calculate file names
        /// </summary>
        /// <param name="RefConfig"></param>
        /// <param name="codePath"></param>
        /// <returns>Reference config file name or <see langword="null"/> if no reference config defined</returns>
        private string GetRefConfigFile(string RefConfig, string codePath)
        {
            DebugWrite($"Start: GetRefConfigFile('{RefConfig}', '{codePath}')");
            // An explicitly given reference file wins; otherwise the name is derived. If
            // derivation fails, the empty or null input is returned, which DoesFileExist then
            // reports as missing.
            if (string.IsNullOrEmpty(RefConfig))
            {
                // The derivation reads the current configuration's language and DisplayName, so
                // without it an empty name is returned.
                if (null == _ciCurrentConfig)
                {
                    DebugWrite($"!!!ERROR: ReferenceConfig cannot be determined since _ciCurrentConfig == NULL");
                    return string.Empty;
                }

                string refConfig = string.Empty;
                if (CalculateRefConfig(_ciCurrentConfig.Language, codePath, ref refConfig))
                {
                    return refConfig;
                }
            }

            return RefConfig;
        }

        /// <summary>
        /// Instantiate property <see cref="_ciReferenceConfig"/>
        /// </summary>
        /// <param name="RefConfig"></param>
        /// <param name="codePath"></param>
        private void CreateCIRefConfig(string RefConfig, string codePath)
        {
            DebugWrite($"Start: CreateCIRefConfig('{RefConfig}', '{codePath}')");
            // Any exception while resolving or loading, including one from the
            // ConfigurationInstance constructor, is rethrown as NotInitializedException carrying
            // the original text.
            try
            {
                string refConfig = GetRefConfigFile(RefConfig, codePath);
                if (DoesFileExist(refConfig))
                {
                    DebugWrite($"Trying to instantiate reference ConfigurationInstance '{refConfig}'...");
                    _ciReferenceConfig = new ConfigurationInstance(_Username, _Timeout, refConfig, false);
                    DebugWrite($"Config ConfigurationReferenceInstance successfully created '{refConfig}' ...");
                }
            }
            catch (Exception e)
            {
                throw new NotInitializedException($"!!!ERROR: Instantiation of reference ConfigurationInstance ('{RefConfig}', '{codePath}') failed: {e.ToString()}");
            }
            // Reached without exception when the resolved file does not exist, for example when no
            // reference file was given and none was found.
            if (null == _ciReferenceConfig)
            {
                throw new NotInitializedException("ConfigurationInstance of Reference Config could not be created");
            }
        }

        /// <summary>
        /// Try to calculate path and name of RefConfigFile from language and execution path. And/orthen check registry
        /// </summary>
        /// <param name="language"></param>
        /// <param name="codePath"></param>
        /// <param name="refConfigFile"></param>
        /// <returns></returns>
        private bool CalculateRefConfig(string language, string codePath, ref string refConfigFile)
        {
            DebugWrite($"Start: CalculateRefConfig('{language}', '{codePath}', '{refConfigFile}')");
            string refConfig = "";
            // The name joins a fixed prefix with the language, e.g. language "de" gives
            // refconfigde.xml. The three folders below are tried in order, and the first existing
            // file is returned through refConfigFile.
            string refConfigName = string.Format("refconfig{0}.xml", language);
            try
            {
                DebugWrite($"(1) Try to find RefConfig via codePath Data folder if not NULL");
                if (!string.IsNullOrEmpty(codePath))
                {
                    refConfig = Path.Combine(Path.Combine(codePath, Application.Strings.INI.AppPaths.Data), refConfigName);
                    if (DoesFileExist(refConfig))
                    {
                        refConfigFile = refConfig;
                        return true;
                    }
                }

                DebugWrite($"(2) Try to read 'General\\\\Data' registry value to get access to Data folder");
                refConfig = Path.Combine(_registry.FixedDataFolder, refConfigName);
                if (DoesFileExist(refConfig))
                {
                    refConfigFile = refConfig;
                    return true;
                }

                DebugWrite($"(3) Try to get 'Data' folder from location of ConfigData.xml");
                FileInfo fiConfigData = new FileInfo(_ciCurrentConfig.DisplayName);
                // Treats DisplayName as the path of the current configuration file and looks for a
                // Data folder beside its folder, e.g. C:\App\Config\ConfigData.xml leads to
                // C:\App\Data\refconfigde.xml.
                DirectoryInfo diParent = new DirectoryInfo(Path.Combine(fiConfigData.Directory.Parent.FullName, "Data"));
                if (diParent.Exists)
                {
                    refConfig = Path.Combine(diParent.FullName, refConfigName);
                    if (DoesFileExist(refConfig))
                    {
                        refConfigFile = refConfig;
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, such as a DisplayName that is not a file path or a folder without
                // a parent, is only logged and handled as not found.
                DebugWrite($"!!!ERROR: Calculating RefConfig failed! ...");
                DebugWrite($"!!!ERROR: Reason: '{e.ToString()}' ...");
            }
            return false;
        }

        internal virtual Version MinCfgVersion => new Version(UpdateToVersion.Major - 2, 0, 0, 0);

        /// <summary>
        /// With From or To null, every step is returned unfiltered; otherwise only steps lying
        /// wholly inside the range are kept, e.g. From 23.0 and To 25.0 keep 23.0→24.0 and
        /// 24.0→25.0 but drop 22.0→23.0. Subclass order is preserved.
        /// </summary>
        private void GetUpdateSteps(ref List<UpdateStep> updateSteps, Version From, Version To)
        {
            if (null == From || null == To)
            {
                GetAllUpdateSteps(ref updateSteps);
                return;
            }

            List<UpdateStep> allUS = new List<UpdateStep>();
            GetAllUpdateSteps(ref allUS);

            foreach (UpdateStep us in allUS)
            {
                if ((us.VersionFrom.CompareTo(From) >= 0) && (us.VersionTo.CompareTo(To) <= 0))
                {
                    updateSteps.Add(us);
                }
            }
        }

        /// <summary>
        /// Returns the first step whose VersionTo equals To exactly; System.Version treats missing
        /// components as lower than zero, so 25.0 does not match 25.0.0.0.
        /// </summary>
        private UpdateStep GetUpdateStep(System.Version To)
        {
            if (null != To)
            {
                List<UpdateStep> allUS = new List<UpdateStep>();
                GetAllUpdateSteps(ref allUS);

                foreach (UpdateStep us in allUS)
                {
                    if ((us.VersionTo.CompareTo(To) == 0))
                    {
                        return us;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Replaces both configurations with no code path, so the reference file must be given or
        /// be found through the registry folder or the current configuration's folder.
        /// </summary>
        protected void SetConfigFiles(string ConfigFile, string RefConfigFile)
        {
            CreateCIConfig(ConfigFile);
            CreateCIRefConfig(RefConfigFile, null);
        }

        /// <summary>
        /// Throws NotInitializedException before any Init; otherwise both the lock state and the
        /// locking user come from the current configuration.
        /// </summary>
        internal bool IsConfigDataLocked(out string LockingUser)
        {
            LockingUser = string.Empty;
            if (null == _ciCurrentConfig)
            {
                DebugWrite($"!!!ERROR: _ciCurrentConfig == null");
                throw new NotInitializedException("Uninitialized: _ciCurrentConfig == null");
            }
            return _ciCurrentConfig.IsLocked(out LockingUser);
        }

        internal bool HasConfigLock()
        {
            if (null == _ciCurrentConfig)
            {
                DebugWrite($"!!!ERROR: _ciCurrentConfig == null");
                throw new NotInitializedException("Uninitialized: _ciCurrentConfig == null");
            }
            return _ciCurrentConfig.HasLock();
        }

        internal void SetDbVersion(long Version)
        {
            // The long is cast to int before the enum conversion, so only values within the int
            // range keep their value.
            _dbVersion = (DBConnection.Version)(int)Version;
        }

        internal virtual void RunUpdate(bool SaveConfig, Version From, Version To, bool forceUpdate, ConfigData.ConfigData.ProcessContext_Fct f)
        {
            if (null == _ciCurrentConfig)
            {
                DebugWrite($"!!!ERROR: _ciCurrentConfig == null");
                throw new NotInitializedException("Uninitialized: _ciCurrentConfig == null");
            }
            if (null == _ciReferenceConfig)
            {
                DebugWrite($"!!!ERROR: _ciReferenceConfig == null");
                throw new NotInitializedException("Uninitialized: _ciReferenceConfig == null");
            }

            // check conditions
            UpdateStep bugfixStep = null;
            // A forced run skips validation, so bugfixStep stays null and the full step path below
            // is taken. Any non-zero code from validation ends the run without changes.
            if (!forceUpdate && ValidateUpdateConditions(out bugfixStep) != 0)
            {
                DebugWrite($"Update conditions not valid - no update done");
                return;
            }

            // create backup
            if (!NoBackup)
            {
                DebugWrite($"Creating Backup....");
                string ConfigName;
                // The backup comes before the callback and any import, so a failure here leaves
                // the configuration untouched.
                if (!_ciCurrentConfig.Backup(out ConfigName))
                {
                    DebugWrite($"Could not create backup of current configuration ({ConfigName}) - no update done");
                    return;
                }
            }

            // Optional hook that receives the current context before the Import is built.
            if (f != null)
                f(_ciCurrentConfig.Context);

            // instantiate Import class
            DebugWrite("Creating instance of class Import...");
            // The same Import instance is passed to every bugfix and step of this run.
            Import imp = new Import(_ciCurrentConfig.Context, _ciReferenceConfig.Context, _report);

            // check, if only Bugfix in UpdateStep is run
            if (null != bugfixStep)
            {
                if (bugfixStep.AnyBugfixesToApply())
                {
                    bugfixStep.ApplyBugFix(imp);
                }
            }
            else
            {
                // get all Update steps whcih are between From and To
                List<UpdateStep> UpdateSteps = new List<UpdateStep>();
                GetUpdateSteps(ref UpdateSteps, From, To);

                // apply bugfixes
                _bugfixApplier.ApplyBugfixes(imp);

                // do config updates
                DebugWrite($"Starting Update of '{_ciCurrentConfig.DisplayName}' with {UpdateSteps.Count} Update Steps...");
                // Without force, a step runs only when the current version lies in [VersionFrom,
                // VersionTo). Perform raises the version after each step, so consecutive steps
                // chain: config 23.0.1 runs 23.0→24.0, becomes 24.0.1, then matches 24.0→25.0.
                foreach (UpdateStep us in UpdateSteps)
                {
                    if (forceUpdate)
                    {
                        DebugWrite($"FORCE Running Update Step {us.VersionFrom.ToString(3)} --> {us.VersionTo.ToString(3)}");
                        us.Perform(imp, forceUpdate);
                    }
                    else if ((_ciCurrentConfig.VersionConfig.CompareTo(us.VersionFrom) >= 0) && (_ciCurrentConfig.VersionConfig.CompareTo(us.VersionTo) < 0))
                    {
                        DebugWrite($"Running Update Step {us.VersionFrom.ToString(3)} --> {us.VersionTo.ToString(3)}");
                        us.Perform(imp, forceUpdate);
                    }
                    else
                    {
                        DebugWrite($"NOT running Update Step {us.VersionFrom.ToString(3)} --> {us.VersionTo.ToString(3)}");
                    }
                }
                DebugWrite($"Update of '{_ciCurrentConfig.DisplayName}' with {UpdateSteps.Count} Update Steps finished");

            }
            // Save updated configuration
            if (SaveConfig)
            {
                DebugWrite($"Save updated Configuration '{_ciCurrentConfig.DisplayName}'");
                // Master ids are kept only for tenant-type configurations; for every other type
                // IgnoreMasterId is set.
                _ciCurrentConfig.SaveConfig(new SellenorDBSerializerXML.Options { IgnoreMasterId = !_ciCurrentConfig.IsTenantConfigType() }, KeepLockOnSave);
            }
        }

        internal virtual void DoBugFix(string BugId, BugFixParameters p)
        {
            if (null == _ciCurrentConfig)
            {
                DebugWrite($"!!!ERROR: _ciCurrentConfig == null");
            }
        }

        internal Version ConfigVersion
        {
            get
            {
                // Yields an empty 0.0 version when no configuration is loaded, which compares
                // lower than any real version.
                Version v = new Version();
                if (null != _ciCurrentConfig)
                {
                    v = _ciCurrentConfig.VersionConfig;
                }
                return v;
            }
        }
        internal bool IsMultiTenantConfig
        {
            get
            {
                bool result = false;
                if (null != _ciCurrentConfig)
                {
                    result = _ciCurrentConfig.IsMultiTenantConfig;
                }
                return result;
            }
        }

        internal Version ConfigMinFEVersion
        {
            get
            {
                Version v = new Version();
                if (null != _ciCurrentConfig)
                {
                    v = _ciCurrentConfig.VersionMinFE;
                }
                return v;
            }
        }

        private bool _isDebugBuild(Version ver)
        {
            if ((ver.Major == 0) && (ver.Minor == 0))
            {
                return true;
            }
            Version v100 = new Version(1, 0, 0, 0);
            if (ver.CompareTo(v100) == 0)
            {
                return true;
            }
            return false;
        }

        internal Version UpdateToVersion
        {
            get
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                AssemblyName assemblyName = assembly.GetName();
                Version ver = assemblyName.Version;
                DebugWrite($"ExecutingAssembly is '{assemblyName.FullName}'");
                if (_isDebugBuild(ver))
                {
                    ver = new Version(APP_DEBUG_VERSION);
                }
                else
                {
                    ver = new Version(ver.Major, ver.Minor, 0, 0);
                }
                return ver;
            }
        }

        internal string CurrentConfigXML
        {
            get
            {
                // Needs an initialized current configuration.
                return _ciCurrentConfig.GetConfigAsXMLString(null);
            }
        }

        /// <summary>
        /// Returns 0 when RunUpdate should proceed, else an UpdateCheckResult code. bugfixStep is
        /// set only when versions are equal and the step ending at that version still has unapplied
        /// bugfixes.
        /// </summary>
        internal int ValidateUpdateConditions(out UpdateStep bugfixStep)
        {
            bugfixStep = null;
            if (null == _ciCurrentConfig)
            {
                DebugWrite($"!!!ERROR: _ciCurrentConfig == null");
                return (int)UpdateCheckResult.NotInitialized;

            }
            if (null == _ciReferenceConfig)
            {
                DebugWrite($"!!!ERROR: _ciReferenceConfig == null");
                return (int)UpdateCheckResult.NotInitialized;
            }

            // check from the current config
            Version VersionApp = UpdateToVersion;
            Version VersionConfig = ConfigVersion;
            Version VersionMinFE = ConfigMinFEVersion;
            Version VersionMin = MinCfgVersion;
            DebugWrite($"Versions: APP: {VersionApp}, CONFIG: {VersionConfig}, MINFE: {VersionMinFE}, MINCONFIG: {VersionMin}");
            // Equal versions mean no version step is needed; only the step ending at this version
            // may still carry bugfixes.
            if (VersionApp.CompareTo(VersionConfig) == 0)
            {
                bugfixStep = GetUpdateStep(VersionConfig);
                if (null == bugfixStep || !bugfixStep.AnyBugfixesToApply())
                {
                    // nothing to do
                    DebugWrite($"Versions APP and CONFIG are identical, and no Bugfixes must be applied no ConfigUpdate necessary --> EXIT");
                    return (int)UpdateCheckResult.NoUpdateNecessary;
                }
                DebugWrite($"Versions APP and CONFIG are identical, but a Bugfixes must be applied!!!");
            }
            else
            {
                // check version numbers from current config:
                if ((VersionApp.CompareTo(VersionConfig) < 0) && (VersionApp.CompareTo(VersionMinFE) < 0))
                {
                    // Frontend is too old
                    DebugWrite($"APP is too old --> EXIT");
                    return (int)UpdateCheckResult.UnsupportedFrontend;
                }
                if (VersionConfig.CompareTo(VersionMin) < 0)
                {
                    // Backend is too old
                    DebugWrite($"Version CONFIG is less than MINCONFIG --> EXIT");
                    return (int)UpdateCheckResult.UnsupportedConfig;
                }
                if (VersionApp.CompareTo(VersionConfig) > 0)
                {
                    // Frontend is newer - the language of both configurations must match
                    if (!IgnoreLanguage && !_ciCurrentConfig.Language.Equals(_ciReferenceConfig.Language, System.StringComparison.OrdinalIgnoreCase))
                    {
                        // language change
                        DebugWrite($"Language information is different (CurrentConfig='{_ciCurrentConfig.Language}' <-> ReferenceConfig='{_ciReferenceConfig.Language}') --> EXIT");
                        return (int)UpdateCheckResult.UnsupportedLanguage;
                    }
                }
            }
            // An older application that still meets the minimum front-end version also reaches
            // this point.
            DebugWrite($"*** ConfigUpdate is necessary - returning 0 (='OK')");
            return 0;
        }

        /// <summary>
        /// File.Exists returns false instead of throwing for null, empty or invalid names, which
        /// keeps the empty results of GetRefConfigFile on the not-found path.
        /// </summary>
        private bool DoesFileExist(string fileName)
        {
            var result = System.IO.File.Exists(fileName);
            DebugWrite($"File '{fileName}' does {(result ? "" : "NOT ")}exist!");
            return result;
        }

        /// <summary>
        /// Routes every message through Tools.DebugWrite together with the current report.
        /// </summary>
        private void DebugWrite(string message)
        {
            Tools.DebugWrite(message, _report);
        }
    }
}
