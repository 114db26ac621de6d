/*
 * Rewrites stored date/time columns in several databases from a source timezone's local time to
 * UTC, or marks the XML configuration as already using UTC. Initialize parses the command line and
 * checks the parameters each target (-what) needs, returning a different nonzero code for each
 * failed check; Run loads the configuration into a context and dispatches to a per-target method.
 * Each target method resolves its database connection from configuration, opens it and calls
 * UpdateDatabase for each table with its date columns. UpdateDatabase builds daylight-saving
 * timeframes for the years in use and issues one SQL UPDATE per timeframe, each column inside its
 * own transaction. The parsed command line is kept in CmdLine_, so Initialize must run before Run
 * and every later helper.
 */
#region imports

using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.ConfigData;
using TC;

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;


#endregion imports

namespace MelvoRa.Msx.Tools.AdminConsole.Tools {
    /// <summary>
    /// Module whose only state is the command line parsed in Initialize; every other piece of data
    /// is passed from method to method.
    /// </summary>
    internal class LocalToUtc : IModule {

        #region helper classes
        /// <summary>
        /// Selects which common parameter checks Initialize performs after its per-target switch,
        /// and which WHERE restrictions ApplyFilter adds to each UPDATE.
        /// </summary>
        [Flags]
        enum Checks {
            None = 0,
            Server = 1,
            Timezone = 1 << 1,
            OlderThan = 1 << 2
        }

        /// <summary>
        /// Whitelist and Blacklist may be combined; None is the command-line default and is treated
        /// as "not given".
        /// </summary>
        [Flags]
        enum Userlist {
            None = 0,
            Whitelist = 1,
            Blacklist = 1 << 1,
            Both = Whitelist | Blacklist,
        }
        /// <summary>
        /// Flags combine, so one run can update several quarantine index databases; None is the
        /// default and is rejected by Initialize.
        /// </summary>
        [Flags]
        enum Quarantine {
            None = 0,
            User = 1,
            Admin = 1 << 1,
            Review = 1 << 2,
            All = User | Admin | Review,
        }

        /// <summary>
        /// Flags combine; None is the default and is rejected. Only Collect and Live have a server
        /// column.
        /// </summary>
        [Flags]
        enum DlpTable {
            None = 0,
            Collect = 1,
            Baseline = 1 << 1,
            Live = 1 << 2,
            All = Collect | Baseline | Live,
        }

        /// <summary>
        /// INVALID is the default of the -what parameter, so Initialize rejects it as missing; its
        /// value of 999 keeps it apart from the real targets.
        /// </summary>
        enum What {
            ConfigFile,
            Statistics,
            PwdMgmt,
            Userlist,
            QuarantineIndex,
            Dlp,

            INVALID = 999
        }

        /// <summary>
        /// Thrown for configuration problems such as a missing ToolDomain, a database configured as
        /// local, or an unknown timezone name; it is not caught in this class.
        /// </summary>
        sealed class CfgException : Exception {
            public CfgException(string msg)
                : base(msg) {
            }
        }

        /// <summary>
        /// Switch names shared by PrepareCommandLine and every method that reads a parameter back,
        /// so each name is defined once.
        /// </summary>
        static class Parameter {
            internal const string LIST_TIMEZONES = "-listtimezones";
            internal const string CURRENT_TIMEZONE = "-currenttimezone";
            internal const string CONFIG = "-configfile";
            internal const string CONFIG_OUT = "-configoutfile";
            internal const string WHAT = "-what";
            internal const string FROM_TIMEZONE = "-fromtimezone";
            internal const string USE_LOCAL_TIMEZONE = "-uselocaltimezone";
            internal const string DRY_RUN = "-dryrun";
            internal const string LIST_SERVERS = "-listservers";
            internal const string SERVER = "-server";
            internal const string LIST_PWDMGRS = "-listpwdmgr";
            internal const string PWDMGR = "-pwdmgr";
            internal const string USERLIST = "-userlist";
            internal const string QUARANTINE = "-quarantine";
            internal const string DLP_TABLE = "-dlptable";
            internal const string DLP_CONFIG = "-dlpconfig";
            internal const string DLP_LIST_CONFIG = "-dlplistconfig";
            internal const string OLDER_THAN = "-olderthan";
        }
        #endregion helper classes

        #region command line definitions

        /// <summary>
        /// Defines every switch with its default value and then parses args. The defaults (false,
        /// empty string, What.INVALID, None) are exactly what Initialize tests to decide whether a
        /// parameter was given.
        /// </summary>
        static MelvoRa.Cymerel.Util.CommandLine PrepareCommandLine( string[] args ) {
            MelvoRa.Cymerel.Util.CommandLine c = new MelvoRa.Cymerel.Util.CommandLine();

            c.DefineBoolParameter( Parameter.CURRENT_TIMEZONE, "Get current timezone on this machine", false );
            c.DefineBoolParameter( Parameter.LIST_TIMEZONES, "Valid timezones on this machine", false );
            c.DefineBoolParameter( Parameter.DRY_RUN, "Do NOT COMMIT changes", false );
            // The INVALID default is what lets Initialize tell a missing -what apart from a real
            // target.
            c.DefineEnumParameter<What>( Parameter.WHAT, "DB to migrate from local time to UTC", What.INVALID );
            c.DefineStringParameter( Parameter.CONFIG, "Configuration file", string.Empty );
            c.DefineStringParameter( Parameter.CONFIG_OUT, "Configuration output file", string.Empty );
            c.DefineStringParameter( Parameter.FROM_TIMEZONE, "Timezone to migrate FROM", string.Empty );
            c.DefineBoolParameter( Parameter.USE_LOCAL_TIMEZONE, "Use current local timezone to migrate FROM", false );
            c.DefineBoolParameter( Parameter.LIST_SERVERS, "Servers found in this DB", false );
            // The value "*" passes the check in Initialize and makes ApplyFilter add no server
            // restriction; any other value is matched against the server column.
            c.DefineStringParameter( Parameter.SERVER, "Server to update DB for (*=all)", string.Empty );

            c.DefineBoolParameter( Parameter.LIST_PWDMGRS, "PwdMgmt: List names of password managers", false );
            c.DefineStringParameter( Parameter.PWDMGR, "PwdMgmt: Name of password manager (*=all)", string.Empty );

            c.DefineEnumParameter<Userlist>( Parameter.USERLIST, "Userlist: blacklist, whitelist or both", Userlist.None );
            c.DefineEnumParameter<Quarantine>( Parameter.QUARANTINE, "Quarantine index: user, admin, reviewer or all", Quarantine.None );
            c.DefineEnumParameter<DlpTable>( Parameter.DLP_TABLE, "DLP: collect, baseline, live or all", DlpTable.None );
            c.DefineBoolParameter( Parameter.DLP_LIST_CONFIG, "DLP configuration names", false );
            c.DefineStringParameter( Parameter.DLP_CONFIG, "DLP: Name of DLP configuration (*=all)", string.Empty );
            // Initialize only checks that this value parses; ApplyFilter inserts the text itself
            // into the SQL as a bound on the last-modification column.
            c.DefineStringParameter( Parameter.OLDER_THAN, "Only update entries older than this date/time", string.Empty );

            // Init must come after all definitions, because Initialize reads only parameters
            // defined above.
            c.Init( args );

            return c;
        }

        /// <summary>
        /// Set by Initialize and read by Run and most helpers; it is null until Initialize has run.
        /// </summary>
        MelvoRa.Cymerel.Util.CommandLine CmdLine_;
        #endregion command line definitions

