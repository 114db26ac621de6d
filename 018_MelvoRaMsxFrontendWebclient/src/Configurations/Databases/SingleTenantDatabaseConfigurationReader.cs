/*
 * Loads the single-tenant database connections and exposes them as properties. They come either
 * from the ToolDomain served by the bridgehead's configuration processor or from the static
 * web-client settings. Initialize fills them once per reader and falls back to the settings when
 * the bridgehead load fails or finds no domain. Refresh reloads from the bridgehead on a
 * background thread once the configured timespan has passed, and waits for that thread when no
 * reload time is recorded. Invalidate clears that time so the next Refresh waits, and a single bad
 * connection becomes an invalid entry instead of aborting the load.
 */
using System;
using System.ServiceModel;
using System.Threading;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Processing;
using MethodTimer;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using MelvoRa.Msx.Frontend.Webclient;
using TC;
using DatabaseConnection = MelvoRa.Gemini.ToolConfiguration.DatabaseConnection;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations.Databases;

public class SingleTenantDatabaseConfigurationReader
{
    /// <summary>
    /// The static reload flag and lock are shared by all instances, so reloading happens once at a
    /// time per process even if the container creates several readers. Each reader initializes its
    /// own connections once.
    /// </summary>
    private bool _initialized;
    private static bool _reloading;
    private static readonly object ReloadLock = new();

    private readonly IConfigProcessorsFactory _configProcessorsFactory;
    private readonly WebClientConfiguration _webClientConfiguration;
    private readonly ILogger<SingleTenantDatabaseConfigurationReader> _logger;
    /// <summary>
    /// Fixed at construction; when false the bridgehead is never contacted and Refresh does
    /// nothing.
    /// </summary>
    private readonly bool _readFromBridgehead;
    /// <summary>
    /// Set only by a completed SetDatabasesFromToolDomain. Null means no bridgehead load is
    /// recorded, which makes Refresh wait for its reload thread.
    /// </summary>
    private SellenorDateTime _lastReload;

    public SingleTenantDatabaseConfigurationReader(
        ILogger<SingleTenantDatabaseConfigurationReader> logger,
        IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
        IConfigProcessorsFactory configProcessorsFactory,
        bool readFromBridgehead)
    {
        _logger = logger;
        _webClientConfiguration = webClientConfiguration.CurrentValue;
        _configProcessorsFactory = configProcessorsFactory;
        _readFromBridgehead = readFromBridgehead;
    }

    public DatabaseConnection DatabaseConnectionStringUser { get; private set; }
    public DatabaseConnection DatabaseConnectionStringAdmin { get; private set; }
    public DatabaseConnection DatabaseConnectionStringReviewer { get; private set; }
    public DatabaseConnection DatabaseConnectionStringStatistics { get; private set; }
    public DatabaseConnection DatabaseConnectionStringUserlist { get; private set; }
    public DatabaseConnection DatabaseConnectionStringClerk { get; private set; }
    public DatabaseConnection DatabaseConnectionStringLicensing { get; private set; }

    private static ReferenceResolving GetReferenceResolving()
    {
        var referenceResolving = new ReferenceResolving();
        // The schemata added for ToolDomain cover the referenced objects read later: DBConnection
        // entries and collectors in SetDatabasesFromToolDomain and ToolServer entries in
        // FindDomain.
        referenceResolving.ReferenceDepth = 2;
        SellenorRFLSchema schema = ToolDomain.ClassSchema;
        referenceResolving.ReferencedSchemataToAdd[schema] = new[]
        {
            DBConnection.ClassSchema,
            CollectorInfoBase.ClassSchema,
            ToolServer.ClassSchema
        };
        return referenceResolving;
    }

    public void Initialize()
    {
        _logger.LogDebug("Initialize SingleTenantDatabaseConfigurationReader");
        // The unlocked check lets initialized readers return without contention. The second check
        // under the lock covers a thread that finished initialization while this one waited.
        if (_initialized)
        {
            return;
        }

        lock (ReloadLock)
        {
            if (_initialized)
            {
                return;
            }

            // When either path returns normally, including the bridgehead path's fallback to the
            // settings, the reader is marked initialized, so later Initialize calls do nothing and
            // only Refresh reloads.
            if (_readFromBridgehead)
            {
                SetDatabasesFromBridgeHead();
            }
            else
            {
                SetDatabasesFromDynamicConfiguration();
            }

            _initialized = true;
        }
    }

    public void Invalidate()
    {
        lock (ReloadLock)
        {
            // Clearing the timestamp lets the next Refresh pass the timespan check and, unless a
            // reload is already running, wait for the reload to finish.
            _lastReload = null;
        }
    }

