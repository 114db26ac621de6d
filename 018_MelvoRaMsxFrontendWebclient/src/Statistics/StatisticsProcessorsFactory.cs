/*
 * Creates the statistics processor for a request. It resolves the database configuration and a
 * processor logger from the service provider, and checks that the statistics database can answer a
 * query on the RPSSummary schema. Only then does it return a new StatsProcessorDatabase bound to
 * that connection. The check runs on every call, and the username does not affect which processor
 * is returned.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using DBSchema;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using MelvoRa.Gemini.Serializer.Db;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    public class StatisticsProcessorsFactory : IStatisticsProcessorsFactory
    {
        private readonly ILogger<StatisticsProcessorsFactory> _logger;
        private readonly IServiceProvider _serviceProvider;

        public StatisticsProcessorsFactory(ILogger<StatisticsProcessorsFactory> logger, IServiceProvider serviceProvider)
        {
            _logger = logger;
            _serviceProvider = serviceProvider;
        }

        public IStatisticsProcessor GetStatisticsProcessor(string username)
        {
            var config = _serviceProvider.GetRequiredService<IDatabaseConfiguration>();

            var logger = _serviceProvider.GetRequiredService<ILogger<StatsProcessorDatabase>>();

            var connectionStatistics = config.GetDatabaseConnectionStringStatistics();

            // A false result, caused by a blank connection string or a failed query, becomes
            // ExceptionServerError. "Statistics" serves only as the label in the log messages.
            if (!CheckForTable("Statistics", connectionStatistics, RPSSummary.ClassSchema))
            {
                throw new ExceptionServerError("Database server is not configured (maybe local MDB)");
            }

            _logger.LogDebug("Statistics DB is available.");

            return new StatsProcessorDatabase(logger, connectionStatistics);
        }
        
        

        /// <summary>
        /// Returns true only when the probe query completes. Exceptions other than GeminiException
        /// are not caught and reach the caller.
        /// </summary>
        private bool CheckForTable(string databaseName, MelvoRa.Gemini.ToolConfiguration.DatabaseConnection connection, SellenorRFLSchema schema)
        {
            if (string.IsNullOrWhiteSpace(connection.ConnectionString))
            {
                _logger.LogError(
                    "Could not access database '{DatabaseName}'. No connection string given.", databaseName);
                return false;
            }

            var config = DatabaseServices.GetConfigByConnection(connection);

            try
            {
                // The using declaration disposes the database when the method leaves this block,
                // on both the success path and the caught-failure path.
                using var s = (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB>)SellenorDBDatabaseDBServices.CreateDB(config);
                ObjAccess.Root.RegisterSchema(s.DB.SchemaSet);

                s.DB.DisplayName = "Statistics:CheckForTable";
                s.DB.Open();
                // Selects rows with an ID greater than 0. The loaded entities are discarded,
                // because only the query's success matters.
                SellenorDBSelector selector = new SellenorDBSelector(true);
                selector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, 0, SellenorDBFilter.Compare.GT));
                s.DB.CreateContext().LoadEntitiesBySchema(
                    schema, selector, false);

                // can access database? return true! 
                return true;
            }
            catch (GeminiException ex)
            {
                _logger.LogWarning(
                    "Could not access database '{DatabaseName}'. Reason: {ExceptionMessage}", 
                    databaseName, ex.Message);
                return false;
            }
        }
    }
}