        #region IModule members
        /// <summary>
        /// Validates the parameters for the selected target and returns 0 when Run may proceed.
        /// Listing modes return 0 early so they need no further parameters; each failed check
        /// prints the help text and returns its own code from 41 to 51.
        /// </summary>
        public int Initialize( string[] args ) {
            CmdLine_ = PrepareCommandLine( args );

            // Both timezone listings only read the local machine's zones, so they skip the checks
            // for -what and the configuration file.
            if ( CmdLine_.GetBoolParameter( Parameter.LIST_TIMEZONES ) ||
                    CmdLine_.GetBoolParameter( Parameter.CURRENT_TIMEZONE ) ) {
                return 0;
            }

            bool b;
            // Only the INVALID default is rejected here; any other What value either falls through
            // to a case below or reaches the default branch with code 44.
            What what = CmdLine_.GetEnumParameter<What>( Parameter.WHAT, out b );

            if ( What.INVALID == what ) {
                Console.Error.WriteLine( "Parameter " + Parameter.WHAT + " was not given or is invalid:" );
                Console.Error.WriteLine( CmdLine_.GetHelpDescription() );
                return 41;
            }

            // Every target except the timezone listings reads the configuration file, so the file
            // must be named and must exist.
            String config = CmdLine_.GetStringParameter( Parameter.CONFIG );

            if ( string.IsNullOrWhiteSpace( config ) ) {
                Console.Error.WriteLine( "Configuration file parameter " + Parameter.CONFIG + " was not given or empty:" );
                Console.Error.WriteLine( CmdLine_.GetHelpDescription() );
                return 42;
            }

            if ( !File.Exists( config ) ) {
                Console.Error.WriteLine( "Configuration file '" + config + "' was not found:" );
                Console.Error.WriteLine( CmdLine_.GetHelpDescription() );
                return 43;
            }

            // Each case below sets the common checks its target needs; they run after the switch.
            Checks checks = Checks.None;

            switch ( what ) {
                case What.Statistics:
                    // Statistics rows carry a server column, so a server (or "*") is required
                    // unless servers are only listed.
                    checks = Checks.Server | Checks.Timezone | Checks.OlderThan;
                    break;
                case What.PwdMgmt:
                    // Listing managers needs nothing but the configuration, so the name check is
                    // skipped.
                    if ( CmdLine_.GetBoolParameter( Parameter.LIST_PWDMGRS ) ) {
                        return 0;
                    }

                    // "*" passes this check, and Run then updates every manager that has its own
                    // database.
                    if ( string.IsNullOrWhiteSpace( CmdLine_.GetStringParameter( Parameter.PWDMGR ) ) ) {
                        Console.Error.WriteLine( "Password manager name parameter " + Parameter.PWDMGR + " was not given or empty:" );
                        Console.Error.WriteLine( CmdLine_.GetHelpDescription() );
                        return 47;
                    }

                    checks = Checks.Timezone | Checks.OlderThan;
                    break;
                case What.Userlist:
                    bool valid;

                    // The enum parameter must be non-None; Whitelist, Blacklist and Both all pass.
                    if ( Userlist.None == CmdLine_.GetEnumParameter<Userlist>( Parameter.USERLIST, out valid ) ) {
                        Console.Error.WriteLine( "Userlist parameter " + Parameter.USERLIST + " was not given or invalid:" );
                        Console.Error.WriteLine( CmdLine_.GetHelpDescription() );
                        return 48;
                    }

                    checks = Checks.Timezone | Checks.OlderThan;
                    break;
                case What.QuarantineIndex:
                    bool valid_q;

                    // Any non-None combination of User, Admin and Review passes.
                    if ( Quarantine.None == CmdLine_.GetEnumParameter<Quarantine>( Parameter.QUARANTINE, out valid_q ) ) {
                        Console.Error.WriteLine( "Quarantine parameter " + Parameter.QUARANTINE + " was not given or invalid:" );
                        Console.Error.WriteLine( CmdLine_.GetHelpDescription() );
                        return 49;
                    }

                    checks = Checks.Timezone | Checks.OlderThan;
                    break;
                case What.Dlp:
                    // The checks are ordered: listing configurations needs no name, but listing
                    // servers needs a named DLP configuration because servers are read from that
                    // configuration's database.
                    if ( CmdLine_.GetBoolParameter( Parameter.DLP_LIST_CONFIG ) ) {
                        return 0;
                    }

                    if ( string.IsNullOrWhiteSpace( CmdLine_.GetStringParameter( Parameter.DLP_CONFIG ) ) ) {
                        Console.Error.WriteLine( "Configuration parameter " + Parameter.DLP_CONFIG + " was not given or empty:" );
                        Console.Error.WriteLine( CmdLine_.GetHelpDescription() );
                        return 50;
                    }

                    // Listing servers returns before the table check, so -dlptable may be omitted
                    // for it.
                    if ( CmdLine_.GetBoolParameter( Parameter.LIST_SERVERS ) ) {
                        return 0;
                    }

                    bool valid_d;

                    DlpTable dlpTable = CmdLine_.GetEnumParameter<DlpTable>( Parameter.DLP_TABLE, out valid_d );
                    if ( DlpTable.None == dlpTable ) {
                        Console.Error.WriteLine( "Table parameter " + Parameter.DLP_TABLE + " was not given or invalid:" );
                        Console.Error.WriteLine( CmdLine_.GetHelpDescription() );
                        return 51;
                    }

                    checks = Checks.Timezone | Checks.OlderThan;

                    // Only the Collect and Live tables are filtered by server, so a server is
                    // required unless Baseline alone was chosen. For example, All (7) differs from
                    // Baseline (2) and needs a server, while Baseline alone does not.
                    if ( dlpTable != DlpTable.Baseline ) {
                        checks |= Checks.Server;
                    }

                    break;
                case What.ConfigFile:
                    // Marking the configuration as UTC needs no timezone, server or date.
                    return 0;
                default:
                    Console.Error.WriteLine( string.Format( "Selected DB {0} to migrate is not implemented.", what ) );
                    return 44;
            }

            // Only Statistics can reach this with LIST_SERVERS set, because Dlp returns earlier;
            // listing clears all checks, so no timezone or date is required.
            if ( checks.HasFlag( Checks.Server ) ) {
                if ( CmdLine_.GetBoolParameter( Parameter.LIST_SERVERS ) ) {
                    checks = Checks.None;
                } else if ( string.IsNullOrWhiteSpace( CmdLine_.GetStringParameter( Parameter.SERVER ) ) ) {
                    Console.Error.WriteLine( "Server parameter " + Parameter.SERVER + " was not given:" );
                    Console.Error.WriteLine( CmdLine_.GetHelpDescription() );
                    return 45;
                }
            }

            if ( checks.HasFlag( Checks.OlderThan ) ) {
                String older = CmdLine_.GetStringParameter( Parameter.OLDER_THAN );

                SellenorDateTime dt;
                // An empty value means no date limit; only a non-empty value that fails to parse
                // is rejected.
                if ( !string.IsNullOrWhiteSpace( older ) &&
                        !SellenorDateTime.TryParse( older, out dt, true ) ) {
                    Console.Error.WriteLine( "Invalid date/time '" + older + "' in parameter " + Parameter.OLDER_THAN + "." );
                    return 46;
                }
            }

            if ( checks.HasFlag( Checks.Timezone ) ) {
                // Called only to validate: an unknown -fromtimezone name makes it throw
                // CfgException. The result is dropped; UpdateDatabase looks the zone up again.
                GetTimezone();
            }

            return 0;
        }

