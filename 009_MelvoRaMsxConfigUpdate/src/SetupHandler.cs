/*
 * COM-exposed handler that fills a configuration, loaded from a template file, with deployment
 * values step by step. Init must run first: it creates the ConfigurationInstance held in
 * _ciCurrentConfig. Each later method checks that field and returns false (or -1) instead of
 * throwing while it is still null. Methods that change entities work on the instance's
 * SellenorDBContext, mostly through SetupTasks, and save the whole config straight afterwards, so
 * each successful step is on disk before the next call. All progress and error messages go through
 * DebugWrite into one Report that GetReport returns as text.
 */
using System;
using System.Linq;
using MelvoRa.Msx.Config.BusinessLogic;
using MelvoRa.Msx.ConfigUpdate.Support;
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigData;
using System.Runtime.InteropServices;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.ConfigUpdate
{
    /// <summary>
    /// COM interpretable layer on top of the setup tasks and some more setup related functionalities in the back.
    /// This can be used to generate a new config on the fly from template with new values and is used by deployment.
    /// </summary>
    [ComVisible(true)]                                            // "true" means exported to COM      (default is false)
    [Guid("B302CA44-3A8B-47EA-A63D-E78A2AF612FB")]  // (Don't have to create a new Guid.)
    public class SetupHandler : ISetupHandler
    {
        /// <summary>
        /// Null until Init; each further Init call replaces it, so later steps act on the most
        /// recently loaded file.
        /// </summary>
        private ConfigurationInstance _ciCurrentConfig;
        private Report _report;

        public SetupHandler()
        {
            // Created in the constructor rather than in Init, so messages logged before or without
            // Init still reach GetReport.
            _report = new Report( true, string.Empty, true );
        }

        /// <summary>
        /// createVSAPIJob is passed on to SetupTasks.AddServer.
        /// </summary>
        public bool AddServer(string serverName, string ipaddress, bool createVSAPIJob)
        {
            // Stays false when Init hasn't run; that case only produces the FAILED line below,
            // without the uninitialized error text the other methods write.
            bool success = false;
            // check before calling
            if( _ciCurrentConfig != null )
            {
                // the SellenorDBContext instance of our ConfigurationInstance
                SellenorDBContext ctx = _ciCurrentConfig.Context;

                DebugWrite( string.Format( "AddServer: Creating server '{0}' (ipaddress = '{1}'; createVSAPIJob = {2}", serverName, ipaddress, createVSAPIJob ) );

                TC.ToolServer tsNew;
                // tsNew receives the created tool server; it is needed below to attach the cloned
                // program to it.
                success = MelvoRa.Msx.Config.BusinessLogic.SetupTasks.AddServer( ctx, serverName, ipaddress, createVSAPIJob, out tsNew );

                if( success )
                {
                    // add a copy of the Tnef2Mime program to the new tool server
                    TC.EPTnef2Mime tmpl = ctx.LoadEntityByID( TC.EPTnef2Mime.ClassSchema, -48 ) as TC.EPTnef2Mime;
                    // The template is looked up by the fixed ID -48; when it isn't found, the
                    // server is still saved, just without the copy.
                    if( null != tmpl )
                    {
                        // Only the clone is assigned to the new server; the template entity itself
                        // is not changed here.
                        TC.EPTnef2Mime copyTnef = ExternalProgram.Instance.CloneEPTnef2Mime( ctx, tmpl );
                        copyTnef.Server = tsNew;
                        ctx.UpdateEntity( copyTnef );
                    }
                    
                    //  SAVE
                    _ciCurrentConfig.SaveConfig();
                }
            }
            DebugWrite( "AddServer: '" + serverName + "' (" + ipaddress + ") " + ( success ? "SUCCESS" : "FAILED" ) );
            return success;
        }
        public void Init(string Username, long TimeoutMilliseconds, string configFile)
        {
            DebugWrite( String.Format( "Trying to instantiate config ConfigurationInstance '{0}' ...", configFile ) );
            // The timeout is converted to a SellenorDuration. Any exception from loading the file
            // reaches the caller, and the success message is written only when none occurs.
            _ciCurrentConfig = new ConfigurationInstance( Username, SellenorDuration.FromMilliseconds( TimeoutMilliseconds ), configFile );
            DebugWrite( String.Format( "Config ConfigurationInstance successfully created '{0}'...", configFile ) );
        }
        public bool IsConfigLocked( out string LockingUser )
        {
            // Assigned before the null check because an out parameter must be set on every return
            // path; an uninitialized handler reports unlocked with an empty user.
            LockingUser = string.Empty;
            if( null == _ciCurrentConfig )
            {
                DebugWrite( "!!ERROR: null == _ciCurrentConfig - Uninitialized! ");
                return false;
            }
            return _ciCurrentConfig.IsLocked( out LockingUser );
        }
        public bool HasConfigLock()
        {
            if( null == _ciCurrentConfig )
            {
                DebugWrite( "!!ERROR: null == _ciCurrentConfig - Uninitialized! " );
                return false;
            }
            return _ciCurrentConfig.HasLock();
        }
        public bool AddServer(string serverName, bool createVSAPIJob)
        {
            // This check makes the two-argument overload log the uninitialized error; otherwise
            // the empty IP address is passed on to the three-argument overload.
            if( null == _ciCurrentConfig )
            {
                DebugWrite( "!!ERROR: null == _ciCurrentConfig - Uninitialized! " );
                return false;
            }

            // try to add server without an IP Address
            return AddServer( serverName, string.Empty, createVSAPIJob );
        }
        public bool AddDomainAddresses(string emailAdmin, string emailNotifier, string emailReplyTo, string internalDomains)
        {
            if( null == _ciCurrentConfig )
            {
                DebugWrite( "!!ERROR: null == _ciCurrentConfig - Uninitialized! " );
                return false;
            }
            // the SellenorDBContext instance of our ConfigurationInstance
            SellenorDBContext ctx = _ciCurrentConfig.Context;

            DebugWrite( "AddDomainAddresses: Adding domain addresses:" );
            DebugWrite( string.Format( "- Admin address: {0}", emailAdmin ) );
            DebugWrite( string.Format( "- Notifier address: {0}", emailNotifier ) );
            DebugWrite( string.Format( "- Reply address: {0}", emailReplyTo ) );
            DebugWrite( string.Format( "- Domain(s): {0}", internalDomains ) );

            // The method returns true whenever the handler is initialized and no exception is
            // thrown; an exception here propagates before the save.
            SetupTasks.AddDomainAddresses(ctx, emailAdmin, emailNotifier, emailReplyTo, internalDomains);
            _ciCurrentConfig.SaveConfig();

            DebugWrite( "AddDomainAddresses: FINISHED" );

            return true;
        }
        public bool ActivateScanner(bool doActivate)
        {
            return true;
        }
        public bool AddServerProxy(string serverName, string proxyEnabled, string proxyURL, string proxyPort, string proxyUser, string proxyPwd)
        {
            if( null == _ciCurrentConfig )
            {
                DebugWrite( "!!ERROR: null == _ciCurrentConfig - Uninitialized! " );
                return false;
            }

            // the SellenorDBContext instance of our ConfigurationInstance
            SellenorDBContext ctx = _ciCurrentConfig.Context;

            DebugWrite( "AddServerProxy: Adding proxy values:" );
            DebugWrite( string.Format( "- Proxy server: {0}", serverName ) );
            DebugWrite( string.Format( "- Proxy enabled: {0}", proxyEnabled ) );
            DebugWrite( string.Format( "- Proxy URL: {0}", proxyURL ) );
            DebugWrite( string.Format( "- Proxy Port: {0}", proxyPort ) );
            // The password is the only argument left out of the report.
            DebugWrite( string.Format( "- Proxy User: {0}", proxyUser ) );

            // Only the exact string "1" enables the proxy; "true", "yes" or " 1" all count as
            // disabled.
            bool proxyEnabledAsBool = ( "1" == proxyEnabled );
            // Convert.ToInt64 gives 0 for a null port and throws FormatException for text such as
            // "" or "8080a", which reaches the caller before anything is saved.
            long proxyPortAsLong = Convert.ToInt64( proxyPort );

            SetupTasks.AddServerProxy( ctx, serverName, proxyEnabledAsBool, proxyURL, proxyPortAsLong, proxyUser, proxyPwd );
            _ciCurrentConfig.SaveConfig();

            DebugWrite( "AddServerProxy: FINISHED" );

            return true;
        }
        public bool ModifyMyServer(string serverName)
        {
            if( null == _ciCurrentConfig )
            {
                DebugWrite( "!!ERROR: null == _ciCurrentConfig - Uninitialized! " );
                return false;
            }

            bool res = false;

            // the SellenorDBContext instance of our ConfigurationInstance
            SellenorDBContext ctx = _ciCurrentConfig.Context;

            // serverName wird im Voraus nur designed, to be the RE system itself "server-03". We need to modify the MyServer accordingly.
            DebugWrite( string.Format( "ModifyMyServer: new server name should be '{0}'", serverName ) );
            SellenorDBSelector sel = new SellenorDBSelector( true );
            sel.Filter.AddFilterNode( SellenorDBFilter.F( TC.ToolServer.MemberSchema.Name, "MyServer" ) ); // only one server should be called MyServer since its a template.
            SellenorDBCollection<TC.ToolServer> coll = ctx.LoadEntities<TC.ToolServer>( sel );
            // The rename happens only when exactly one server is named MyServer; with none or
            // several, nothing is changed or saved and false is returned.
            if( 1 == coll.Count )
            {
                DebugWrite( "ModifyMyServer: found template server named MyServer!" );
                var myServer = coll[ 0 ];
                myServer.Name = serverName;
                ctx.UpdateEntity( myServer );
                _ciCurrentConfig.SaveConfig();
                res = true;
            }
            else
            {
                DebugWrite( "ModifyMyServer: no template server found!" );
            }

            DebugWrite( string.Format( "ModifyMyServer: {0}", res ? "SUCCESS" : "FAILED" ) );

            return res;
        }
        public long ModifyDBConnections(long dbVersion)
        {
            if (null == _ciCurrentConfig)
            {
                DebugWrite("!!ERROR: null == _ciCurrentConfig - Uninitialized! ");
                return -1;
            }

            // The config's DisplayName and the number cast to DBConnection.Version are handed over
            // with the shared report, so messages from the update show in GetReport. -1 is this
            // method's own result for an uninitialized handler.
            return DBConnection.UpdateAllDBConnections(_ciCurrentConfig.DisplayName, (DBConnection.Version)dbVersion, _report);
        }
        public string GetReport()
        {
            return _report.ToString();
        }
        /// <summary>
        /// Helper
        /// </summary>
        private bool DoesFileExist(string fileName)
        {
            bool exists = System.IO.File.Exists(fileName);
            DebugWrite( "File '" + fileName + "' does " + ( exists ? string.Empty : "NOT " ) + "exist!" );
            return exists;
        }
        /// <summary>
        /// Wrapper for the DebugWrite function
        /// </summary>
        private void DebugWrite(string message)
        {
            // Every message goes to Tools.DebugWrite together with this handler's report.
            Tools.DebugWrite( message, _report );
        }
    }
}