    public void Refresh()
    {
        if (!_readFromBridgehead)
        {
            return;
        }

        // Example: with a reload timespan of 10 minutes and the last reload 4 minutes ago, 4 is
        // less than 10 and Refresh returns; after 12 minutes it goes on to reload.
        if (_lastReload != null
            && SellenorDateTime.Now - _lastReload < _webClientConfiguration.DatabaseConfigurationReloadTimespan)
        {
            return;
        }

        // The static flag, checked and set under the lock, lets only one reload run at a time. A
        // caller that finds a reload running returns at once, even when no reload time is recorded
        // yet.
        lock (ReloadLock)
        {
            if (_reloading)
            {
                return;
            }

            _reloading = true;
        }

        // The reload runs on its own thread. The caller waits for it only when no reload time has
        // been recorded; otherwise it keeps the current connections and returns.
        var t = new Thread(ReloadFromBridgeHead);
        t.Start();
        if (null == _lastReload)
        {
            t.Join();
        }
    }

    private void ReloadFromBridgeHead()
    {
        try
        {
            SellenorDBCollection<ToolDomain> col;
            ToolDomain td;
            using (IEntityProcessor configProcessor = _configProcessorsFactory.GetConfigProcessor(NetworkingHelper.GetServerFqdn()))
            {
                configProcessor.LoadEntities(out col, null, GetReferenceResolving());
            }

            // An empty result keeps the current connections and leaves _lastReload unchanged, so a
            // Refresh after the timespan will try again.
            if (col.Count == 0)
            {
                _logger.LogWarning("Could not update database configuration: No ToolDomain found");
                return;
            }

            td = FindDomain(col);
            SetDatabasesFromToolDomain(td);
        }
        catch (Exception ex)
        {
            // Any failure is only logged, so the background thread does not end with an unhandled
            // exception, and the existing connections stay in place.
            _logger.LogError("Could not update database configuration: {ExceptionMessage}", ex.Message);
        }
        finally
        {
            // Cleared in every outcome; if it stayed set, no later Refresh could start a reload.
            _reloading = false;
        }
    }

    private void SetDatabasesFromBridgeHead()
    {
        // Start point for the duration that the finally block logs, and that block also runs on
        // the early fallback returns.
        var timestamp = System.Diagnostics.Stopwatch.GetTimestamp();
        try
        {
            MethodTimeLogger.LogGenericStartTimeCallback("load_db_config",
                "DatabaseConfiguration:SetDatabasesFromBridgeHead", DateTime.Now);
            SellenorDBCollection<ToolDomain> col = null;
            using (IEntityProcessor configProcessor = _configProcessorsFactory.GetConfigProcessor(NetworkingHelper.GetServerFqdn()))
            {
                try
                {
                    // A fault from the configuration service and any other load error both fall
                    // back to the settings; only the log message differs.
                    configProcessor.LoadEntities(out col, null, GetReferenceResolving());
                }
                catch (FaultException)
                {
                    _logger.LogError("Could not connect to {BridgeHead}. Using dynamic ConfigurationWebClient.", _webClientConfiguration.RemotingConfiguration.BridgeHead);
                    SetDatabasesFromDynamicConfiguration();
                    return;
                }
                catch (Exception e)
                {
                    _logger.LogError("Could not load configuration from {BridgeHead}. Reason: {ExceptionMessage}", _webClientConfiguration.RemotingConfiguration.BridgeHead, e.Message);
                    SetDatabasesFromDynamicConfiguration();
                    return;
                }
            }

            // A missing or empty ToolDomain collection is treated like a failed load and also
            // falls back to the settings.
            if (col == null || col.Count == 0)
            {
                _logger.LogError("Invalid configuration on {BridgeHead}. ToolDomain was not found!", _webClientConfiguration.RemotingConfiguration.BridgeHead);
                SetDatabasesFromDynamicConfiguration();
                return;
            }

            ToolDomain td = FindDomain(col);
            SetDatabasesFromToolDomain(td);
            _logger.LogInformation("Using database configuration from {BridgeHead}.", _webClientConfiguration.RemotingConfiguration.BridgeHead);
        }
        finally
        {
            var elapsedTicks = System.Diagnostics.Stopwatch.GetTimestamp() - timestamp;

            // The elapsed Stopwatch units are scaled by MethodTimerHelper.TimestampToTicks into
            // TimeSpan ticks. The whole milliseconds are then logged against this private
            // parameterless method, which is found by reflection.
            var time = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * elapsedTicks));