        /// <summary>
        /// Runs the action chosen by the parameters that Initialize accepted. It returns the
        /// selected update's result, or 944 if the -what value is not handled below.
        /// </summary>
        public int Run() {
            if ( CmdLine_.GetBoolParameter( Parameter.LIST_TIMEZONES ) ) {
                // Prints two rows for each zone with daylight saving: the Id with its base offset,
                // then the daylight name with its daylight offset.
                IEnumerable<TimeZoneInfo> tzs = TimeZoneInfo.GetSystemTimeZones();

                string[] arr = new string[] { "Name", "Zone", "DST" };
                string fmt = "{0,-35}{1,-15}{2,-15}";
                Console.WriteLine( string.Format( fmt, arr ) );
                foreach ( TimeZoneInfo t in tzs ) {
                    Console.WriteLine( string.Format(
                            fmt,
                            new string[] { t.Id, new SellenorDuration( t.BaseUtcOffset ).AsString( false, false ), string.Empty } ) );

                    // The daylight offset adds the newest nonzero daylight delta to the base
                    // offset. For example, a base of +01:00 with a delta of one hour prints
                    // +02:00; if no rule has a delta, LastOrDefault yields TimeSpan.Zero and the
                    // base offset is shown.
                    if ( t.SupportsDaylightSavingTime ) {
                        TimeZoneInfo.AdjustmentRule[] rules = t.GetAdjustmentRules();
                        Console.WriteLine( string.Format(
                                fmt,
                                new string[] {
                                    t.DaylightName, string.Empty,
                                    new SellenorDuration( t.BaseUtcOffset + rules.Select( r => r.DaylightDelta ).LastOrDefault( d => TimeSpan.Zero != d ) ).AsString( false, false )
                                } ) );
                    }
                }
                return 0;
            }

            if ( CmdLine_.GetBoolParameter( Parameter.CURRENT_TIMEZONE ) ) {
                TimeZoneInfo tz = TimeZoneInfo.Local;
                // Prints the daylight name while daylight saving is in effect and the Id
                // otherwise; GetTimezoneFromParameter accepts either form as -fromtimezone.
                Console.Out.WriteLine( tz.IsDaylightSavingTime( DateTime.Now ) ?
                        tz.DaylightName : tz.Id );
                return 0;
            }

            string strFile = CmdLine_.GetStringParameter( Parameter.CONFIG );

            // The configuration is loaded with the DateAsLocal option set.
            SellenorDBDatabaseXML db = SellenorDBDatabaseXML.LoadFile(
                    strFile,
                    new SellenorDBDatabaseXML.Options() {
                        DateAsLocal = true,
                    } );
            // The crypt engine and the schema registration are set up before Open so that the
            // database is configured when it is opened.
            db.CryptEngine = new SellenorDBCrypt();

            TC.Root.RegisterSchema(
                    db.SchemaSet );

            db.Open();

            // The context is created and its schemata cached while the database is open; after
            // Close, every configuration read in this class goes through ctx.
            SellenorDBContext ctx = db.CreateContext();
            ctx.IdManagerProvider = new SellenorDBIdManagerClassID.Provider( ctx );
            ctx.CacheAllSchemata( true );

            db.Close();

            bool valid;
            // Read again rather than kept from Initialize; Initialize has already rejected
            // INVALID.
            What what = CmdLine_.GetEnumParameter<What>( Parameter.WHAT, out valid );

            switch ( what ) {
                case What.Statistics:
                    return UpdateStatistics( ctx );
                case What.PwdMgmt:
                    if ( CmdLine_.GetBoolParameter( Parameter.LIST_PWDMGRS ) ) {
                        return ListPasswordManagers( ctx );
                    }

                    // Only the exact string "*" selects all managers; any other text is taken as a
                    // display name.
                    if ( "*" == CmdLine_.GetStringParameter( Parameter.PWDMGR ) ) {
                        return UpdateAllPasswordManagers( ctx );
                    }

                    return UpdateSinglePasswordManager(
                            ctx, CmdLine_.GetStringParameter( Parameter.PWDMGR ) );
                case What.Userlist:
                    return UpdateUserlists( ctx );
                case What.QuarantineIndex:
                    return UpdateWcQuarantineIndexDatabases( ctx );
                case What.Dlp:
                    return UpdateDlpTables( ctx );
                case What.ConfigFile:
                    // The ConfigFile target writes the tagged configuration either to
                    // -configoutfile or back to the input file.
                    string strOutFile = CmdLine_.GetStringParameter( Parameter.CONFIG_OUT );
                    // Without an output file the configuration file itself is written.
                    if ( string.IsNullOrEmpty( strOutFile ) ) {
                        strOutFile = strFile;
                    }
                    return UpdateConfig( ctx, strOutFile );
                default:
                    Console.Error.WriteLine( string.Format( "Check for value {0} in initialization!", what ) );
                    return 944;
            }
        }

        /// <summary>
        /// Nothing is released here.
        /// </summary>
        public void Terminate() {
        }
        #endregion IModule members

        #region statistics
        /// <summary>
        /// Either lists the servers found in the statistics summary table or converts its two
        /// summary columns, restricted by server and by the -olderthan date.
        /// </summary>
        int UpdateStatistics( SellenorDBContext ctx ) {
            DatabaseConnection conn = GetStatisticsConnection( ctx );
            SellenorDBDatabaseDB db = OpenDatabase( conn, DBSchema.Root.RegisterSchema );

            if ( CmdLine_.GetBoolParameter( Parameter.LIST_SERVERS ) ) {
                ListServers( db, DBSchema.RPSSummary.MemberSchema.NameServer );
                return 0;
            }

            Console.Out.WriteLine( "Updating statistics database..." );
            return UpdateDatabase<DBSchema.RPSSummary>(
                    db,
                    Statistics_RPSSummary_SE,
                    Checks.Server | Checks.OlderThan,
                    DBSchema.RPSSummary.MemberSchema.NameServer );
        }

        /// <summary>
        /// The statistics connection comes from the single ToolDomain instance in the
        /// configuration; if it is missing, CfgException is thrown.
        /// </summary>
        static DatabaseConnection GetStatisticsConnection( SellenorDBContext ctx ) {
            TC.ToolDomain td;
            if ( !Contexts.TryGetSingleInstance( ctx, out td ) ) {
                throw new CfgException( "ToolDomain was not found. BAD configuration." );
            }

            return GetResolvedConnection( "statistics", td.StatisticsDB );
        }

        /// <summary>
        /// Columns converted one after another, each in its own transaction by UpdateDatabase.
        /// </summary>
        static IEnumerable<SellenorRFLSchemaElement> Statistics_RPSSummary_SE {
            get {
                return new SellenorRFLSchemaElement[] {
                    DBSchema.RPSSummary.MemberSchema.SummaryStart,
                    DBSchema.RPSSummary.MemberSchema.SummaryEnd
                };
            }
        }
        #endregion statistics

        #region password managers
        /// <summary>
        /// Lists display names that UpdateSinglePasswordManager matches without regard to case.
        /// </summary>
        static int ListPasswordManagers( SellenorDBContext ctx ) {
            SellenorDBCollection<TC.PwdMgmt> pwds;
            ctx.LoadEntities( out pwds );

            // Only managers that have their own database are listed. UpdateAllPasswordManagers
            // applies the same filter.
            foreach ( TC.PwdMgmt p in pwds.Where( p => p.Database != null ) ) {
                Console.Out.WriteLine( p.DisplayName );
            }

            return 0;
        }

        /// <summary>
        /// Updates every manager with its own database, in load order, and stops at the first
        /// nonzero result.
        /// </summary>
        int UpdateAllPasswordManagers( SellenorDBContext ctx ) {
            foreach ( SellenorDBEntity e in ctx.LoadEntitiesBySchema( TC.PwdMgmt.ClassSchema ).Where( p => ( (TC.PwdMgmt) p ).Database != null ) ) {
                TC.PwdMgmt pm = (TC.PwdMgmt) e;

                int result = UpdatePasswordManager( pm );
                if ( 0 != result ) {
                    return result;
                }
            }

            return 0;
        }

