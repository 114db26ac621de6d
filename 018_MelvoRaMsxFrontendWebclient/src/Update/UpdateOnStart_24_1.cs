/*
 * Copies tenant configuration from XML into SQL tables of the web client database at start-up.
 * This happens only when the web client runs multi-tenant and the injected option reader asks for
 * the migration. Start makes that decision, and TransferTntDataFromXmlToTables hands the work to
 * the structural update helper.
 */
using System;
using MelvoRa.Msx.ConfigUpdate.WebClient;
using MelvoRa.Gemini;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;

namespace MelvoRa.Msx.Frontend.Webclient.Update
{
    public class UpdateOnStart_24_1 : UpdateOnStartBase
    {
        private readonly ILogger<IUpdateOnStart> _logger;
        private readonly IUpdateStructural _updaterHelper;
        private readonly IMigrateTntFromXmlToSqlOptionReader _migrateTntFromXmlToSqlOptionReader;
        private readonly WebClientConfiguration _configurationWebClient;

        public UpdateOnStart_24_1(ILogger<IUpdateOnStart> logger, IUpdateStructural updaterHelper,
            IOptionsMonitor<WebClientConfiguration> configurationWebClient,
            IMigrateTntFromXmlToSqlOptionReader migrateTntFromXmlToSqlOptionReader)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _updaterHelper = updaterHelper;
            _migrateTntFromXmlToSqlOptionReader = migrateTntFromXmlToSqlOptionReader ??
                                                  throw new ArgumentNullException(
                                                      nameof(migrateTntFromXmlToSqlOptionReader));
            // Only the CurrentValue at construction time is kept, so option changes made later
            // never reach Start or the transfer on this instance.
            _configurationWebClient = configurationWebClient?.CurrentValue ??
                                       throw new ArgumentNullException(nameof(configurationWebClient));
        }

        public override void Start()
        {
            // Update tenant table
            if (_configurationWebClient.MultiTenant && _migrateTntFromXmlToSqlOptionReader.GetMigrateTntFromXmlToSql())
            {
                // Both conditions must hold: if MultiTenant is off or the reader returns false,
                // Start does nothing and logs nothing.
                _logger.LogInformation("Migrating multi tenant configuration from XML to SQL...");
                TransferTntDataFromXmlToTables();
                _logger.LogInformation("Migration done.");
            }
        }


        protected void TransferTntDataFromXmlToTables()
        {
            // Passes the helper the "MultiTenant" name, the tenant table schemas, the web client
            // database connection string, a new TokenRepresentationByMaster, the "-tnt" string and
            // TNT.Root.RegisterSchema.
            _updaterHelper.TransferDataFromXmlToSql(
                "MultiTenant",
                UpdateConstants.TableSchemasTnt,
                _configurationWebClient.DatabaseConfiguration.DatabaseConnectionStringWebClientDB,
                new TokenRepresentationByMaster(),
                "-tnt",
                TNT.Root.RegisterSchema);
        }
    }
}
