/*
 * Applies deployment values for O365 setups to a configuration. The constructor opens a config
 * file, or a new configuration when none is named, and deserializes an XML settings file into
 * O365Config. Run fills the first ToolDomain with the password and address lists and clones the
 * single SQL Server connection template. It then points the domain's collectors and databases at
 * the clone, adds a clerk file-system location on it and saves once at the end. Failures inside
 * Run are not thrown; they go into the report and show in the return value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using DC = MelvoRa.Cymerel;
using DCU = MelvoRa.Cymerel.Util;
using MCT = MelvoRa.Msx.Config.BusinessLogic;
using DG = MelvoRa.Gemini;
using TCR = TC.Root;

namespace MelvoRa.Msx.ConfigUpdate
{
    /// <summary>
    /// Used in O365 setups only:
    /// Sets up some specifics after deployment:
    /// setup domain, adminmail, notifymail, reply2mail, internaldomains
    /// set message database for inbound/outbound/reporting
    /// set MaxAge = 7 and create a filesystemlocation for the clerk
    /// </summary>
    public class SetupO365Cfg
    {
        #region XML Config definition
        /// <summary>
        /// Shape of the settings file for XmlSerializer: element names match the public property
        /// names, e.g.
        /// &lt;O365Config&gt;&lt;Domain&gt;&lt;Notifier&gt;...&lt;/Notifier&gt;&lt;/Domain&gt;.
        /// String arrays such as InternalDomains are written as repeated &lt;string&gt; child
        /// elements. A section missing from the file leaves its property null, which makes Run
        /// fail.
        /// </summary>
        public class O365Config
        {
            #region Domain
            public class DomainCfg
            {
                public string AllAccessPassword { get; set; }
                public string[] Administrators { get; set; }
                public string Notifier { get; set; }
                public string ReplyTo { get; set; }
                public string[] InternalDomains { get; set; }
            }
            public DomainCfg Domain { get; set; }
            #endregion Domain
            #region DBConnection
            public class SQLConnectionCfg
            {
                public string DisplayName { get; set; }
                public string Server { get; set; }
                public string Database { get; set; }
                public string User { get; set; }
                public string Password { get; set; }
            }
            public SQLConnectionCfg SQLConnection { get; set; }
            #endregion DBConnection
            #region Clerk
            public class ClerkDBCfg
            {
                public string DisplayName { get; set; }
            }
            public ClerkDBCfg Clerk { get; set;}
            #endregion Clerk
        }
        #endregion XML Config definition
        #region members
        /// <summary>
        /// Set by the constructor, since each of its paths either assigns it or throws.
        /// </summary>
        private ConfigurationInstance _Cfg = null;
        private O365Config _XML = null;
        /// <summary>
        /// Created fresh by each Run call, so a report holds only that run's messages.
        /// </summary>
        private DCU.Report _report;
        #endregion members
        #region constructor
        /// <summary>
        /// Loads the configuration into _Cfg. cfg may be null or empty, in this case a new configuration is used.
        /// If not empty it must be an existing config file. Then the xml file with the setup values is read.
        /// </summary>
        /// <param name="cfg">Name of the configuration file. Might Be null or empty in this case a new configuration will be used</param>
        /// <param name="xml">xml file containing the setup values</param>
        public SetupO365Cfg(string cfg, string xml)
        {
            // no configfile
            if ( String.IsNullOrWhiteSpace( cfg ) )
                _Cfg = new ConfigurationInstance("SetupO365Cfg", DC.SellenorDuration.FromSeconds(10));
            else
            {
                // A named config must exist, while a blank or null name selects a new
                // configuration; both use the same user name and a ten-second duration.
                if ( File.Exists( cfg ) )
                    _Cfg = new ConfigurationInstance("SetupO365Cfg", DC.SellenorDuration.FromSeconds( 10 ), cfg);
                else
                    throw new ArgumentException("File '" + cfg + "' does not exist");
            }
            // The XML file is checked after the config has been opened, so a missing XML file
            // throws ArgumentException with _Cfg already created.
            if ( File.Exists( xml ) )
            {
                using ( XmlTextReader xReader = new XmlTextReader( xml ) )
                {
                    // With no resolver, the reader doesn't fetch external resources the settings
                    // file refers to.
                    xReader.XmlResolver = null;
                    XmlSerializer Serialize = new XmlSerializer( typeof( O365Config ) );
                    _XML = (O365Config)Serialize.Deserialize( xReader );
                }
            }
            else
                throw new ArgumentException("File '" + xml + "' does not exist");
        }
        #endregion constructor
        #region members
        public int Run(out DCU.IReport report)
        {
            _report = new DCU.Report( true, String.Empty, true );
            // -10 is the result returned whenever an exception occurs; only the end of the try
            // block sets 0.
            int res = -10;
            try
            {
                // load ToolDomain
                DG.SellenorDBCollection<TC.ToolDomain> coll = _Cfg.Context.LoadEntities<TC.ToolDomain>();
                // Only the first ToolDomain is configured; with none, the run stops with an
                // exception.
                TC.ToolDomain domEnt = (coll.Count > 0) ? coll[ 0 ] : null;
                if ( null == domEnt )
                    throw new Exception( "ToolDomain not found" );
                domEnt.AllAccessPassword = _XML.Domain.AllAccessPassword;
                // Each address list is built from the current list and the XML value; Notifier and
                // ReplyTo are single strings, Administrators and InternalDomains are arrays.
                domEnt.Administrators = MCT.AddressList.CreateToolDomainAddressList( _Cfg.Context, domEnt.Administrators, _XML.Domain.Administrators );
                domEnt.Notifier = MCT.AddressList.CreateToolDomainAddressList( _Cfg.Context, domEnt.Notifier, _XML.Domain.Notifier );
                domEnt.Reply = MCT.AddressList.CreateToolDomainAddressList( _Cfg.Context, domEnt.Reply, _XML.Domain.ReplyTo );
                domEnt.Internal = MCT.AddressList.CreateToolDomainAddressList( _Cfg.Context, domEnt.Internal, _XML.Domain.InternalDomains );
                _Cfg.Context.UpdateEntity( domEnt );

                // clone SQL DBConnection
                DG.SellenorDBSelector selDBVar = new DG.SellenorDBSelector( true );
                selDBVar.Filter.AddFilterNode( DG.SellenorDBFilter.F( TC.DBConnection.MemberSchema.IsTemplate, true ) );
                selDBVar.Filter.AddFilterNode( DG.SellenorDBFilter.F( TC.DBConnection.MemberSchema.DBType, TCR.DatabaseType.MsSqlServerOle ) );
                List<DG.SellenorDBEntity> lDBConn = _Cfg.Context.LoadEntitiesBySchema( TC.DBConnection.ClassSchema, selDBVar, false );
                // Exactly one template connection of type MsSqlServerOle is required; none and
                // several both end the run with the same message.
                if ( lDBConn.Count != 1 )
                    throw new Exception( "No SQL DB Connection template found" );
                TC.DBConnection dbConn = ( lDBConn[ 0 ] as TC.DBConnection ).Clone();
                dbConn.DisplayName = _XML.SQLConnection.DisplayName;
                dbConn.Database = _XML.SQLConnection.Database;
                dbConn.Server = _XML.SQLConnection.Server;
                dbConn.User = _XML.SQLConnection.User;
                dbConn.Password = _XML.SQLConnection.Password;
                // Clearing IsTemplate keeps the clone out of this template filter, so a later run
                // still finds exactly one template.
                dbConn.IsTemplate = false;
                _Cfg.Context.UpdateEntity( dbConn );

                // connect to clonned DBConnection use UQ,AQ,RQ,Statistic,WhitelistDB and ClerkConfiguration
                domEnt.UQCollector.Database = dbConn;
                domEnt.UQCollector.Enabled = true;
                domEnt.AQCollector.Database = dbConn;
                domEnt.AQCollector.Enabled = true;
                domEnt.RQCollector.Database = dbConn;
                domEnt.RQCollector.Enabled = true;
                domEnt.StatisticsDB = dbConn;
                domEnt.WhitelistDB = dbConn;
                domEnt.ClerkConfiguration = dbConn;
                _Cfg.Context.UpdateEntity( domEnt );

                // create FilesystemLoaction
                TC.FileSystemLocation fslClerk = (TC.FileSystemLocation)_Cfg.Context.CreateInstanceBySchema( TC.FileSystemLocation.ClassSchema );
                fslClerk.DisplayName = _XML.Clerk.DisplayName;
                // MaxAge is fixed at 7, and Path reuses the clerk display name from the XML.
                fslClerk.MaxAge = 7;
                fslClerk.ExternalDB = dbConn;
                fslClerk.LocType = Convert.ToInt64(TCR.LocationType.ClerkRetroactive);
                fslClerk.Path = _XML.Clerk.DisplayName;
                fslClerk.CyclicDelete = true;
                fslClerk.EncryptData = true;
                fslClerk.SkipReportDetails = true;
                _Cfg.Context.UpdateEntity( fslClerk );
                // SaveConfig is reached only when every earlier step succeeded; res becomes 0
                // right after it.
                _Cfg.SaveConfig();
                res = 0;
            }
            catch ( Exception e )
            {
                // The full exception text, stack trace included, goes into the report; the caller
                // sees -10 and gets the report through the out parameter.
                _report.Add( "!!!Exception occured: " + e.ToString() );
            }
            report = _report;
            return res;
        }
        #endregion members
    }
}