        /// <summary>
        /// Matches the display name case-insensitively and uses the first match. Unlike the list
        /// and the "*" path, it does not skip managers without a database; for those,
        /// GetResolvedConnection throws CfgException. An unknown name returns 48.
        /// </summary>
        int UpdateSinglePasswordManager( SellenorDBContext ctx, string name ) {
            SellenorDBCollection<TC.PwdMgmt> pwds;
            ctx.LoadEntities( out pwds );

            TC.PwdMgmt mgr = pwds.FirstOrDefault(
                    p => string.Equals( p.DisplayName, name, StringComparison.InvariantCultureIgnoreCase ) );

            if ( null == mgr ) {
                Console.Error.WriteLine( "Password manager '" + name + "' was not found." );
                return 48;
            }

            return UpdatePasswordManager( mgr );
        }

        /// <summary>
        /// Each password database has no server column, so only the -olderthan restriction applies.
        /// </summary>
        int UpdatePasswordManager( TC.PwdMgmt mgr ) {
            Console.Out.WriteLine( "Updating password manager '" + mgr.DisplayName + "' database..." );
            DatabaseConnection conn = GetPasswordManagerConnection( mgr );
            SellenorDBDatabaseDB db = OpenDatabase( conn, TC.Root.RegisterSchema );

            return UpdateDatabase<TC.PasswordEntry>(
                    db,
                    PwdMgmt_PasswordEntry_SE,
                    Checks.OlderThan );
        }

        static DatabaseConnection GetPasswordManagerConnection(
                TC.PwdMgmt mgr ) {
            return GetResolvedConnection( "password manager " + mgr.DisplayName, mgr.Database );
        }

        /// <summary>
        /// All three password entry columns are shifted with the same timezone timeframes.
        /// </summary>
        static IEnumerable<SellenorRFLSchemaElement> PwdMgmt_PasswordEntry_SE {
            get {
                return new SellenorRFLSchemaElement[] {
                    TC.PasswordEntry.MemberSchema.CreationDate,
                    TC.PasswordEntry.MemberSchema.LastRequested,
                    TC.PasswordEntry.MemberSchema.LastUsed
                };
            }
        }
        #endregion password managers

        #region userlists
        /// <summary>
        /// Blacklist and whitelist tables live in one database, which is opened once; the blacklist
        /// is updated first and a nonzero result stops the whitelist.
        /// </summary>
        int UpdateUserlists( SellenorDBContext ctx ) {
            Console.Out.WriteLine( "Updating userlist database..." );
            DatabaseConnection conn = GetUserlistConnection( ctx );
            SellenorDBDatabaseDB db = OpenDatabase( conn, DBSchema.Root.RegisterSchema );

            // Initialize has already ensured this is not None.
            Userlist lists = CmdLine_.GetEnumParameter<Userlist>( Parameter.USERLIST );

            if ( lists.HasFlag( Userlist.Blacklist ) ) {
                Console.Out.WriteLine( "Updating blacklist..." );
                int result = UpdateDatabase<DBSchema.Blacklist>(
                        db,
                        Userlists_SE,
                        Checks.OlderThan );
                if ( 0 != result ) {
                    return result;
                }
            }

            if ( lists.HasFlag( Userlist.Whitelist ) ) {
                Console.Out.WriteLine( "Updating whitelist..." );
                int result = UpdateDatabase<DBSchema.Whitelist>(
                        db,
                        Userlists_SE,
                        Checks.OlderThan );
                if ( 0 != result ) {
                    return result;
                }
            }

            return 0;
        }

        /// <summary>
        /// Both lists use the ToolDomain's WhitelistDB connection.
        /// </summary>
        static DatabaseConnection GetUserlistConnection( SellenorDBContext ctx ) {
            TC.ToolDomain td;
            if ( !Contexts.TryGetSingleInstance( ctx, out td ) ) {
                throw new CfgException( "ToolDomain was not found. BAD configuration." );
            }

            return GetResolvedConnection( "userlist", td.WhitelistDB );
        }

        /// <summary>
        /// One column defined on the shared userlist schema serves both the Blacklist and the
        /// Whitelist table.
        /// </summary>
        static IEnumerable<SellenorRFLSchemaElement> Userlists_SE {
            get {
                return new SellenorRFLSchemaElement[] {
                    DBSchema.Userlist.MemberSchema.LastUsed
                };
            }
        }
        #endregion userlists

        #region quarantine availability
        /// <summary>
        /// Each selected index (Admin, then User, then Review) has its own database; each is opened
        /// and updated in that order, and a nonzero result stops the rest.
        /// </summary>
        int UpdateWcQuarantineIndexDatabases( SellenorDBContext ctx ) {
            Quarantine q = CmdLine_.GetEnumParameter<Quarantine>( Parameter.QUARANTINE );

            if ( q.HasFlag( Quarantine.Admin ) ) {
                Console.Out.WriteLine( "Updating web client ADMIN index database..." );
                DatabaseConnection conn = GetAdminConnection( ctx );
                SellenorDBDatabaseDB db = OpenDatabase( conn, TC.Root.RegisterSchema );

                int result = UpdateDatabase<TC.QuarantineItemAdmin>(
                        db,
                        WcQuarantineIndex_SE,
                        Checks.OlderThan );
                if ( 0 != result ) {
                    return result;
                }
            }

            if ( q.HasFlag( Quarantine.User ) ) {
                Console.Out.WriteLine( "Updating web client USER index database..." );
                DatabaseConnection conn = GetUserConnection( ctx );
                SellenorDBDatabaseDB db = OpenDatabase( conn, TC.Root.RegisterSchema );

                int result = UpdateDatabase<TC.QuarantineItemUser>(
                        db,
                        WcQuarantineIndex_SE,
                        Checks.OlderThan );
                if ( 0 != result ) {
                    return result;
                }
            }

            if ( q.HasFlag( Quarantine.Review ) ) {
                Console.Out.WriteLine( "Updating web client REVIEW index database..." );
                DatabaseConnection conn = GetReviewConnection( ctx );
                SellenorDBDatabaseDB db = OpenDatabase( conn, TC.Root.RegisterSchema );

                int result = UpdateDatabase<TC.QuarantineItemReview>(
                        db,
                        WcQuarantineIndex_SE,
                        Checks.OlderThan );
                if ( 0 != result ) {
                    return result;
                }
            }

            return 0;
        }

        /// <summary>
        /// Requires a ToolDomain whose admin collector has a database; if either is missing,
        /// CfgException is thrown. The user and review versions below follow the same pattern.
        /// </summary>
        static DatabaseConnection GetAdminConnection( SellenorDBContext ctx ) {
            TC.ToolDomain td;
            if ( !Contexts.TryGetSingleInstance( ctx, out td ) ) {
                throw new CfgException( "ToolDomain was not found. BAD configuration." );
            }

            if ( td.AQCollector == null || td.AQCollector.Database == null ) {
                throw new CfgException( "ADMIN quarantine index DB was not found. BAD configuration." );
            }

            return GetResolvedConnection( "admin quarantine index", td.AQCollector.Database );
        }

        static DatabaseConnection GetUserConnection( SellenorDBContext ctx ) {
            TC.ToolDomain td;
            if ( !Contexts.TryGetSingleInstance( ctx, out td ) ) {
                throw new CfgException( "ToolDomain was not found. BAD configuration." );
            }

            if ( td.UQCollector == null || td.UQCollector.Database == null ) {
                throw new CfgException( "USER quarantine index DB was not found. BAD configuration." );
            }

            return GetResolvedConnection( "user quarantine index", td.UQCollector.Database );
        }