            MethodTimeLogger.Log(typeof(SingleTenantDatabaseConfigurationReader).GetMethod(nameof(SetDatabasesFromBridgeHead), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new Type[] { }, null), (long)time.TotalMilliseconds);
        }


    }

    private void SetDatabasesFromToolDomain(ToolDomain td)
    {
        // Each role reads its own DBConnection from the domain. For a missing collector the
        // null-conditional reads pass null, which GetRemoteConnectionString turns into an invalid
        // entry.
        DatabaseConnectionStringUser = GetRemoteConnectionString("user", td.UQCollector?.Database);
        DatabaseConnectionStringAdmin = GetRemoteConnectionString("admin", td.AQCollector?.Database);
        DatabaseConnectionStringReviewer = GetRemoteConnectionString("reviewer", td.RQCollector?.Database);
        DatabaseConnectionStringStatistics = GetRemoteConnectionString("statistics", td.StatisticsDB);
        DatabaseConnectionStringUserlist = GetRemoteConnectionString("userlist", td.WhitelistDB);
        DatabaseConnectionStringClerk = GetRemoteConnectionString("clerk", td.ClerkConfiguration);
        DatabaseConnectionStringLicensing = GetRemoteConnectionString("licensing", td.Licensing);
        // Recording the time only after all connections are set starts the Refresh timespan; the
        // settings fallback never sets it.
        _lastReload = SellenorDateTime.Now;
    }

    private void SetDatabasesFromDynamicConfiguration()
    {
        // Only four roles come from the settings; userlist, clerk and licensing are set to null
        // rather than to invalid entries.
        DatabaseConnectionStringUser = _webClientConfiguration.DatabaseConfiguration.DatabaseConnectionStringUser;
        DatabaseConnectionStringAdmin = _webClientConfiguration.DatabaseConfiguration.DatabaseConnectionStringAdmin;
        DatabaseConnectionStringReviewer = _webClientConfiguration.DatabaseConfiguration.DatabaseConnectionStringReviewer;
        DatabaseConnectionStringStatistics = _webClientConfiguration.DatabaseConfiguration.DatabaseConnectionStringStatistics;
        DatabaseConnectionStringUserlist = null;
        DatabaseConnectionStringClerk = null;
        DatabaseConnectionStringLicensing = null;
        _logger.LogInformation("Using dynamic configuration for databases.");
    }

    private ToolDomain FindDomain(SellenorDBCollection<ToolDomain> col)
    {
        // A single domain is used as it is. With several domains, the first one whose server list
        // holds a name equal to the bridgehead, ignoring case, is chosen; if none matches, col[0]
        // stays. Example: with bridgehead "bh1" and domains A (server "X") and B (server "BH1"), B
        // is picked.
        ToolDomain result = col[0];
        if (col.Count > 1)
        {
            string bridgehead = _webClientConfiguration.RemotingConfiguration.BridgeHead;
            foreach (ToolDomain td in col)
            {
                bool here = false;
                foreach (ToolServer tsn in td.Server)
                {
                    if (string.Equals(tsn.Name, bridgehead, StringComparison.InvariantCultureIgnoreCase))
                    {
                        result = td;
                        here = true;
                        break;
                    }
                }
                if (here)
                {
                    break;
                }
            }

            // This warning is logged whenever several domains exist, whether or not one of them
            // matched the bridgehead.
            _logger.LogWarning("Invalid configuration on {BridgeHead}. Multiple ToolDomains were found. Using {ToolDomainDisplayName} ({ToolDomainObjectID}).",
                bridgehead, result.DisplayName, result.ObjectID);
        }
        return result;
    }

    private DatabaseConnection GetRemoteConnectionString(string displayName, TC.DBConnection conn)
    {
        // A missing connection and a failed resolution both become DatabaseConnection.GetInvalid
        // carrying the reason, so one bad role does not stop the others from being set.
        if (conn == null)
        {
            string message = "'" + displayName + "' database configuration NOT Found.";
            _logger.LogWarning("'{DisplayName}' database configuration NOT Found.", displayName);
            return DatabaseConnection.GetInvalid(message);
        }

        try
        {
            return GetDatabaseConnection(conn);
        }
        catch (Exception ex)
        {
            _logger.LogWarning("{ExceptionMessage}", ex.Message);
            return DatabaseConnection.GetInvalid(ex.Message);
        }
    }

    private DatabaseConnection GetDatabaseConnection(TC.DBConnection db)
    {
        // Same steps as AbstractDatabaseConfiguration.GetDatabaseConnection: dynamic servers are
        // refused in multi-tenant mode, the SQL client is switched on, and the connection is
        // resolved against the bridgehead and its DNS name. A blank result throws, and here the
        // reader's class name is the error domain.
        if (_webClientConfiguration.MultiTenant && db.UseDynamicServer)
        {
            throw new ExceptionServerError(nameof(SingleTenantDatabaseConfigurationReader),
                "Not allowed to use dynamic server in WebClient connection");
        }

        db.SetUseSQLClient(true);
        string bridgehead = _webClientConfiguration.RemotingConfiguration.BridgeHead;
        var dnsName = NetworkingHelper.GetDnsName(bridgehead);

        DatabaseConnection conn = db.GetResolvedConnection(bridgehead, dnsName);
        if (string.IsNullOrWhiteSpace(conn.ConnectionString))
        {
            throw new ExceptionServerError(
                nameof(SingleTenantDatabaseConfigurationReader),
                $"Invalid connection string in DBConnection '{db.DisplayName}'");
        }

        return conn;
    }
}
