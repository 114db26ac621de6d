/*
 * Provides create, read, update and delete for DLP collect configurations by setting callbacks on
 * a generic controller service. Each operation gets a freshly built bulk loader for the config's
 * schema dependencies, database connections and tool servers, along with the access right and
 * hooks it needs. For tenant users, saves replace the database connection and computation server
 * with the tenant's own, and reads prepare each result for the tenant view. Deletion is refused
 * while any collect or analyse job still references the config. The controller calls run
 * synchronously, and the tasks they return are already complete.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using FluentValidation;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using TC;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Contracts;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using TC.Poco;
using ObjAccess;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention
{
    public sealed class DlpCollectConfigService
        : IDlpCollectConfigService
    {
        private readonly IControllerServices<TC.Poco.DLPCollectConfig, TC.DLPCollectConfig> _controllerServices;
        private readonly ICurrentUserService _currentUserService;
        private readonly IToolConfigurationDependencyManager _dependencyManager;
        private readonly ILogger<DlpCollectConfigService> _logger;

        public DlpCollectConfigService(IControllerServices<TC.Poco.DLPCollectConfig, TC.DLPCollectConfig> controllerServices,
                                           ICurrentUserService currentUserService,
                                           IToolConfigurationDependencyManager dependencyManager,
                                           ILogger<DlpCollectConfigService> logger)
        {
            _controllerServices = controllerServices;
            _currentUserService = currentUserService;
            _dependencyManager = dependencyManager;
            _logger = logger;
        }

        public async Task<TC.Poco.DLPCollectConfig> CreateDlpCollectConfigAsync(TC.Poco.DLPCollectConfig config)
        {
            ValidateConfigIsNotNull(config);
            // CreateSingle runs to completion on the calling thread; Task.FromResult only wraps
            // its result, so awaiting it adds no concurrency.
            return await Task.FromResult(
                _controllerServices.CreateSingle(config, (CreationParameters<TC.DLPCollectConfig> p) =>
                {
                    p.Bulk = PreloadPossibleReferences();
                    // For tenant users, this hook overwrites the submitted database connection and
                    // computation server.
                    p.AfterReferencedObjects = PerformAfterReferencedAction;
                }
                ));
        }

        public async Task<IList<TC.Poco.DLPCollectConfig>> GetAllDlpCollectConfigsAsync()
        {
            return await Task.FromResult(_controllerServices
                .GetAll((GetParameters<TC.DLPCollectConfig> p) =>
                {
                    p.AccessRight = AccessRightViewable.MemberSchema.View;
                    p.Bulk = PreloadPossibleReferences();
                    // Calls PrepareForTenantView on each returned object for tenant users.
                    p.BeforePocoFill = PerformBeforePocoFill;
                })
                .Entities);
        }

        public async Task<TC.Poco.DLPCollectConfig> GetDlpCollectConfigByIdAsync(long id)
        {
            return await Task.FromResult(_controllerServices
                .GetSingle(id, (GetParameters<TC.DLPCollectConfig> p) =>
                {
                    p.AccessRight = AccessRightViewable.MemberSchema.View;
                    p.Bulk = PreloadPossibleReferences();
                    p.BeforePocoFill = PerformBeforePocoFill;
                })
                );
        }

        public async Task<TC.Poco.DLPCollectConfig> UpdateDlpCollectConfigAsync(long id, TC.Poco.DLPCollectConfig config)
        {
            ValidateConfigIsNotNull(config);
            return await Task.FromResult(_controllerServices
                .UpdateSingle(id, config, (UpdateParameters<TC.DLPCollectConfig> p) =>
                {
                    // Updates require the Edit right, while create sets no access right in its
                    // callback.
                    p.AccessRight = AccessRightEditable.MemberSchema.Edit;
                    p.Bulk = PreloadPossibleReferences();
                    p.AfterReferencedObjects = PerformAfterReferencedAction;
                })
                );
        }

        /// <summary>
        /// This method is not async, so DeleteSingle runs synchronously and any exception it throws
        /// reaches the caller directly instead of through the returned task.
        /// </summary>
        public Task DeleteDlpCollectConfigAsync(long id)
        {
            _controllerServices.DeleteSingle(id, (DeleteParameters<TC.DLPCollectConfig> p) =>
            {
                p.AccessRight = AccessRightRemovable.MemberSchema.Delete;
                // BeforeDelete blocks deletion of configs still used by jobs. NotifyBeforeDelete
                // reports the schema's pure relation elements to the change collector.
                p.BeforeDelete = BeforeDeleteAction;
                p.Bulk = PreloadPossibleReferences();
                p.NotifyBeforeDelete = NotifyBeforeDeleteAction;
            });

            return Task.CompletedTask;
        }

        public async Task<HttpResponseMessage> DeleteDlpCollectConfigsAsync(IEnumerable<long> ids)
        {
            // Uses the same right and hooks as the single delete, and turns the DeleteMulti result
            // into the HTTP response.
            return await Task.FromResult(_controllerServices
                .DeleteMulti(ids, (DeleteParameters<TC.DLPCollectConfig> p) =>
                {
                    p.AccessRight = AccessRightRemovable.MemberSchema.Delete;
                    p.BeforeDelete = BeforeDeleteAction;
                    p.Bulk = PreloadPossibleReferences();
                    p.NotifyBeforeDelete = NotifyBeforeDeleteAction;
                })
                .CreateResponseMessage());
        }

        /// <summary>
        /// Creates the selectors for db connection.
        /// </summary>
        private static SellenorDBSelector CreateSelectorForDbConnection()
        {
            SellenorDBSelector selectors = new SellenorDBSelector(true);
            // Only non-template database connections match.
            selectors.AddNode(TC.DBConnection.MemberSchema.IsTemplate.CreateFilter(false));
            return selectors;
        }

        private void BeforeDeleteAction(TC.DLPCollectConfig e)
        {
            // Null job collections count as empty. Any referencing analyse or collect job logs a
            // warning and throws, which stops the deletion.
            if (e.DLPAnalyseJobs?.Any() == true || e.DLPCollectJobs?.Any() == true)
            {
                _logger.LogWarning("Cannot delete DLP Collect Config with ID {ConfigId} because it is still used by Jobs", e.ID);
                throw new ExceptionServerError("Cannot delete DLP Collect Config because it is still used by Jobs");
            }
        }

        private void NotifyBeforeDeleteAction(IChangeCollector c, TC.DLPCollectConfig e)
        {
            foreach (SellenorRFLSchemaElement element in e.Schema.PureRelationElements)
            {
                // Each pure relation element of the config's schema is registered as deleted with
                // the change collector, with one debug log entry per element.
                c.AddDeletedMulti(element, false);
                _logger.LogDebug("Notified before delete for PureRelationElement with ID {PureRelationElement}", element.Name);
            }
        }

        private void PerformAfterReferencedAction(TC.DLPCollectConfig e)
        {
            // Non-tenant users keep the connection and server they submitted.
            if (!_currentUserService.GetCurrentUser().IsTenant())
                return;

            TC.DBConnection dbConnection;
            // Looks up the tenant's connection in the config's DBContext using the non-template
            // selector. If none is found, the save is rejected as a bad request.
            if (!e.DBContext.TryGetSingleInstance<TC.DBConnection>(out dbConnection, CreateSelectorForDbConnection()))
                throw new ExceptionBadRequest("Database connection is not set for the current tenant.");

            e.Database = dbConnection;
            // Takes the first tool server the context loads; if it loads none, the save is
            // rejected.
            e.DLPComputationServer = e.DBContext.LoadEntities<TC.ToolServer>().FirstOrDefault();
            if (e.DLPComputationServer == null)
                throw new ExceptionBadRequest("Tool server is not set for the current tenant.");
        }

        private void PerformBeforePocoFill(TC.DLPCollectConfig e, PocoEntity p)
        {
            if (!_currentUserService.GetCurrentUser().IsTenant())
                return;

            ((TC.Poco.DLPCollectConfig)p).PrepareForTenantView();
        }

        /// <summary>
        /// Preload the references that are required for the DLP collect config.
        /// </summary>
        private BulkLoaderRemoting PreloadPossibleReferences()
        {
            // A new loader is built for each call. DBConnection and ToolServer are added alongside
            // the schema dependencies, and PerformAfterReferencedAction reads both kinds of entity
            // from the config's DBContext.
            BulkLoaderRemoting bulkLoader = new BulkLoaderRemoting(TC.Root.RegisterSchema);
            bulkLoader.Dependencies.Add(_dependencyManager.ForSchema(TC.DLPCollectConfig.ClassSchema));
            bulkLoader.Add(TC.DBConnection.ClassSchema);
            bulkLoader.Add(TC.ToolServer.ClassSchema);

            _logger.LogDebug("Preload schema dependencie(s): {PreloadDependencies}", bulkLoader.Dependencies.Select(e => e.Schema.ClassName));
            return bulkLoader;
        }

        private void ValidateConfigIsNotNull(TC.Poco.DLPCollectConfig config)
        {
            // Only null is rejected here; it is logged as an error and thrown as an
            // ArgumentException before any controller call.
            if (config != null)
                return;

            _logger.LogError("Invalid DLP Collect Config");
            throw new ArgumentException("Invalid DLP Collect Config", nameof(config));
        }
    }
}