        static DatabaseConnection GetReviewConnection( SellenorDBContext ctx ) {
            TC.ToolDomain td;
            if ( !Contexts.TryGetSingleInstance( ctx, out td ) ) {
                throw new CfgException( "ToolDomain was not found. BAD configuration." );
            }

            if ( td.RQCollector == null || td.RQCollector.Database == null ) {
                throw new CfgException( "REVIEW quarantine index DB was not found. BAD configuration." );
            }

            return GetResolvedConnection( "review quarantine index", td.RQCollector.Database );
        }

        /// <summary>
        /// Columns declared on the shared quarantine item schema, so the same list serves all three
        /// item tables.
        /// </summary>
        static IEnumerable<SellenorRFLSchemaElement> WcQuarantineIndex_SE {
            get {
                return new SellenorRFLSchemaElement[] {
                    TC.QuarantineItem.MemberSchema.InsertDate,
                    TC.QuarantineItem.MemberSchema.LastRequestDate
                };
            }
        }
        #endregion quarantine availability

        #region configfile
        /// <summary>
        /// Adds a configuration tag recording that times are stored in UTC, then serializes the
        /// whole context to outfile. If such a tag already exists, it returns 0 without writing
        /// anything, so repeated runs change nothing. -dryrun is not consulted here.
        /// </summary>
        int UpdateConfig( SellenorDBContext ctx, string outfile ) {
            SellenorDBSelector sel = new SellenorDBSelector( true );

            // Selects only tags whose KeyID is the UTC key.
            sel.AddNode(
                SellenorDBFilter.F(
                    TC.ConfigTag.MemberSchema.KeyID,
                    TC.Root.ConfigTagKey.UTC ) );

            SellenorDBCollection<TC.ConfigTag> tags;
            ctx.LoadEntities( out tags, sel );

            if ( 0 != tags.Count ) {
                // config tag value UTC already exists
                return 0;
            }

            TC.ConfigTag tag = Contexts.CreateInstance<TC.ConfigTag>( ctx );
            // The tag stores the literal "UTC" and this assembly's four-part version.
            tag.KeyID = (int) TC.Root.ConfigTagKey.UTC;
            tag.DataStr1 = "UTC";

            Version v = Assembly.GetExecutingAssembly().GetName().Version;
            tag.DataStr2 = v.ToString( 4 );

            // The tag must be stored in ctx before serializing, because the file is written from
            // the context.
            ctx.UpdateEntity( tag );

            SellenorDBICrypt crypt = new SellenorDBCrypt();
            SellenorDBSerializerXML.SerializeToFile(
                    ctx, crypt, outfile, true );

            return 0;
        }
        #endregion configfile

        #region dlp tables
        /// <summary>
        /// Lists DLP configuration names, lists the servers in one configuration's database, or
        /// converts the chosen DLP tables in that database.
        /// </summary>
        int UpdateDlpTables( SellenorDBContext ctx ) {
            if ( CmdLine_.GetBoolParameter( Parameter.DLP_LIST_CONFIG ) ) {
                SellenorDBCollection<TC.DLPCollectConfig> tags;
                ctx.LoadEntities( out tags );

                foreach ( TC.DLPCollectConfig t in tags ) {
                    Console.Out.WriteLine( t.DisplayName );
                }

                return 0;
            }

            String name = CmdLine_.GetStringParameter( Parameter.DLP_CONFIG );

            SellenorDBSelector sel = new SellenorDBSelector( true );
            // Looks up the configuration by display name; if several match, only the first is
            // used.
            sel.AddNode(
                SellenorDBFilter.F(
                    TC.DLPCollectConfig.MemberSchema.DisplayName,
                    name,
                    SellenorDBFilter.Compare.EQ,
                    false ) );

            SellenorDBCollection<TC.DLPCollectConfig> ttDlpCfg;
            ctx.LoadEntities( out ttDlpCfg, sel );

            if ( 0 == ttDlpCfg.Count ) {
                Console.Error.WriteLine( "DLP Configuration '" + name + "' was not found." );
                return 52;
            }

            DatabaseConnection conn = GetDlpConnection( ctx, ttDlpCfg[ 0 ] );
            SellenorDBDatabaseDB db = OpenDatabase( conn, DBSchema.Root.RegisterSchema );

            // Servers from the collect and live tables are merged without duplicates, ignoring
            // case.
            if ( CmdLine_.GetBoolParameter( Parameter.LIST_SERVERS ) ) {
                ListServers(
                        db,
                        new SellenorRFLSchemaElement[] {
                            DBSchema.DLPCollect.MemberSchema.Server,
                            DBSchema.DLPLive.MemberSchema.Server
                        } );

                return 0;
            }

            Console.Out.WriteLine( "Updating DLP database '" + name + "'..." );
            DlpTable dlpTable = CmdLine_.GetEnumParameter<DlpTable>( Parameter.DLP_TABLE );

            // Tables are processed in the order Baseline, Collect, Live. Baseline is never
            // filtered by server because no server column is passed for it.
            if ( dlpTable.HasFlag( DlpTable.Baseline ) ) {
                Console.Out.WriteLine( "Updating baseline data..." );
                int result = UpdateDatabase<DBSchema.DLPBaseline>(
                        db,
                        Dlp_Baseline_SE,
                        Checks.OlderThan );
                if ( 0 != result ) {
                    return result;
                }
            }

            if ( dlpTable.HasFlag( DlpTable.Collect ) ) {
                Console.Out.WriteLine( "Updating collected data..." );
                int result = UpdateDatabase<DBSchema.DLPCollect>(
                        db,
                        Dlp_Collect_SE,
                        Checks.Server | Checks.OlderThan,
                        DBSchema.DLPCollect.MemberSchema.Server );
                if ( 0 != result ) {
                    return result;
                }
            }

            if ( dlpTable.HasFlag( DlpTable.Live ) ) {
                Console.Out.WriteLine( "Updating live data..." );
                int result = UpdateDatabase<DBSchema.DLPLive>(
                        db,
                        Dlp_Live_SE,
                        Checks.Server | Checks.OlderThan,
                        DBSchema.DLPLive.MemberSchema.Server );
                if ( 0 != result ) {
                    return result;
                }
            }

            return 0;
        }

        static DatabaseConnection GetDlpConnection( SellenorDBContext ctx, TC.DLPCollectConfig config ) {
            // A DLP configuration without its own database makes GetResolvedConnection throw
            // CfgException.
            return GetResolvedConnection( "DLP '" + config.DisplayName + "'", config.Database );
        }

        static IEnumerable<SellenorRFLSchemaElement> Dlp_Collect_SE {
            get {
                return new SellenorRFLSchemaElement[] {
                    DBSchema.DLPCollect.MemberSchema.CollectBegin,
                    DBSchema.DLPCollect.MemberSchema.CollectEnd
                };
            }
        }

        static IEnumerable<SellenorRFLSchemaElement> Dlp_Baseline_SE {
            get {
                return new SellenorRFLSchemaElement[] {
                    DBSchema.DLPBaseline.MemberSchema.CreationDate
                };
            }
        }

        static IEnumerable<SellenorRFLSchemaElement> Dlp_Live_SE {
            get {
                return new SellenorRFLSchemaElement[] {
                    DBSchema.DLPLive.MemberSchema.Date
                };
            }
        }
        #endregion dlp tables

