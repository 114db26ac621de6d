/*
 * Builds one zip archive of configuration and installation data for support. CollectCompleteAsync
 * opens the server config database and loads all config data and security contexts once. It passes
 * those lists to the master, server and main collectors, which pick records by identifier pattern
 * and add them to their archive sections. The main collector returns the entry holding the main
 * configuration, which is opened as an XML-backed database to list tenants. Each tenant's own
 * database is then opened in turn for its config data, security contexts and per-user licenses,
 * and install files are added last. Every progress line goes to the optional report, which may be
 * null throughout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.ConfigUpdate.WebClient;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Licensing;
using MelvoRa.Msx.Frontend.Webclient.Logging;
using MelvoRa.Msx.Frontend.Webclient.Processing.Csv;
using MelvoRa.Msx.Frontend.Webclient.Processing.Csv.Converters;

namespace MelvoRa.Msx.Frontend.Webclient.SupportCollector
{
    public class SupportCollectorService : ISupportCollectorService
    {
        /// <summary>
        /// Supplies BaseOutputPath, the directory the zip file is written into.
        /// </summary>
        private readonly SupportCollectorServiceConfiguration _collectorServiceConfiguration;
        private readonly IDatabaseConfigurationFactory _databaseConfigurationFactory;
        private readonly FileProvider _fileProvider;
        private readonly GuidExtractor _guidExtractor;
        private readonly ILicenseStringsService _licenseStringsService;
        private readonly PostfixExtractor _postfixExtractor;

        /// <summary>
        /// Every dependency is required: a null argument throws ArgumentNullException naming that
        /// parameter, so the other methods use these fields without null checks.
        /// </summary>
        public SupportCollectorService(SupportCollectorServiceConfiguration collectorServiceConfiguration,
                                       IDatabaseConfigurationFactory databaseConfigurationFactory,
                                       GuidExtractor guidExtractor,
                                       FileProvider fileProvider,
                                       ILicenseStringsService licenseStringsService,
                                       PostfixExtractor postfixExtractor)
        {
            _collectorServiceConfiguration = collectorServiceConfiguration ?? throw new ArgumentNullException(nameof(collectorServiceConfiguration));
            _databaseConfigurationFactory = databaseConfigurationFactory ?? throw new ArgumentNullException(nameof(databaseConfigurationFactory));
            _guidExtractor = guidExtractor ?? throw new ArgumentNullException(nameof(guidExtractor));
            _fileProvider = fileProvider ?? throw new ArgumentNullException(nameof(fileProvider));
            _licenseStringsService = licenseStringsService ?? throw new ArgumentNullException(nameof(licenseStringsService));
            _postfixExtractor = postfixExtractor ?? throw new ArgumentNullException(nameof(postfixExtractor));
        }

        /// <summary>
        /// Writes the archive under BaseOutputPath and completes once the file and archive are
        /// closed. The main collector must run before tenant collection, because its returned entry
        /// is what OpenMainDatabase reads the tenant list from. Passing a null report skips all
        /// progress messages.
        /// </summary>
        public async Task CollectCompleteAsync(Report report = null)
        {
            report?.Add("Start creating complete support collector archive.");

            // Default configuration without a tenant token, unlike the per-tenant configurations
            // built in GetDatabaseForTenant.
            var serverDatabaseConfiguration = _databaseConfigurationFactory.Create();

            using (var database = GetConfigDatabase(serverDatabaseConfiguration))
            {
                var context = database.DB.CreateContext();

                // Both lists are loaded once and shared by the master, server and main collectors,
                // each filtering them by its own identifier pattern.
                context.LoadEntities<TC.ConfigData>(out var configDatas);
                context.LoadEntities<ObjAccess.SecurityContext>(out var securityContexts);

                var archiveName = GenerateArchiveName();

                // CreateDirectory also creates any missing parent directories, so a nested
                // BaseOutputPath works on the first run.
                if (!System.IO.Directory.Exists(_collectorServiceConfiguration.BaseOutputPath))
                {
                    System.IO.Directory.CreateDirectory(_collectorServiceConfiguration.BaseOutputPath);
                }

                var archivePath = Path.Combine(_collectorServiceConfiguration.BaseOutputPath, archiveName);

                report?.Add($"Writing to archive {archivePath}");

                // FileMode.Create overwrites an existing file. The name has one-second resolution,
                // so two runs on one machine within the same second target the same path.
                using (var writeStream = new FileStream(archivePath, FileMode.Create))
                {
                    using (var archive = new CompleteSupportArchive(writeStream))
                    {
                        await CollectMasterInformationsAsync(archive, configDatas, securityContexts, report);
                        await CollectServerInformationsAsync(archive, configDatas, securityContexts, report);

                        var mainDbEntry = await CollectMainInformationsAsync(archive, configDatas, securityContexts, report);

                        // If the main collector found neither an SQL entry nor a non-backup XML
                        // entry, it returns null, and reading its Data in OpenMainDatabase then
                        // throws, ending the whole collection.
                        var mainCtx = OpenMainDatabase(mainDbEntry);

                        await CollectTenantInformations(archive, mainCtx, report);
                        // Install files come last; the context passed is the server config context
                        // opened above.
                        await CollectInstallInformations(archive, context, report);

                        await writeStream.FlushAsync();
                    }
                }
            }

            report?.Add("Completed creating complete support collector archive.");
        }

        /// <summary>
        /// Builds a database from the entry's XML text instead of a connection. It registers the
        /// tenant schema so that LoadEntities&lt;TNT.Tenant&gt; works on it, opens it, and caches
        /// all schemata on the returned context.
        /// </summary>
        private static SellenorDBContext OpenMainDatabase(IMainConfigArchiveEntry mainDbEntry)
        {
            var db = new SellenorDBDatabaseXML(mainDbEntry.Data, null);
            TNT.Root.RegisterSchema(db.SchemaSet);
            db.Open();
            var ctx = db.CreateContext();
            ctx.CacheAllSchemata(true);

            return ctx;
        }

        /// <summary>
        /// Produces MachineName_yyyy-MM-ddTHH-mm-ss_WCBE.zip from the UTC time. The sortable "s"
        /// format contains colons, which are replaced by hyphens because colons are not allowed in
        /// Windows file names.
        /// </summary>
        private static string GenerateArchiveName()
        {
            var time = DateTime.UtcNow.ToString("s").Replace(':', '-');

            return $"{Environment.MachineName}_{time}_WCBE.zip";
        }

        /// <summary>
        /// Lists tenants from the main database context and collects each tenant from its own
        /// database. Failures are isolated per tenant: any exception is reported and the loop moves
        /// on to the next tenant, so one unreachable tenant database does not abort the archive.
        /// </summary>
        private async Task CollectTenantInformations(CompleteSupportArchive archive, SellenorDBContext context, IReport report)
        {
            report?.Add("Collect tenants informations...");

            context.LoadEntities<TNT.Tenant>(out var tenants);

            foreach (var tenant in tenants)
            {
                report?.Add($"Collect configuration from tenant '{tenant.DisplayName}'[{tenant.Identifier}]...");

                try
                {
                    using (var database = GetDatabaseForTenant(tenant.Identifier))
                    {
                        var tenantDbContext = database.DB.CreateContext();
                        // Registers the DBSchema types on the tenant context so PerUserLicense
                        // entities can be loaded further down.
                        DBSchema.Root.RegisterSchema(tenantDbContext.SchemaSet);

                        tenantDbContext.LoadEntities<TC.ConfigData>(out var configDatas);

                        foreach (var configData in configDatas)
                        {
                            var entry = new TenantConfigDataArchiveEntry(tenant.Identifier, configData, _guidExtractor, _postfixExtractor);
                            report?.Add($"Adding configdata with id '{entry.ConfigData.UniqueId.Trim()}' to file '{entry.FileName}'.");
                            await archive.AddTenantConfigData(entry);
                        }

                        tenantDbContext.LoadEntities<ObjAccess.SecurityContext>(out var securityContexts);

                        foreach (var securityContext in securityContexts)
                        {
                            var entry = new TenantSecurityContextArchiveEntry(tenant.Identifier, securityContext, _guidExtractor, _postfixExtractor);
                            report?.Add($"Adding security context with id '{entry.SecurityContext.UniqueId.Trim()}' to file '{entry.FileName}'.");
                            await archive.AddTenantSecurityContextAsync(entry);
                        }

                        // Uses a separate context for the SQL-stored security context. That entry
                        // probes the OAC tables and exists only when at least one has rows, so
                        // tenants without SQL data add nothing here.
                        var securityContextSqlEntry = new TenantSecurityContextSqlArchiveEntry(tenant.Identifier, database.DB.CreateContext());

                        if (securityContextSqlEntry.Exists)
                        {
                            report?.Add($"Adding current SQL security context with to file '{securityContextSqlEntry.FileName}'.");
                            await archive.AddTenantSecurityContextAsync(securityContextSqlEntry);
                        }

                        // Licenses are written as CSV into memory: header first, then all rows
                        // through the license converter. The writer is then flushed so the stream
                        // holds the full content before the archive receives it.
                        using (var stream = new MemoryStream())
                        {
                            var csvConverter = new PerUserLicenseCsvEntryConverter(_licenseStringsService);

                            using (var csv = new CsvWriter<DBSchema.PerUserLicense>(stream, entryConverter:csvConverter))
                            {
                                await csv.WriteHeaderAsync();

                                tenantDbContext.LoadEntities<DBSchema.PerUserLicense>(out var licenses);

                                await csv.AppendAsync(licenses);
                                await csv.FlushAsync();
                                // The tenant identifier is trimmed here for the license entry.
                                await archive.AddTenantPerUserLicenses(tenant.Identifier.Trim(), stream);
                            }
                        }
                    }
                }
                catch (ExceptionWeb e)
                {
                    // ExceptionWeb is reported by its Description, and any other exception by its
                    // Message; both continue with the next tenant.
                    report?.Add($"An error occured during colleting configuration for tenant '{tenant.DisplayName}' [{tenant.Identifier}]: {e.Description}");
                }
                catch (Exception e)
                {
                    report?.Add($"An error occured during colleting configuration for tenant '{tenant.DisplayName}' [{tenant.Identifier}]: {e.Message}");
                }
            }

            report?.Add("Completed collect tenants informations.");
        }

        /// <summary>
        /// Selects records whose trimmed UniqueId starts with "mc-" and adds them to the master
        /// section, config data first and then security contexts. Backups are included, because no
        /// IsBackup filtering happens here.
        /// </summary>
        private async Task CollectMasterInformationsAsync(CompleteSupportArchive archive,
                                                          IEnumerable<TC.ConfigData> configDatas,
                                                          IEnumerable<ObjAccess.SecurityContext> securityContexts,
                                                          IReport report)
        {
            report?.Add("Collect masters informations...");

            var configDataArchiveEntries = configDatas
                                           .Where(c => c.UniqueId.Trim().StartsWith("mc-"))
                                           .Select(c => new MasterConfigDataArchiveEntry(c, _guidExtractor, _postfixExtractor))
                                           .ToList();

            foreach (var entry in configDataArchiveEntries)
            {
                report?.Add($"Adding configdata with id '{entry.ConfigData.UniqueId.Trim()}' to file '{entry.FileName}'.");
                await archive.AddMasterConfigurationAsync(entry);
            }

            var securityContextEntries = securityContexts
                                          .Where(c => c.UniqueId.Trim().StartsWith("mc-"))
                                          .Select(s => new MasterSecurityContextArchiveEntry(s, _guidExtractor, _postfixExtractor))
                                          .ToList();

            foreach (var entry in securityContextEntries)
            {
                report?.Add($"Adding security context with id '{entry.SecurityContext.UniqueId.Trim()}' to file '{entry.FileName}'.");
                await archive.AddMasterSecurityContextAsync(entry);
            }

            report?.Add("Completed collect masters informations.");
        }

        /// <summary>
        /// Same pattern as CollectMasterInformationsAsync, using the "srv-" prefix and the server
        /// section of the archive.
        /// </summary>
        private async Task CollectServerInformationsAsync(CompleteSupportArchive archive,
                                                          IEnumerable<TC.ConfigData> configDatas,
                                                          IEnumerable<ObjAccess.SecurityContext> securityContexts,
                                                          MelvoRa.Cymerel.Util.IReport report)
        {
            report?.Add("Collect servers informations...");

            var configDataArchiveEntries = configDatas
                                           .Where(c => c.UniqueId.Trim().StartsWith("srv-"))
                                           .Select(c => new ServerConfigDataArchiveEntry(c, _guidExtractor, _postfixExtractor))
                                           .ToList();

            foreach (var entry in configDataArchiveEntries)
            {
                report?.Add($"Adding configdata with id '{entry.ConfigData.UniqueId.Trim()}' to file '{entry.FileName}'.");
                await archive.AddServerConfigurationAsync(entry);
            }

            var securityContextEntries = securityContexts
                                          .Where(c => c.UniqueId.Trim().StartsWith("srv-"))
                                          .Select(s => new ServerSecurityContextArchiveEntry(s, _guidExtractor, _postfixExtractor))
                                          .ToList();

            foreach (var entry in securityContextEntries)
            {
                report?.Add($"Adding security context with id '{entry.SecurityContext.UniqueId.Trim()}' to file '{entry.FileName}'.");
                await archive.AddServerSecurityContextAsync(entry);
            }

            report?.Add("Completed collect servers informations.");
        }

        /// <summary>
        /// Adds main config entries, chosen by a fixed identifier substring in UniqueId, and main
        /// security contexts, chosen by another fixed identifier, then decides which entry stands
        /// for the main database. An SQL-stored main configuration wins when present: it is also
        /// added to the archive and returned. Otherwise the first non-backup XML entry is returned,
        /// or null when every match is a backup or nothing matches.
        /// </summary>
        private async Task<IMainConfigArchiveEntry> CollectMainInformationsAsync(CompleteSupportArchive archive,
                                                                                 IEnumerable<TC.ConfigData> configDatas,
                                                                                 IEnumerable<ObjAccess.SecurityContext> securityContexts,
                                                                                 MelvoRa.Cymerel.Util.IReport report)
        {
            report?.Add("Collect main informations...");

            var configDataArchiveEntries = configDatas
                                          .Where(c => c.UniqueId.Trim().Contains("4D17CC4A-9E75-4DFE-82E6-9FB284155279-tnt"))
                                          .Select(c => new MainConfigDataArchiveEntry(c, _guidExtractor, _postfixExtractor))
                                          .ToList();

            foreach (var entry in configDataArchiveEntries)
            {
                report?.Add($"Adding configdata with id '{entry.ConfigData.UniqueId.Trim()}' to file '{entry.FileName}'.");
                await archive.AddMainConfigurationAsync(entry);
            }

            var securityContextEntries = securityContexts
                                         .Where(c => c.UniqueId.Trim().Contains("13E13BD5-A958-4E17-9248-89C1C0B60547"))
                                         .Select(s => new MainSecurityContextArchiveEntry(s, _postfixExtractor))
                                         .ToList();

            foreach (var entry in securityContextEntries)
            {
                report?.Add($"Adding security context with id '{entry.SecurityContext.UniqueId.Trim()}' to file '{entry.FileName}'.");
                await archive.AddMainSecurityContextAsync(entry);
            }

            // The SQL entry needs a context on the same database the config data came from,
            // reached through the first item. First throws InvalidOperationException if
            // configDatas is empty.
            var context = configDatas.First().DBContext.Database.CreateContext();
            var mainSql = new MainConfigSqlArchiveEntry(context);

            report?.Add("Completed collect main informations.");

            if (mainSql.Exists)
            {
                await archive.AddMainConfigurationAsync(mainSql);
                return mainSql;
            }

            return configDataArchiveEntries.FirstOrDefault(c => !c.IsBackup);
        }

        /// <summary>
        /// Web.Config, WebClient.json and the dynamic config are each optional: a null FileInfo
        /// from the provider is skipped without a report line. Data path files are added with the
        /// "DataPath" argument, and the origin root path is passed to each entry alongside the
        /// file.
        /// </summary>
        private async Task CollectInstallInformations(CompleteSupportArchive archive, SellenorDBContext context, Report report)
        {
            report?.Add("Collect installation informations...");

            var webConfigFileInfo = _fileProvider.GetWebConfig();

            if (webConfigFileInfo != null)
            {
                report?.Add("Adding 'Web.Config'.");
                await archive.AddInstallFileAsync(new InstallFileArchiveEntry(webConfigFileInfo));
            }

            var webClientJsonFileInfo = _fileProvider.GetWebClientJson();

            if (webClientJsonFileInfo != null)
            {
                report?.Add("Adding 'WebClient.json'.");
                await archive.AddInstallFileAsync(new InstallFileArchiveEntry(webClientJsonFileInfo));
            }

            var dynamicConfigFileInfo = _fileProvider.GetDynamicConfig();

            if (dynamicConfigFileInfo != null)
            {
                report?.Add($"Adding current dynamic config '{dynamicConfigFileInfo.Name}'.");
                await archive.AddInstallFileAsync(new InstallFileArchiveEntry(dynamicConfigFileInfo));
            }

            (var originRootPath, var dataPathFileInfos) = _fileProvider.GetDataPathFiles();

            foreach (var fileInfo in dataPathFileInfos)
            {
                report?.Add($"Adding file '{fileInfo.Name}' from data path.");
                await archive.AddInstallFileAsync(new InstallFileArchiveEntry(fileInfo, originRootPath), "DataPath");
            }

            report?.Add("Completed collect installation informations.");
        }

        /// <summary>
        /// Builds a configuration for the tenant's token and opens it the same way as the server
        /// database, so the same schemas are registered.
        /// </summary>
        private SellenorDBDatabaseAutoClose<SellenorDBDatabase> GetDatabaseForTenant(string tenantId)
        {
            var configuration = _databaseConfigurationFactory.CreateByToken(ObjAccess.Root.TokenType.Tenant, tenantId);

            return GetConfigDatabase(configuration);
        }

        /// <summary>
        /// Opens a config database from the connection string in the configuration. It sets
        /// LockOnLoad and registers the ObjAccess, TC and TNT schemas, whose entity types callers
        /// load from its contexts, all before Open. The result wraps the database so callers can
        /// dispose of it with using, as CollectCompleteAsync and CollectTenantInformations do.
        /// </summary>
        private SellenorDBDatabaseAutoClose<SellenorDBDatabase> GetConfigDatabase(IDatabaseConfiguration databaseConfiguration)
        {
            var database = SellenorDBDatabaseDBServices.CreateDB(DatabaseServices.GetConfigByConnection(databaseConfiguration.GetDatabaseConnectionStringConfig()));

            database.DisplayName = "Support collector";
            database.LockOnLoad = true;
            ObjAccess.Root.RegisterSchema(database.SchemaSet);
            TC.Root.RegisterSchema(database.SchemaSet);
            TNT.Root.RegisterSchema(database.SchemaSet);

            database.Open();

            return new SellenorDBDatabaseAutoClose<SellenorDBDatabase>(database);
        }
    }
}
