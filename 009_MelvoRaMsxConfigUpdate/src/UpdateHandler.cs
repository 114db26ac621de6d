/*
 * COM-exposed front end for a product-specific UpdateRunner that updates configurations. The
 * constructor creates the shared report and picks a runner for the product type from Oem.Strings;
 * SetProductType or SetProductTypeGROUP_MSX can pick another. One of the Init methods then hands
 * the runner its configuration source: a live context, ConfigData objects, or user name, timeout
 * and files. After that, version queries, the update check, DoUpdate or DoUpdateFromTo and bug
 * fixes are forwarded to the runner. Methods that use the runner throw NotInitializedException
 * while none exists, and all messages collect in one report read by GetUpdateReport.
 */
using System;
using System.Linq;
using DG = MelvoRa.Gemini;
using MelvoRa.Msx.Oem;

using System.Runtime.InteropServices;
using MelvoRa.Msx.ConfigUpdate.Support;
using MelvoRa.Cymerel.Util;
using MelvoRa.Msx.ConfigData;
namespace MelvoRa.Msx.ConfigUpdate
{
    [ComVisible( true )]                                            // "true" means exported to COM      (default is false)
    [Guid( "359487C0-CA5A-4924-936F-E80D65041426" )]  // (Don't have to create a new Guid.)
    public class UpdateHandler : IUpdateHandler
    {
        /// <summary>
        /// Assigned only when a product type maps to a runner; a failed selection keeps the
        /// previous runner, or null if there was none.
        /// </summary>
        private UpdateRunner _UpdateRunner;
        private IReport _report;
        /// <summary>
        /// Set only by the InitByConfigs overloads and passed to every RunUpdate; it stays null
        /// after the other Init methods.
        /// </summary>
        private ConfigData.ConfigData.ProcessContext_Fct _processingFunction;

        // same value as NoUpdateNecessary from type UpdateStep - but with another datatype
        public const long NoUpdateNecessary = -9000;

        /// <summary>
        /// Off by default; DoUpdateFromTo then refuses to run on a configuration the runner reports
        /// as multi-tenant.
        /// </summary>
        public bool AllowUpdateMT { get; set; } = false;

        /// <summary>
        /// COM clients need a parameterless constructor; this one turns report timestamps on.
        /// </summary>
        public UpdateHandler() : this( true )
        { 
        }
        /// <summary>
        /// The report must exist before the runner is chosen because the runner receives it in its
        /// constructor. If the product type has no runner, construction still succeeds and later
        /// calls throw NotInitializedException.
        /// </summary>
        public UpdateHandler(bool add_timestamp)
        { 
            _report = new Report( true, String.Empty, add_timestamp );
            _setUpdateHandler( Oem.Strings.ProductType );
        }
        public void SetProductTypeGROUP_MSX()
        {
            _setUpdateHandler( ProductType.GROUP_MSX );
        }

        /// <summary>
        /// Mode GROUP_MSX = 0, MGO_MT = 1
        /// </summary>
        public bool SetProductType(String Type)
        {
            ProductType p;
            // Enum.TryParse is case-sensitive here and also accepts numeric strings, so "1" gives
            // the member with value 1, and an undefined number parses, falls to the default branch
            // and returns false.
            if( !Enum.TryParse( Type, out p ) )
            {
                Tools.DebugWrite( String.Format( "Unable to Parse {0}", Type ), _report );
                return false;
            }
            return _setUpdateHandler( p );
        }
        private bool _setUpdateHandler(ProductType Type)
        {
            UpdateRunner p = null;
            switch ( Type )
            {
            // [1]
            case ProductType.GROUP_MSX:
                // Both supported product types use the same runner class; only its second argument
                // differs, false here and true for GROUP_MGO_MT.
                p = new ConfigUpdate.GROUP.UpdateRunner( _report, false );
                break;           
            // [2]
            case ProductType.GROUP_MGO_MT:
                p = new ConfigUpdate.GROUP.UpdateRunner( _report, true );
                break;
            default:
                Tools.DebugWrite( String.Format( "No Updaterunner defined for Product type {0}", Type ), _report );
                break;
            }

            if ( null == p )
            {
                Tools.DebugWrite( "No UpdateRunner instantiated", _report );
                return false;
            }
            Tools.DebugWrite( "UpdateRunner '" + Type.ToString() + "' instantiated", _report );
            _UpdateRunner = p;
            return true;
        }