        #region general database functions
        /**
         * Opens a database connection.
         */
        SellenorDBDatabaseDB OpenDatabase(
                DatabaseConnection conn, SchemaRegistration_Func f ) {
            // create db wrapper
            SellenorDBDatabaseDB db = SellenorDBDatabaseDBServices.CreateDB(
                    ConfigData.DatabaseServices.GetConfigByConnection( conn ) );
            // The schema registration function runs on this wrapper's schema set before the
            // connection is opened.
            db.DisplayName = "Local to UTC";

            f( db.SchemaSet );

            // open connection
            db.Open();

            return db;
        }

        /// <summary>
        /// Matches the RegisterSchema methods of DBSchema.Root and TC.Root, which are passed in
        /// depending on the table family.
        /// </summary>
        delegate void SchemaRegistration_Func( SellenorRFLSchemaSet s );

        /// <summary>
        /// Converts each column in ses for table T and prints per-column and total counts. Each
        /// column gets its own transaction: it is rolled back under -dryrun and committed
        /// otherwise, so a later column's failure does not undo earlier commits. It returns 0;
        /// failures surface as exceptions.
        /// </summary>
        int UpdateDatabase<T>(
                SellenorDBDatabaseDB db,
                IEnumerable<SellenorRFLSchemaElement> ses,
                Checks filter,
                SellenorRFLSchemaElement serverSE = null )
                where T : SellenorDBEntity, new() {
            // Looked up on every call; Initialize has already checked that the name resolves.
            TimeZoneInfo tz = GetTimezone();
            // The daylight offset is taken from the newest adjustment rule with a daylight delta, as
            // in GetChangeTimes; a zone without daylight saving has none and shows its base offset
            // there.
            Console.WriteLine( "Using timezone '" + tz.Id + "' (" + SellenorDuration.AsString( tz.BaseUtcOffset, false, false ) +
                    "), DST: " + tz.DaylightName + " (" + SellenorDuration.AsString(
                        tz.BaseUtcOffset + tz.GetAdjustmentRules().Select( r => r.DaylightDelta ).LastOrDefault( d => TimeSpan.Zero != d ), false, false ) + ") to convert." );

            String txtPauselog = CmdLine_.GetBoolParameter( Parameter.DRY_RUN ) ? "Would update" : "Updated";

            Stopwatch sw_all = Stopwatch.StartNew();

            long total = 0;
            int cnt_se = 0;
            foreach ( SellenorRFLSchemaElement se in ses ) {
                cnt_se++;

                Stopwatch sw = Stopwatch.StartNew();
                // ReadCommitted isolation; the inner overload's UPDATEs all run inside this
                // transaction.
                db.StartTransaction( IsolationLevel.ReadCommitted );

                long count = UpdateDatabase<T>(
                        db, se, tz, filter, serverSE );

                if ( CmdLine_.GetBoolParameter( Parameter.DRY_RUN ) ) {
                    db.Rollback();
                } else {
                    db.Commit();
                }

                // Per-column lines are printed only when more than one column is converted; the
                // total line below is always printed.
                if ( 1 != ses.Count() ) {
                    // A negative count means the table was empty (-1) or its first sorted value
                    // was invalid (-2), so nothing was changed.
                    if ( count < 0 ) {
                        Console.Out.WriteLine( string.Format(
                                "{0} nothing for schema element #{1} ({2}).",
                                txtPauselog, cnt_se, se.Name ) );
                    } else {
                        Console.Out.WriteLine( string.Format(
                                "{0} {1} entries for schema element #{2} ({3}) in {4}.",
                                txtPauselog, count, cnt_se, se.Name, SellenorDuration.AsString( sw.Elapsed, true, false ) ) );
                    }
                }

                // Negative markers are kept out of the total.
                if ( count >= 0 ) {
                    total += count;
                }
            }

            Console.Out.WriteLine( string.Format(
                    "{0} {1} entries with {2} schema element(s) in {3}.",
                    txtPauselog, total, cnt_se, SellenorDuration.AsString( sw_all.Elapsed, true, false ) ) );

            return 0;
        }

        /// <summary>
        /// Shifts one column of table T from local time to UTC. It reads the column's first value
        /// in sorted order to find the start year, builds timeframes from then to the current year,
        /// and runs one UPDATE per timeframe with that timeframe's offset. It returns the summed
        /// Execute results, -1 for an empty table, or -2 when that first value is invalid.
        /// </summary>
        long UpdateDatabase<T>(
                SellenorDBDatabaseDB db,
                SellenorRFLSchemaElement column,
                TimeZoneInfo tz,
                Checks filter,
                SellenorRFLSchemaElement serverSE )
                where T : SellenorDBEntity, new() {
            String cs = column.Name;

            // Sorted by the column and limited to one row, so the row's year is where the change
            // table starts.
            SellenorDBSelector sel = new SellenorDBSelector( true );
            sel.AddNode( SellenorDBSort.S( column, true ) );
            sel.Limit = 1;

            SellenorDBCollection<T> result;
            // A fresh context on the target database, separate from the configuration context.
            db.CreateContext().LoadEntities( out result, sel );

            long total = 0;
            if ( 0 == result.Count ) {
                // nothing
                return -1;
            }

            T item = result[ 0 ];

            SellenorDateTime dt;
            column.GetData( item, out dt );

            if ( dt.IsInvalid ) {
                // no data in DB
                return -2;
            }

            // Covers every year from that first value's year up to the current year; stored values
            // outside this range fall into the open-ended first or last timeframe.
            int year_start = dt.Year;
            int year_end = SellenorDateTime.Now.Year;
            Timezone.InfoYear_List changes = Timezone.GetChangeTimes(
                    tz, year_start, year_end );

            // The timeframes come in an order that makes each shifted row land in a timeframe that
            // is already finished, so no row is shifted twice. East of UTC, subtracting moves rows
            // earlier and frames run oldest first; when Backward, adding moves rows later and
            // frames run newest first.
            foreach ( Timezone.Timeframe time in new Timezone.ChangeIterator( changes ) ) {
                Stopwatch sw = Stopwatch.StartNew();
                // The offset is in minutes; for a zone at +01:00 with one hour of daylight saving,
                // standard frames use 60 and daylight frames use 120.
                int offset = time.IsDST ?
                        (int) changes.OffsetDaylight.TotalMinutes :
                        (int) changes.OffsetStandard.TotalMinutes;

                // A zero offset leaves the values unchanged, so no statement is issued and only a
                // note is logged.
                if ( 0 == offset ) {
                    string str = "  Ignored '" + cs + "' in timeframe " +
                        ( time.StartTime.IsInvalid ? "unlimited " : "from " + time.StartTime.AsString( false, true ) + " " ) +
                        ( time.EndTime.IsInvalid ? "to unlimited " : "to " + time.EndTime.AsString( false, true ) + " " ) +
                        ( time.IsDST ? "(DST) " : "" ) +
                        "because offset is ZERO";
                    Console.Out.WriteLine( str );
                    continue;
                }

                // DateAdd with unit n adds minutes. The negated offset converts local to UTC; for
                // example, 14:00 in a daylight frame with an offset of 120 becomes 12:00.
                String exec = "UPDATE [" + Activator.CreateInstance<T>().Schema.TableName.Value + "] " +
                        String.Format( "SET [{0}] = DateAdd(n, {1}, [{2}]) ", column.Name, -offset, column.Name );

                // Start bounds are exclusive and end bounds inclusive, so adjacent timeframes
                // share a boundary without overlap; a value exactly at the end of daylight saving
                // counts as daylight. Both bounds are local times, matching the unconverted stored
                // values.
                List<string> limits = new List<string>();
                if ( !time.StartTime.IsInvalid ) {
                    limits.Add( "[" + cs + "] > '" + time.StartTime.AsADOString() + "'" );
                }
                if ( !time.EndTime.IsInvalid ) {
                    limits.Add( "[" + cs + "] <= '" + time.EndTime.AsADOString() + "'" );
                }
                // Rows holding the invalid marker value are recognized by its year and excluded
                // from every shift.
                limits.Add( string.Format( "DATEPART( Yy, [{0}] ) <> {1}", cs, SellenorDateTime.InvalidDateTime.Year ) );

                // Adds the server and -olderthan restrictions requested by filter.
                ApplyFilter( filter, limits, serverSE );

                if ( 0 != limits.Count ) {
                    exec += "WHERE " + string.Join( " AND ", limits );
                }

                // Adds each statement's Execute result to the running total.
                total += db.Execute( exec );

                // A negative offset means time was added; the log uses that to choose its wording.
                string log = "  " + ( ( offset < 0 ) ? "Added " : "Subtracted " ) +
                    SellenorDuration.FromMinutes( -offset ).AsString( false, false ) + ( ( offset < 0 ) ? " to " : " from " ) +
                    "'" + cs + "' in timeframe " +
                    ( time.StartTime.IsInvalid ? "unlimited " : "from " + time.StartTime.AsString( false, true ) + " " ) +
                    ( time.EndTime.IsInvalid ? "to unlimited " : "to " + time.EndTime.AsString( false, true ) + " " ) +
                    ( time.IsDST ? "(DST) " : "" ) +
                    "in " + SellenorDuration.AsString( sw.Elapsed, true, false );
                Console.Out.WriteLine( log );
            }

            return total;
        }

