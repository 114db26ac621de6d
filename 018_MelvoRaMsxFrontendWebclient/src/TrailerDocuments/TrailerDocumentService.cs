/*
 * Trailer documents are read, created, updated, activated, deleted and rendered through a generic
 * controller service, and each operation is shaped by a parameters callback that sets reference
 * resolving, the required access right and entity hooks. For tenant users, reads call
 * PrepareForOverride on each document before it is filled, and updates of master documents are
 * diverted into an override object attached to the incoming POCO. After each POCO is created, its
 * read-only flag is derived from configuration and from whether any job uses the document; the
 * configuration is the tenant's limits in multi-tenant mode and the web client trailer settings
 * otherwise. HTML and text output load the document through a bulk loader that also pulls data
 * sources, then hand it to the resolver. Each method runs its service call synchronously and wraps
 * the result in an already completed task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Gemini;
using OBDALIA.Poco;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using ObjAccess;
using TC;
using TC.Poco;
using TrailerDocument = TC.Poco.TrailerDocument;
using TrailerDataSource = TC.TrailerDataSource;
using Root = TC.Root;
using TrailerDocumentOverride = OBDALIA.Poco.TrailerDocumentOverride;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments
{
    /// <summary>
    /// Implements ITrailerDocumentService and keeps no per-request state beyond the injected
    /// services and the configuration snapshot taken in the constructor.
    /// </summary>
    public class TrailerDocumentService : ITrailerDocumentService
    {
        /// <summary>
        /// Works on the TrailerDocument4SetActive projection of the same database entity and is
        /// used only by SetActiveAsync for bulk updates.
        /// </summary>
        private readonly IControllerServices<TrailerDocument4SetActive, TC.TrailerDocument> _trailerDocument4SetActiveService;
        /// <summary>
        /// Supplies the schema dependency sets that feed both the reference resolving and the bulk
        /// loader, for documents and for data sources.
        /// </summary>
        private readonly IToolConfigurationDependencyManager _objectDependencies;
        /// <summary>
        /// Lists data sources for GetDataSourcesAsync, where each result gets its resolver prefix
        /// before its POCO is created.
        /// </summary>
        private readonly IControllerServices<TrailerDataSource4Document, TrailerDataSource> _trailerDataSource4DocumentService;
        /// <summary>
        /// Turns a loaded document into HTML or plain text for GetHtmlDataAsync and
        /// GetTextDataAsync.
        /// </summary>
        private readonly ITrailerDocumentResolver _trailerDocumentResolver;
        private readonly WebClientConfiguration _configurationWebClient;
        private readonly ICurrentUserService _currentUserService;
        private readonly ICurrentTenantService _currentTenantService;
        /// <summary>
        /// Main service for TrailerDocument POCOs backed by TC.TrailerDocument entities, used by
        /// the get, create, update, delete and rendering methods.
        /// </summary>
        private readonly IControllerServices<TrailerDocument, TC.TrailerDocument> _trailerDocumentService;
        /// <summary>
        /// Together with the separator, builds data-source prefixes of the form
        /// DS::&lt;UniqueId&gt;::; for example, a UniqueId of 42 yields "DS::42::".
        /// </summary>
        private const string ResolverDatasourceBase = "DS";
        private const string ResolverNamespaceSeparator = "::";

        /// <summary>
        /// All dependencies are injected and kept as given, except the options monitor, which is
        /// unwrapped to its current value.
        /// </summary>
        public TrailerDocumentService(IControllerServices<TrailerDocument, TC.TrailerDocument> trailerDocumentService,
                                      IControllerServices<TrailerDocument4SetActive, TC.TrailerDocument>
                                          trailerDocument4SetActiveService,
                                      IControllerServices<TrailerDataSource4Document, TrailerDataSource>
                                          trailerDataSource4DocumentService,
                                      IToolConfigurationDependencyManager objectDependencies,
                                      ITrailerDocumentResolver trailerDocumentResolver,
                                      Microsoft.Extensions.Options.IOptionsMonitor<WebClientConfiguration>
                                          configurationWebClient,
                                      ICurrentUserService currentUserService,
                                      ICurrentTenantService currentTenantService)
        {
            _trailerDocumentService = trailerDocumentService;
            _trailerDocument4SetActiveService = trailerDocument4SetActiveService;
            _trailerDataSource4DocumentService = trailerDataSource4DocumentService;
            _objectDependencies = objectDependencies;
            _trailerDocumentResolver = trailerDocumentResolver;
            // CurrentValue is read only once, here, so this instance keeps the configuration as it
            // stood at construction and does not see later option changes.
            _configurationWebClient = configurationWebClient.CurrentValue;
            _currentUserService = currentUserService;
            _currentTenantService = currentTenantService;
        }

        /// <summary>
        /// A new ReferenceResolving is built on every read, with the TrailerDocument dependency set
        /// registered as a dependent schema, so no two calls share one instance.
        /// </summary>
        private ReferenceResolving PreloadedReferences => new ReferenceResolving
            {UseDependentSchemata = true, DependentSchemata = {[TC.TrailerDocument.ClassSchema] = _objectDependencies.ForSchema<TC.TrailerDocument>()}};

        public Task<SellenorListTotal<TrailerDocument>> GetAllAsync(PagedTrailerDocumentRequest request = null,
                                                               CancellationToken cancellationToken = default)
        {
            // A null request or a null filter falls back to a new TrailerDocumentFilter, and the
            // query then runs with that filter's default selector.
            var filter = request?.Filter ?? new TrailerDocumentFilter();

            // The selector narrows the database query, while FilterAfter below applies the
            // filter's remaining rules to the entities already loaded.
            var selector = filter.ApplySelector();

            var documents = _trailerDocumentService.GetFiltered(selector, parameters =>
                                                                          {
                                                                              parameters.ReferenceResolving =
                                                                                  PreloadedReferences;
                                                                              parameters.AccessRight =
                                                                                  AccessRightViewable.MemberSchema.View;
                                                                              // Only tenant users get the fill hook; it passes
                                                                              // filter.Override on, so each document is prepared
                                                                              // for the chosen override option before its fields
                                                                              // are filled.
                                                                              if (_currentUserService.IsTenant())
                                                                              {
                                                                                  parameters.BeforePocoFill =
                                                                                      (_, poco) =>
                                                                                      {
                                                                                          GetBeforePocoFillCallback(
                                                                                           poco, filter.Override);
                                                                                          return;
                                                                                      };
                                                                              }

                                                                              // Runs once each POCO exists and may mark it
                                                                              // read-only when jobs use the document and
                                                                              // configuration disallows changes on use.
                                                                              parameters.AfterPocoCreation =
                                                                                  SetIsReadOnlyProperty;
                                                                              return;
                                                                          });


            // documents?.Entities passes null when GetFiltered returns null, which leaves that
            // case to FilterAfter.
            var filteredDocuments = filter.FilterAfter(documents?.Entities);

            // Paging runs after FilterAfter, so page slices and sorting through GetSortString
            // apply to the post-filtered list rather than to the raw query result.
            return Task.FromResult(request.ApplyPaging(TrailerDocumentHelper.GetSortString, filteredDocuments));
        }

        /// <summary>
        /// Loads one document with View rights; overrideOption reaches PrepareForOverride only for
        /// tenant users, and for other users no fill hook is set.
        /// </summary>
        public Task<TrailerDocument> GetAsync(long id, OverrideOption? overrideOption = default,
                                              CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_trailerDocumentService.GetSingle(id,
                                                                     parameters =>
                                                                     {
                                                                         parameters.ReferenceResolving =
                                                                             PreloadedReferences;
                                                                         parameters.AccessRight =
                                                                             AccessRightViewable.MemberSchema.View;
                                                                         if (_currentUserService.IsTenant())
                                                                         {
                                                                             parameters.BeforePocoFill =
                                                                                 (_, poco) =>
                                                                                 {
                                                                                     GetBeforePocoFillCallback(
                                                                                      poco, overrideOption);
                                                                                     return;
                                                                                 };
                                                                         }


                                                                         parameters.AfterPocoCreation =
                                                                             SetIsReadOnlyProperty;
                                                                         return;
                                                                     }));
        }

        /// <summary>
        /// Only TrailerDocument POCOs are prepared, and any other PocoEntity passed in is left as
        /// it is.
        /// </summary>
        private static void GetBeforePocoFillCallback(PocoEntity poco, OverrideOption? overrideOptions)
        {
            if (!(poco is TrailerDocument document))
            {
                return;
            }

            document.PrepareForOverride(overrideOptions);
        }

        /// <summary>
        /// Creates a document; both validations run in AfterEntityExport, after the POCO's values
        /// have been exported to the entity.
        /// </summary>
        public Task<TrailerDocument> CreateAsync(TrailerDocument doc, CancellationToken cancellationToken = default)
        {
           
            return Task.FromResult(_trailerDocumentService.CreateSingle(doc,
                                                                        parameters =>
                                                                        {
                                                                            parameters.ReferenceResolving =
                                                                                PreloadedReferences;
                                                                            parameters.AfterEntityExport =
                                                                                trailerDocument =>
                                                                                {
                                                                                    // Passes the DisplayName field with the new
                                                                                    // document's name to CheckForExistingEntity on the
                                                                                    // entity's DB context.
                                                                                    trailerDocument.DBContext
                                                                                                   .CheckForExistingEntity(
                                                                                                    new SellenorDBField(TC.TrailerDocument.MemberSchema.DisplayName, trailerDocument.DisplayName));
                                                                                    // Dates are compared only when LimitValidity is set.
                                                                                    // For example, start day 10 with end day 5 throws,
                                                                                    // while equal dates pass because the test is
                                                                                    // strictly less-than.
                                                                                    if (trailerDocument
                                                                                         .LimitValidity && trailerDocument.DateEnd < trailerDocument.DateStart)
                                                                                    {
                                                                                        throw new ExceptionBadRequest("End date must be after start date");
                                                                                    }
                                                                                    return;
                                                                                };
                                                                        }));
        }

        /// <summary>
        /// Updates one document with Edit rights; the exported entity is checked for its name, its
        /// date order and the change-on-use rule, and tenant users get an AfterLoad hook that may
        /// divert the change into an override.
        /// </summary>
        public Task<TrailerDocument> UpdateAsync(long id, TrailerDocument doc,
                                                 CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_trailerDocumentService.UpdateSingle(id, doc, parameters =>
                                                                          {
                                                                              parameters.ReferenceResolving =
                                                                                  PreloadedReferences;
                                                                              parameters.AccessRight =
                                                                                  AccessRightEditable.MemberSchema
                                                                                                     .Edit;
                                                                              parameters.AfterEntityExport =
                                                                                  trailerDocument =>
                                                                                  {
                                                                                      // Same DisplayName check as on create, except that
                                                                                      // the entity's own ObjectID is passed as well.
                                                                                      trailerDocument.DBContext
                                                                                                     .CheckForExistingEntity(
                                                                                                      new SellenorDBField(TC.TrailerDocument.MemberSchema.DisplayName, trailerDocument.DisplayName), trailerDocument.ObjectID);
                                                                                      if (trailerDocument
                                                                                           .LimitValidity && trailerDocument.DateEnd < trailerDocument.DateStart)
                                                                                      {
                                                                                          throw new ExceptionBadRequest("End date must be after start date");
                                                                                      }

                                                                                      // Runs after the name and date checks, so those
                                                                                      // errors come first. For example, with change-on-use
                                                                                      // disallowed and one job using the document,
                                                                                      // changing only DisplayName or Comment passes, while
                                                                                      // changing DateEnd throws.
                                                                                      if (IsDisallowedChangeOnUse(
                                                                                           trailerDocument))
                                                                                      {
                                                                                          throw new
                                                                                              ExceptionBadRequest("Can not change fields other then DisplayName for Trailer document that is assigned to job.");
                                                                                      }
                                                                                      return;
                                                                                  };

                                                                              // The AfterLoad hook receives the loaded entity
                                                                              // together with the incoming doc, which it may
                                                                              // rewrite.
                                                                              if (_currentUserService.IsTenant())
                                                                              {
                                                                                  parameters.AfterLoad =
                                                                                      td =>
                                                                                          UpdateAfterLoadCallback(
                                                                                           td, doc);
                                                                              }


                                                                              parameters.AfterPocoCreation =
                                                                                  SetIsReadOnlyProperty;
                                                                              return;
                                                                          }));
        }


        /// <summary>
        /// For master entities, the tenant's incoming POCO is prepared for override, and if the
        /// master allows overrides, the POCO's values are copied into a new TrailerDocumentOverride
        /// attached to the POCO. Non-master entities return at once and are updated directly.
        /// </summary>
        private static void UpdateAfterLoadCallback(TC.TrailerDocument entity, TrailerDocument poco)
        {
            if (!entity.IsMasterEntity())
            {
                return;
            }

            // Tenants shouldn't be able to update master documents.
            poco.PrepareForOverride();

            // When overrides are not allowed, the POCO stays as PrepareForOverride left it and no
            // override is attached.
            if (!entity.AllowOverride)
            {
                return;
            }
            // firstOverrideCreation is true when the entity has no override yet, and it is handed
            // to the new override's constructor.
            bool firstOverrideCreation = entity.Override is null;
            var trailerDocumentOverride = new TrailerDocumentOverride(firstOverrideCreation);
            // Import runs after PrepareForOverride, so the override receives the POCO as that call
            // left it.
            trailerDocumentOverride.Import(poco);
            poco.Override = trailerDocumentOverride;
        }

        /// <summary>
        /// Updates several documents through the SetActive projection in one UpdateMulti call with
        /// Edit rights, and read-only flags are set on the returned POCOs.
        /// </summary>
        public Task<SellenorList<TrailerDocument4SetActive>> SetActiveAsync(List<TrailerDocument4SetActive> docs,
                                                                       CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_trailerDocument4SetActiveService.UpdateMulti(docs, parameters =>
                                                                                 {
                                                                                     parameters.ReferenceResolving =
                                                                                         PreloadedReferences;
                                                                                     parameters.AccessRight =
                                                                                         AccessRightEditable
                                                                                            .MemberSchema.Edit;
                                                                                     parameters.AfterPocoCreation =
                                                                                         SetIsReadOnlyProperty;
                                                                                     return;
                                                                                 }));
        }


        /// <summary>
        /// Deletes several documents with Delete rights; CheckReferences runs on each entity before
        /// its removal and throws for any document that a job uses.
        /// </summary>
        public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids,
                                                      CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_trailerDocumentService.DeleteMulti(ids, parameters =>
                                                                           {
                                                                               parameters.BeforeDelete =
                                                                                   CheckReferences;
                                                                               parameters.ReferenceResolving =
                                                                                   PreloadedReferences;
                                                                               parameters.AccessRight =
                                                                                   AccessRightRemovable
                                                                                      .MemberSchema.Delete;
                                                                               return;
                                                                           }));
        }

        /// <summary>
        /// Single-item delete with the same hook and rights as the multi-item delete; the work is
        /// finished before the completed task is returned.
        /// </summary>
        public Task DeleteAsync(long id, CancellationToken cancellationToken = default)
        {
            _trailerDocumentService.DeleteSingle(id, parameters =>
                                                     {
                                                         parameters.BeforeDelete =
                                                             CheckReferences;
                                                         parameters.ReferenceResolving =
                                                             PreloadedReferences;
                                                         parameters.AccessRight =
                                                             AccessRightRemovable.MemberSchema.Delete;
                                                         return;
                                                     });
            return Task.CompletedTask;
        }

        /// <summary>
        /// Loads the document with a bulk loader instead of PreloadedReferences, using View rights,
        /// then lets the resolver build HTML; resolveImages is forwarded unchanged.
        /// </summary>
        public async Task<string> GetHtmlDataAsync(long id, bool resolveImages = false,
                                                   CancellationToken cancellationToken = default)
        {
            var trailerDocument = _trailerDocumentService.GetSingle(id,
                                                                    parameters =>
                                                                    {
                                                                        parameters.Bulk = CreateBulkLoader();
                                                                        parameters.AccessRight =
                                                                            AccessRightViewable.MemberSchema.View;
                                                                        return;
                                                                    }, out _);
            return await _trailerDocumentResolver.ToHtmlAsync(trailerDocument, resolveImages);
        }

        /// <summary>
        /// Loads the document the same way as GetHtmlDataAsync, but the resolver produces plain
        /// text and takes no image option.
        /// </summary>
        public async Task<string> GetTextDataAsync(long id, CancellationToken cancellationToken = default)
        {
            var trailerDocument = _trailerDocumentService.GetSingle(id,
                                                                    parameters =>
                                                                    {
                                                                        parameters.Bulk = CreateBulkLoader();
                                                                        parameters.AccessRight =
                                                                            AccessRightViewable.MemberSchema.View;
                                                                        return;
                                                                    }, out _);
            return await _trailerDocumentResolver.ToTextAsync(trailerDocument);
        }

        /// <summary>
        /// Returns all data sources, each given its DS::&lt;UniqueId&gt;:: prefix before its POCO
        /// is created.
        /// </summary>
        public Task<IEnumerable<TrailerDataSource4Document>> GetDataSourcesAsync()
        {
            return Task.FromResult(_trailerDataSource4DocumentService.GetAll(parameters =>
                                                                             {
                                                                                 parameters.BeforePocoCreation =
                                                                                     trailerDataSource =>
                                                                                     {
                                                                                         TrailerDataSource4Document
                                                                                            .SetPrefix(trailerDataSource, GetPrefix(trailerDataSource));
                                                                                         return;
                                                                                     };
                                                                                 // IgnoreObjectId is set, and the access predicate
                                                                                 // returns true for every entity, so no per-entity
                                                                                 // access check filters this list.
                                                                                 parameters.IgnoreObjectId = true;
                                                                                 parameters.AlwaysAllowAccess =
                                                                                     _ => true;
                                                                                 return;
                                                                             }).Entities.AsEnumerable());
        }

        /// <summary>
        /// Blocks deleting a document that jobs use; for example, a document used in 3 jobs throws
        /// with "... It is used in 3 job(s)". Otherwise the Images collection is replaced with an
        /// empty one before the entity is deleted.
        /// </summary>
        private static void CheckReferences(TC.TrailerDocument trailerDocument)
        {
            if (trailerDocument.FooterJobs.Count != 0)
            {
                throw new ExceptionPreconditionFailed(
                 $"Could not delete trailer document '{trailerDocument.DisplayName}'. It is used in {trailerDocument.FooterJobs.Count} job(s)");
            }

            trailerDocument.Images = new SellenorDBCollection<TC.TrailerImage>();
        }

        /// <summary>
        /// Builds a bulk loader carrying the dependency sets for both documents and data sources.
        /// </summary>
        private BulkLoaderRemoting CreateBulkLoader()
        {
            var bulk = new BulkLoaderRemoting(null)
                       {
                           Dependencies =
                           {
                               _objectDependencies.ForSchema<TC.TrailerDocument>(),
                               _objectDependencies.ForSchema<TrailerDataSource>()
                           }
                       };
            // Registers the TrailerDataSource schema with EmptyDBSelector, so data sources are
            // part of the bulk load handed to the resolver.
            bulk.Add(TrailerDataSource.ClassSchema, SellenorDBSelector.EmptyDBSelector);
            return bulk;
        }

        /// <summary>
        /// For example, UniqueId "invoice" gives "DS::invoice::", and the trailing separator is
        /// part of the prefix.
        /// </summary>
        private static string GetPrefix(TrailerDataSource ds)
        {
            return ResolverDatasourceBase + ResolverNamespaceSeparator + ds.UniqueId + ResolverNamespaceSeparator;
        }

        /// <summary>
        /// In multi-tenant mode with a tenant token, the tenant's ConfigLimits decide, and a
        /// missing ConfigLimits counts as allowed; in every other case, the web client's
        /// TrailerConfiguration.DisallowChangeOnUse decides.
        /// </summary>
        private bool IsChangeDisallowed()
        {
            if (_configurationWebClient.MultiTenant && _currentUserService.GetCurrentTokenType() == ObjAccess.Root.TokenType.Tenant)
            {
                return _currentTenantService.GetTenant().ConfigLimits?.DisallowTrailerDocumentChangeOnUse ?? false;
            }

            return _configurationWebClient.TrailerConfiguration.DisallowChangeOnUse;
        }

        /// <summary>
        /// Only ever sets IsReadOnly to true and never clears it; it assumes the POCO is a
        /// TrailerDocument, and the cast throws for any other type.
        /// </summary>
        private void SetIsReadOnlyProperty(TC.TrailerDocument trailerDocument, PocoEntity poco)
        {
            if (IsChangeDisallowed() && trailerDocument.FooterJobs.Any())
            {
                ((TrailerDocument) poco).IsReadOnly = true;
            }
        }

        /// <summary>
        /// True only when changes are disallowed, at least one job uses the document, and some
        /// changed element lies outside DisplayName, LastModDate and Comment.
        /// </summary>
        private bool IsDisallowedChangeOnUse(TC.TrailerDocument document)
        {
            return IsChangeDisallowed() && document.FooterJobs.Any() &&
                   document.ChangedElements.Except(new[]
                                                   {
                                                       TC.TrailerDocument.MemberSchema.DisplayName,
                                                       SellenorDBEntity.MemberSchema.LastModDate,
                                                       TC.TrailerDocument.MemberSchema.Comment
                                                   }).Any();
        }
    }
}