        /// <summary>
        /// Update from connetion 
        /// </summary>
        public void InitByConfigs(DG.SellenorDBContext ctx, ConfigData.ConfigData cfg_ref, ConfigData.ConfigData.ProcessContext_Fct f)
        {
            if ( null == _UpdateRunner )
            {
                Tools.DebugWrite( "!!!ERROR: Uninitialized: _UpdateRunner is NULL ", _report );
                throw new NotInitializedException( "Uninitialized: _UpdateRunner is NULL" );
            }
            Tools.DebugWrite( "Call _UpdateRunner.Init('(live)', '" + cfg_ref.DisplayName + "')", _report );

            // These flags are set before Init; this live-context variant also sets NoBackup, which
            // the ConfigData overload below does not.
            _UpdateRunner.KeepLockOnSave = false;
            _UpdateRunner.IgnoreLanguage = true;
            _UpdateRunner.NoBackup       = true;

            // Init from connection
            _UpdateRunner.Init( ctx, cfg_ref );
            // Stored only after Init returned, so an exception from Init leaves the previous
            // function in place.
            _processingFunction = f;
        }
        public void InitByConfigs(ConfigData.ConfigData cfg, ConfigData.ConfigData cfg_ref, ConfigData.ConfigData.ProcessContext_Fct f)
        {
            if ( null == _UpdateRunner )
            {
                Tools.DebugWrite( "!!!ERROR: Uninitialized: _UpdateRunner is NULL ", _report );
                throw new NotInitializedException( "Uninitialized: _UpdateRunner is NULL" );
            }
            Tools.DebugWrite( "Call _UpdateRunner.Init('" + cfg.DisplayName + "', '" + cfg_ref.DisplayName + "')", _report );

            _UpdateRunner.KeepLockOnSave = false;
            _UpdateRunner.IgnoreLanguage = true;

            _UpdateRunner.Init( cfg, cfg_ref );
            _processingFunction = f;
        }

        // ===========================  a swith to using database connection or 
        // ===========================  no XML-Config files and/or reference
        public void Init(String Username, long TimeoutMilliseconds)
        {
            if ( null == _UpdateRunner )
            {
                Tools.DebugWrite( "!!!ERROR: Uninitialized: _UpdateRunner is NULL ", _report );
                throw new NotInitializedException( "Uninitialized: _UpdateRunner is NULL" );
            }
            // No config file, reference config or code path is given; the runner is initialized
            // from user name and timeout alone.
            _UpdateRunner.Init( Username, TimeoutMilliseconds, null, null, null );
        }