        /// <summary>
        /// Appends WHERE conditions according to c. Server: skipped when serverSE is null or the
        /// value is "*", otherwise an equality with single quotes doubled. OlderThan: a bound of at
        /// most the given text on the last-modification column, quotes doubled, and only when the
        /// parameter is non-empty.
        /// </summary>
        void ApplyFilter( Checks c, ICollection<string> limits, SellenorRFLSchemaElement serverSE ) {
            if ( c.HasFlag( Checks.Server ) && null != serverSE ) {
                String server = CmdLine_.GetStringParameter( Parameter.SERVER );

                if ( "*" != server ) {
                    limits.Add( "[" + serverSE.ColumnName + "] = '" + ( server ?? string.Empty ).Replace( "'", "''" ) + "'" );
                }
            }

            if ( c.HasFlag( Checks.OlderThan ) ) {
                string older = CmdLine_.GetStringParameter( Parameter.OLDER_THAN );

                if ( !string.IsNullOrWhiteSpace( older ) ) {
                    limits.Add( "[" + SellenorDBEntity.MemberSchema.LastModDate.ColumnName + "] <= '" + older.Replace( "'", "''" ) + "'" );
                }
            }
        }

        /// <summary>
        /// A null connection means the database is configured as local, which this tool rejects
        /// with CfgException. A dynamic database only causes a warning, and resolution still
        /// proceeds.
        /// </summary>
        static DatabaseConnection GetResolvedConnection( string domain, TC.DBConnection connection ) {
            if ( null == connection ) {
                throw new CfgException( "Database for " + domain + " is local." );
            }

            if ( connection.UseDynamicDatabase ) {
                Console.Error.WriteLine( "Dynamic database not allowed for " + domain + " DB connection! Trying anyway." );
            }

            // The connection is resolved against this machine's server names, once with the second
            // argument false and once with it true.
            string myServer = ConfigData.ConfigServices.GetServerName( null, false );
            string myAppServer = ConfigData.ConfigServices.GetServerName( null, true );

            return connection.GetResolvedConnection( myServer, myAppServer );
        }

        static void ListServers(
                SellenorDBDatabaseDB db,
                SellenorRFLSchemaElement se ) {
            IEnumerable<String> servers = CollectServers( db, se );

            foreach ( string s in servers ) {
                Console.Out.WriteLine( s );
            }
        }

        /// <summary>
        /// Union ignores case and also drops duplicates within a single column's results.
        /// </summary>
        static void ListServers(
                SellenorDBDatabaseDB db,
                IEnumerable<SellenorRFLSchemaElement> ses ) {
            IEnumerable<String> servers = new List<String>();

            foreach ( SellenorRFLSchemaElement se in ses ) {
                servers = servers.Union( CollectServers( db, se ), StringComparer.InvariantCultureIgnoreCase );
            }

            foreach ( string s in servers ) {
                Console.Out.WriteLine( s );
            }
        }

        /// <summary>
        /// Runs SELECT DISTINCT on the column's own table and returns the first field of each
        /// result row, cast to string. The query runs at once; only the projection is deferred.
        /// </summary>
        static IEnumerable<String> CollectServers(
                SellenorDBDatabaseDB db,
                SellenorRFLSchemaElement se ) {
            String tbl = se.OwningSchema.TableName.Value;
            String col = se.ColumnName;

            String exec = "SELECT DISTINCT " + col + " FROM " + tbl + ";";
            List<object> result = new List<object>();

            db.Execute( exec, result );

            return result.Select( o => (string) ( (object[]) o )[ 0 ] );
        }
        #endregion general database functions

        #region timezone functions
        /// <summary>
        /// -uselocaltimezone takes precedence; otherwise the -fromtimezone name is looked up.
        /// </summary>
        TimeZoneInfo GetTimezone() {
            if ( CmdLine_.GetBoolParameter( Parameter.USE_LOCAL_TIMEZONE ) ) {
                return TimeZoneInfo.Local;
            }

            return GetTimezoneFromParameter( CmdLine_.GetStringParameter( Parameter.FROM_TIMEZONE ) );
        }

        /**
         * Search for timezone.
         */
        static TimeZoneInfo GetTimezoneFromParameter( string tz_str ) {
            // Either the zone Id or its daylight name is accepted, ignoring case; the first zone
            // that matches is used.
            IEnumerable<TimeZoneInfo> tzs = TimeZoneInfo.GetSystemTimeZones();

            TimeZoneInfo match = tzs.FirstOrDefault(
                tz =>
                    string.Equals( tz_str, tz.Id, StringComparison.InvariantCultureIgnoreCase ) ||
                    string.Equals( tz_str, tz.DaylightName, StringComparison.InvariantCultureIgnoreCase ) );

            if ( null == match ) {
                throw new CfgException( "Given timezone string '" + tz_str + "' is not a valid timezone." );
            }

            return match;
        }

        /**
         * Handling of all-around timezone migration from local to UTC times.
         */
        static class Timezone {
            /// <summary>
            /// Lists the transition instants for every year from year_start to year_end inclusive
            /// that has daylight saving. If year_start is greater than year_end, the list is empty.
            /// </summary>
            public static InfoYear_List GetChangeTimes( TimeZoneInfo tz, int year_start, int year_end ) {
                // Without daylight saving, the list is empty and both offsets are the base offset;
                // ChangeIterator then yields one unlimited standard frame.
                if ( !tz.SupportsDaylightSavingTime ) {
                    return new InfoYear_List( tz );
                }

                // Each year takes the rule in force in it: the last rule with a daylight delta whose
                // dates cover the year (Mono gives one rule per transition period, so in a southern
                // zone that is the period starting in the year, which ends in the next one). A year
                // without such a rule has no change. The daylight delta is the newest such rule's.
                TimeZoneInfo.AdjustmentRule[] rules = tz.GetAdjustmentRules();

                // One pair of offsets serves every year: the newest rule with a daylight delta, or
                // the first rule if none has one.
                InfoYear_List result = new InfoYear_List( tz, rules.LastOrDefault( a => TimeSpan.Zero != a.DaylightDelta ) ?? rules[ 0 ] );

                for ( int cur_year = year_start; cur_year <= year_end; cur_year++ ) {
                    TimeZoneInfo.AdjustmentRule r = rules.LastOrDefault(
                        a => TimeSpan.Zero != a.DaylightDelta && a.DateStart.Year <= cur_year && cur_year <= a.DateEnd.Year );
                    // Years without a matching rule add no entry; they lie inside the surrounding
                    // standard timeframe.
                    if ( null == r ) {
                        continue;
                    }

                    // When daylight saving ends in an earlier month than it starts, as with
                    // October to April, the end belongs to the following year.
                    InfoYear year = new InfoYear() {
                        Standard2Daylight = Create( r.DaylightTransitionStart, cur_year ),
                        Daylight2Standard = Create( r.DaylightTransitionEnd,
                            r.DaylightTransitionEnd.Month < r.DaylightTransitionStart.Month ? cur_year + 1 : cur_year )
                    };

                    result.Add( year );
                }

                return result;
            }

