/*
 * Exposes create, read, update and delete operations for DLP criterion configurations by handing
 * each one to a generic controller-services object and configuring it through an options lambda.
 * Reads and updates set an access right and attach a bulk loader that preloads five DLP criterion
 * schemas, while creation preloads only the fingerprint category schema. Deletes for one or many
 * IDs go through a single path that registers two hooks. One hook blocks deletion while analyse
 * jobs still reference the criterion and otherwise removes dependent threshold entities; the other
 * reports the schema's pure relation elements to a change collector. Each public method calls the
 * controller synchronously and wraps its result with Task.FromResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Contracts;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using Microsoft.Extensions.Logging;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention
{
    public sealed class DlpCritBaseService : IDlpCritBaseService
    {
        /// <summary>
        /// Maps between the TC.Poco.DLPCritBase transfer object and the DLPCritBase entity; every
        /// public operation in this class goes through it.
        /// </summary>
        private readonly IControllerServices<TC.Poco.DLPCritBase, DLPCritBase> _controllerServices;
        /// <summary>
        /// Supplies the per-schema dependency descriptors that both Preload methods add to a new
        /// bulk loader.
        /// </summary>
        private readonly IToolConfigurationDependencyManager _dependencyManager;
        private readonly ILogger<DlpCritBaseService> _logger;

        public DlpCritBaseService(IControllerServices<TC.Poco.DLPCritBase, DLPCritBase> controllerServices, IToolConfigurationDependencyManager dependencyManager, ILogger<DlpCritBaseService> logger)
        {
            _controllerServices = controllerServices;
            _dependencyManager = dependencyManager;
            _logger = logger;
        }

        public async Task<TC.Poco.DLPCritBase> CreateDlpCritBaseAsync(string schemaname, TC.Poco.DLPCritBase poco)
        {
            // Rejects a null poco before the controller is called, so nothing is created for a
            // missing body.
            ValidateConfigIsNotNull(poco);

            return await Task.FromResult(_controllerServices.CreateSingle(schemaname, poco,
                                               p =>
                                               {
                                                   // Only the fingerprint category schema is preloaded
                                                   // here, a narrower set than reads and updates use.
                                                   p.Bulk = PreloadReferencesForCreating();
                                               }));
        }

        public async Task<IList<TC.Poco.DLPCritBase>> GetAllDlpCritBasesAsync(string schemaname = null)
        {
            // A null or empty schema name yields a null selector, which is passed on unchanged; a
            // non-empty name restricts results to entities of that class.
            var schemaSelector = CreateSchemaSelector(schemaname);

            return await Task.FromResult(_controllerServices.GetFiltered(schemaSelector,
                                               p =>
                                               {
                                                   p.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
                                                   p.Bulk = PreloadPossibleReferences();
                                               }
                                           ).Entities);
        }

        public async Task<TC.Poco.DLPCritBase> GetDlpCritBaseByIdAsync(long id)
        {
            return await Task.FromResult(_controllerServices.GetSingle(id,
                                               p =>
                                               {
                                                   p.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
                                                   p.Bulk = PreloadPossibleReferences();
                                               }));
        }

        public async Task<TC.Poco.DLPCritBase> UpdateDlpCritBaseAsync(long id, TC.Poco.DLPCritBase poco)
        {
            ValidateConfigIsNotNull(poco);

            return await Task.FromResult(_controllerServices.UpdateSingle(id, poco,
                                               p =>
                                               {
                                                   p.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;
                                                   p.Bulk = PreloadPossibleReferences();
                                               }));
        }

        public async Task<HttpResponseMessage> DeleteDlpCritBaseAsync(long id)
        {
            // Wraps the single ID in a one-element array, so single and multiple deletes share the
            // same access right and hooks.
            return await DeleteDlpCritBaseAsync(new[] { id });
        }

        public async Task<HttpResponseMessage> DeleteDlpCritBaseAsync(IEnumerable<long> ids)
        {
            return await Task.FromResult(_controllerServices.DeleteMulti(ids,
                                               p =>
                                               {
                                                   p.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
                                                   p.BeforeDelete = BeforeDeleteAction;
                                                   p.NotifyBeforeDelete = NotifyBeforeDeleteAction;
                                               })
                                           .CreateResponseMessage());
        }

        private static SellenorDBSelector CreateSchemaSelector(string schemaname)
        {
            if (string.IsNullOrEmpty(schemaname))
            {
                return null;
            }

            var schemaSelector = new SellenorDBSelector(true);
            // For example, a schemaname of "DLPCritBaseline" gives a selector with one node
            // filtering MemberSchema.ClassName on that exact name.
            schemaSelector.AddNode(SellenorDBEntity.MemberSchema.ClassName.CreateFilter(schemaname));
            return schemaSelector;
        }

        private static void DeleteDlpCritBaselineRelatedData(DLPCritBaseline dlpCritBaseline, SellenorDBContext context)
        {
            // Both thresholds are deleted through the entity's own context. The category
            // references on the MeanAtta and PerDayAtta subtypes are only set to null, not
            // deleted.
            context.DeleteEntity(dlpCritBaseline.AbsoluteThreshold);
            context.DeleteEntity(dlpCritBaseline.RelativeThreshold);
            switch (dlpCritBaseline)
            {
                case DLPCritBLMeanAtta dlpCritBlMeanAtta:
                    dlpCritBlMeanAtta.Category = null;
                    break;
                case DLPCritBLPerDayAtta dlpCritBlPerDayAtta:
                    dlpCritBlPerDayAtta.Category = null;
                    break;
            }
        }

        private static void DeleteDlpCritLiveDataRelatedData(DLPCritLiveData dlpCritLiveData, SellenorDBContext context)
        {
            // Live-data criteria delete only their absolute threshold. The category reference is
            // cleared just for the per-day subtype.
            context.DeleteEntity(dlpCritLiveData.AbsoluteThreshold);
            if (dlpCritLiveData is DLPCritLDPerDayAtta dlpCritLdPerDayAtta)
            {
                dlpCritLdPerDayAtta.Category = null;
            }
        }

        private void BeforeDeleteAction(DLPCritBase e)
        {
            // A null AnalyseJobs collection counts as unused. When jobs exist, the runtime type
            // name goes into both the warning and the ExceptionServerError, and the throw aborts
            // the delete before any related data is removed.
            if (e.AnalyseJobs != null && e.AnalyseJobs.Any())
            {
                var schemaName = e.GetType().Name;
                _logger.LogWarning("Cannot delete {schemaname} with ID {ConfigId} because it is still used by Jobs", schemaName, e.ID);
                throw new ExceptionServerError($"Cannot delete {schemaName} because it is still used by Jobs");
            }

            var context = e.DBContext;
            // Entities that match neither the baseline nor the live-data type have no dependent
            // data removed.
            switch (e)
            {
                case DLPCritBaseline dlpCritBaseline:
                    DeleteDlpCritBaselineRelatedData(dlpCritBaseline, context);
                    break;
                case DLPCritLiveData dlpCritLiveData:
                    DeleteDlpCritLiveDataRelatedData(dlpCritLiveData, context);
                    break;
            }
        }

        private void NotifyBeforeDeleteAction(IChangeCollector c, DLPCritBase e)
        {
            // Each pure relation element of the entity's schema is passed to AddDeletedMulti with
            // false as its second argument, one call per element.
            foreach (var pureRelationElement in e.Schema.PureRelationElements)
            {
                c.AddDeletedMulti(pureRelationElement, false);
                _logger.LogDebug("Notified before delete for PureRelationElement with ID {PureRelationElement}", pureRelationElement.Name);
            }
        }

        private BulkLoaderRemoting PreloadPossibleReferences()
        {
            // Each call builds a new loader registered against TC.Root.RegisterSchema, so separate
            // requests never share a dependency list.
            var bulk = new BulkLoaderRemoting(TC.Root.RegisterSchema);
            bulk.Dependencies.Add(_dependencyManager.ForSchema<TC.DLPCritBase>());
            bulk.Dependencies.Add(_dependencyManager.ForSchema<TC.DLPCritBaseline>());
            bulk.Dependencies.Add(_dependencyManager.ForSchema<TC.DLPCritBLMeanAtta>());
            bulk.Dependencies.Add(_dependencyManager.ForSchema<TC.DLPCritBLPerDayAtta>());
            bulk.Dependencies.Add(_dependencyManager.ForSchema<TC.DLPCritLDPerDayAtta>());

            // Logs the class names of all added dependencies, which here are the five DLP
            // criterion schemas.
            _logger.LogDebug("Preload schema dependencie(s): {PreloadDependencies}", bulk.Dependencies.Select(e => e.Schema.ClassName));

            return bulk;
        }

        private BulkLoaderRemoting PreloadReferencesForCreating()
        {
            // A new loader is built for every create call, the same way as in
            // PreloadPossibleReferences.
            var bulk = new BulkLoaderRemoting(TC.Root.RegisterSchema);
            bulk.Dependencies.Add(_dependencyManager.ForSchema<TC.FingerPrintCategory>());

            _logger.LogDebug("Preload schema dependencie(s): {PreloadDependencies}", bulk.Dependencies.Select(e => e.Schema.ClassName));

            return bulk;
        }

        private void ValidateConfigIsNotNull(TC.Poco.DLPCritBase poco)
        {
            // Only null is rejected. A poco with empty or unusable fields is passed on to the
            // controller unchanged.
            if (poco == null)
            {
                _logger.LogError("Invalid DLP Crit Base Config");
                throw new ArgumentException("Invalid DLP Crit Base Config", nameof(poco));
            }
        }
    }
}