        // ============================  Common for  init from connection and
        // ============================  using XML-Config files and reference
        public void InitByRefConfig(string Username, long TimeoutMilliseconds, string ConfigFile, string RefConfig )
        {
            if ( null == _UpdateRunner )
            {
                Tools.DebugWrite( "!!!ERROR: Uninitialized: _UpdateRunner is NULL ", _report );
                throw new NotInitializedException( "Uninitialized: _UpdateRunner is NULL" );
            }
            Tools.DebugWrite( String.Format( "Call _UpdateRunner.SetConfigFiles('{0}', '{1}')", ConfigFile, RefConfig ), _report );
            // InitByRefConfig and InitByCodePath differ only in which of the last two runner
            // arguments is filled; the other is null.
            _UpdateRunner.Init( Username, TimeoutMilliseconds, ConfigFile, RefConfig, null );
        }
        public void InitByCodePath(string Username, long TimeoutMilliseconds, string ConfigFile, string CodePath)
        {
            if ( null == _UpdateRunner )
            {
                Tools.DebugWrite( "!!!ERROR: Uninitialized: _UpdateRunner is NULL ", _report );
                throw new NotInitializedException( "Uninitialized: _UpdateRunner is NULL" );
            }
            Tools.DebugWrite( String.Format( "Call _UpdateRunner.SetConfigFile('{0}', '{1}')", ConfigFile, CodePath ), _report );
            _UpdateRunner.Init( Username, TimeoutMilliseconds, ConfigFile, null, CodePath );
        }
        public bool IsConfigLocked(out string LockingUser)
        {
            // Assigned first because an out parameter must be set on every path, including the
            // exception below.
            LockingUser = String.Empty;
            if ( null == _UpdateRunner )
            {
                Tools.DebugWrite( "!!!ERROR: Uninitialized: _UpdateRunner is NULL ", _report );
                throw new NotInitializedException( "Uninitialized: _UpdateRunner is NULL" );
            }
            Tools.DebugWrite( "Call _UpdateRunner.IsConfigDataLocked", _report );
            return _UpdateRunner.IsConfigDataLocked( out LockingUser );
        }
        public bool HasConfigLock()
        {
            if ( null == _UpdateRunner )
            {
                Tools.DebugWrite( "!!!ERROR: Uninitialized: _UpdateRunner is NULL ", _report );
                throw new NotInitializedException( "Uninitialized: _UpdateRunner is NULL" );
            }
            Tools.DebugWrite( "Call _UpdateRunner.IsConfigDataLocked", _report );
            return _UpdateRunner.HasConfigLock();
        }
        public String GetConfigVersion()
        {
            if ( null == _UpdateRunner )
            {
                Tools.DebugWrite( "!!!ERROR: Uninitialized: _UpdateRunner is NULL ", _report );
                throw new NotInitializedException( "Uninitialized: _UpdateRunner is NULL" );
            }
            return _UpdateRunner.ConfigVersion.ToString();
        }
        public String GetConfigMinFEVersion()
        {
            if ( null == _UpdateRunner )
            {
                Tools.DebugWrite( "!!!ERROR: Uninitialized: _UpdateRunner is NULL ", _report );
                throw new NotInitializedException( "Uninitialized: _UpdateRunner is NULL" );
            }
            return _UpdateRunner.ConfigMinFEVersion.ToString();
        }
        public String GetUpdateToVersion()
        {
            if ( null == _UpdateRunner )
            {
                Tools.DebugWrite( "!!!ERROR: Uninitialized: _UpdateRunner is NULL ", _report );
                throw new NotInitializedException( "Uninitialized: _UpdateRunner is NULL" );
            }
            return _UpdateRunner.UpdateToVersion.ToString();
        }
        public int PerformUpdateCheck()
        {
            if ( null == _UpdateRunner )
            {
                Tools.DebugWrite( "!!!ERROR: Uninitialized: _UpdateRunner is NULL ", _report );
                throw new NotInitializedException( "Uninitialized: _UpdateRunner is NULL" );
            }
            UpdateStep step;
            // The step found by the check is discarded; only the integer result is returned.
            return _UpdateRunner.ValidateUpdateConditions( out step );
        }
        public void DoUpdateFromTo(bool SaveToFile, String From, String To, bool ForceUpdate)
        {
            if ( null == _UpdateRunner )
            {
                Tools.DebugWrite( "!!!ERROR: Uninitialized: _UpdateRunner is NULL ", _report );
                throw new NotInitializedException( "Uninitialized: _UpdateRunner is NULL" );
            }

            System.Version fromVer = null;
            System.Version toVer = null;

            // Versions are parsed only when both From and To are non-empty; if either is empty
            // both stay null, e.g. From "2.1" with To "" passes null for both.
            if ( !String.IsNullOrEmpty( From ) && !String.IsNullOrEmpty( To ) )
            {
                // An unparsable version ends the call after a report line, without an exception
                // and without updating.
                if ( !System.Version.TryParse( From, out fromVer ) )
                {
                    Tools.DebugWrite( String.Format( "!!!ERROR: FROM Version '{0}' cannot be parsed - update aborded", From ), _report );
                    return;
                }
                if ( !System.Version.TryParse( To, out toVer ) )
                {
                    Tools.DebugWrite( String.Format( "!!!ERROR: TO Version '{0}' cannot be parsed - update aborded", To ), _report );
                    return;
                }
            }

            // This check runs after version parsing and before RunUpdate, so this method doesn't
            // update a multi-tenant config while AllowUpdateMT is false.
            if ( !AllowUpdateMT && _UpdateRunner.IsMultiTenantConfig )
            {
                Tools.DebugWrite( "!!!ERROR: Configuration is a multi-tenant Config, but update of multi-tenant is not allowed" );
                return;
            }
            _UpdateRunner.RunUpdate(SaveToFile, fromVer, toVer, ForceUpdate, _processingFunction);
        }

        public void DoUpdate(bool SaveToFile)
        {
            // Empty strings make DoUpdateFromTo pass null for both versions, with ForceUpdate off.
            DoUpdateFromTo(SaveToFile, String.Empty, String.Empty, false);
        }
        public String GetUpdateReport()
        {
            return _report.ToString();
        }
        public String GetUpdatedConfigAsString()
        {
            if ( null == _UpdateRunner )
            {
                Tools.DebugWrite( "!!!ERROR: Uninitialized: _UpdateRunner is NULL ", _report );
                throw new NotInitializedException( "Uninitialized: _UpdateRunner is NULL" );
            }
            // Returns whatever XML the runner currently holds for the configuration.
            return _UpdateRunner.CurrentConfigXML;
        }
        public void SetDbVersion(long Version)
        {
            if ( null == _UpdateRunner )
            {
                Tools.DebugWrite( "!!!ERROR: Uninitialized: _UpdateRunner is NULL ", _report );
                throw new NotInitializedException( "Uninitialized: _UpdateRunner is NULL" );
            }
            _UpdateRunner.SetDbVersion(Version);
        }

        public void DoBugFix(string BugId)
        {
            // Passes null as the parameters, so a bug fix started this way gets no named values.
            DoBugFixParam(BugId, null);
        }

        public void DoBugFixParam(string BugId, BugFixParameters p)
        {
            if ( null == _UpdateRunner )
            {
                Tools.DebugWrite( "!!!ERROR: Uninitialized: _UpdateRunner is NULL ", _report );
                throw new NotInitializedException( "Uninitialized: _UpdateRunner is NULL" );
            }
            // BugFixParameters holds named string values whose keys match case-insensitively.
            _UpdateRunner.DoBugFix( BugId, p );
        }

    }
}