            /// <summary>
            /// Builds a transition instant in a given year from a TransitionTime. A fixed-date one
            /// names its day. In a floating one, week 1 to 4 means the n-th occurrence of the
            /// weekday, and week 5 means the last occurrence in the month. For example, the last
            /// Sunday of March 2024: March 31 is a Sunday, so delta is 0. For week 2 with a Tuesday
            /// when the 1st falls on a Thursday: delta = 2 - 4 + 7 = 5, which gives the 6th, and
            /// adding 7 gives the 13th.
            /// </summary>
            static SellenorDateTime Create( TimeZoneInfo.TransitionTime tt, int year ) {
                // Starts at the first day of the transition month at midnight.
                SellenorDateTime cur = new SellenorDateTime( year, tt.Month, 1, 0, 0, 0, 0, true );

                if ( tt.IsFixedDateRule ) {
                    // A fixed-date rule names the day of the month.
                    cur += SellenorDuration.FromDays( tt.Day - 1 );
                } else if ( 5 == tt.Week ) {
                    // last day of month
                    cur = cur.LastDayOfMonth;

                    // Steps back from the month's last day to the requested weekday; a negative
                    // difference wraps by adding 7.
                    int delta = cur.DayOfWeek - (int) tt.DayOfWeek;
                    if ( 0 > delta ) delta += 7;
                    cur -= SellenorDuration.FromDays( delta );
                } else {
                    int delta = (int) tt.DayOfWeek - cur.DayOfWeek;
                    if ( 0 > delta ) delta += 7;
                    // Moves forward to the first occurrence of the weekday, then adds whole weeks
                    // for weeks 2 to 4.
                    cur += SellenorDuration.FromDays( delta );
                    cur += SellenorDuration.FromDays( 7 * ( tt.Week - 1 ) );
                }

                // Only the hour and minute of the transition time are applied; seconds are not.
                cur += SellenorDuration.FromHours( tt.TimeOfDay.Hour ) + SellenorDuration.FromMinutes( tt.TimeOfDay.Minute );

                return cur;
            }

            /// <summary>
            /// The two transition instants of one year, as local wall-clock times built by Create.
            /// </summary>
            public class InfoYear {
                public SellenorDateTime Standard2Daylight {
                    get;
                    internal set;
                }
                public SellenorDateTime Daylight2Standard {
                    get;
                    internal set;
                }
            }

            /// <summary>
            /// Years that have daylight saving, in ascending order, plus the standard and daylight
            /// offsets shared by all of them.
            /// </summary>
            public class InfoYear_List : List<InfoYear> {
                public InfoYear_List( TimeZoneInfo tz ) {
                    OffsetStandard = OffsetDaylight = new SellenorDuration( tz.BaseUtcOffset );
                }

                public InfoYear_List( TimeZoneInfo tz, TimeZoneInfo.AdjustmentRule r ) {
                    OffsetStandard = new SellenorDuration( tz.BaseUtcOffset );
                    OffsetDaylight = new SellenorDuration( tz.BaseUtcOffset ) + new SellenorDuration( r.DaylightDelta );
                }

                /// <summary>
                /// True when an offset is negative; ChangeIterator then builds timeframes newest
                /// first, so that rows moved later by the conversion land in frames already
                /// processed.
                /// </summary>
                public bool Backward {
                    get {
                        return OffsetStandard < SellenorDuration.Zero || OffsetDaylight < SellenorDuration.Zero;
                    }
                }

                public SellenorDuration OffsetDaylight {
                    get;
                    private set;
                }

                public SellenorDuration OffsetStandard {
                    get;
                    private set;
                }
            }

            /// <summary>
            /// An InvalidDateTime bound means that side is unlimited, and UpdateDatabase adds no
            /// condition for it.
            /// </summary>
            public class Timeframe {
                public bool IsDST {
                    get;
                    set;
                }
                public SellenorDateTime StartTime {
                    get;
                    set;
                }
                public SellenorDateTime EndTime {
                    get;
                    set;
                }
            }

            /**
             * Iterator based on change times to offer a flat view on all possible timeframes.
             */
            public class ChangeIterator : List<Timeframe> {
                /// <summary>
                /// Builds alternating standard and daylight frames that cover all time without
                /// gaps. For years 2023 and 2024 in forward order: standard up to S23, daylight S23
                /// to E23, standard E23 to S24, daylight S24 to E24, then standard from E24 on,
                /// where S is the start and E the end of daylight saving.
                /// </summary>
                public ChangeIterator( InfoYear_List changes ) {
                    if ( 0 == changes.Count ) {
                        // A zone without daylight saving yields no change years, so one unlimited
                        // timeframe converts every row with the standard offset.
                        Add( new Timeframe() {
                            IsDST = false,
                            StartTime = SellenorDateTime.InvalidDateTime,
                            EndTime = SellenorDateTime.InvalidDateTime
                        } );
                        return;
                    }

                    InfoYear prev = null;

                    // The same frames are produced newest first; prev holds the following year
                    // here, so each standard frame runs from this year's end of daylight saving to
                    // the next year's start.
                    if ( changes.Backward ) {
                        for ( int i = changes.Count - 1; i >= 0; i-- ) {
                            InfoYear cur = changes[ i ];

                            Add( new Timeframe() {
                                IsDST = false,
                                StartTime = cur.Daylight2Standard,
                                EndTime = null == prev ? SellenorDateTime.InvalidDateTime : prev.Standard2Daylight
                            } );

                            Add( new Timeframe() {
                                IsDST = true,
                                StartTime = cur.Standard2Daylight,
                                EndTime = cur.Daylight2Standard
                            } );

                            prev = cur;
                        }

                        // The oldest standard frame, open toward the past, ends where the first
                        // listed year's daylight saving starts.
                        Add( new Timeframe() {
                            IsDST = false,
                            StartTime = SellenorDateTime.InvalidDateTime,
                            EndTime = prev.Standard2Daylight
                        } );
                    } else {
                        for ( int i = 0; i < changes.Count; i++ ) {
                            InfoYear cur = changes[ i ];

                            // The first standard frame is open toward the past; later ones begin
                            // where the previous year's daylight saving ended.
                            Add( new Timeframe() {
                                IsDST = false,
                                StartTime = null == prev ? SellenorDateTime.InvalidDateTime : prev.Daylight2Standard,
                                EndTime = cur.Standard2Daylight
                            } );

                            Add( new Timeframe() {
                                IsDST = true,
                                StartTime = cur.Standard2Daylight,
                                EndTime = cur.Daylight2Standard
                            } );

                            prev = cur;
                        }

                        // The final standard frame, open toward the future, covers everything
                        // after the last year's end of daylight saving.
                        Add( new Timeframe() {
                            IsDST = false,
                            StartTime = prev.Daylight2Standard,
                            EndTime = SellenorDateTime.InvalidDateTime
                        } );
                    }
                }
            }
        }
        #endregion timezone functions
    }
}
