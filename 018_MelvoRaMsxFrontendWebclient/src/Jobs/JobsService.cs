/*
 * Reads, creates, updates, deletes, reorders and activates mail-processing jobs, and builds new
 * job and action templates, by handing each request to generic controller services configured
 * through a parameters callback. Each callback picks what to preload (a bulk loader or chain-only
 * reference resolving), an access predicate and right, and hooks that run at fixed points of the
 * service's pipeline. Create and update validate in the hooks: a unique display name, the chain
 * and priority placement, tenant limits, per-action rules for active actions, then a generated
 * validator. Delete, chain changes and reordering keep each chain's priorities gap-free and
 * unique. The multi-tenant flag, read once at construction, decides between poco adjustments
 * before the call and a server-name hook after poco creation.
 */
using System;
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Validation;
using MelvoRa.Gemini.ToolConfiguration;
using System.Linq;
using FluentValidation;
using System.Threading.Tasks;
using MelvoRa.Gemini.Dependencies;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Extensions.FluentValidator;
using JobBase = TC.JobBase;
using LocationBase = TC.LocationBase;
using NotificationTPL = TC.NotificationTPL;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Microsoft.Extensions.Options;
using ObjAccess;
using TC;
using AddressListBase = TC.AddressListBase;
using EPRun = TC.EPRun;
using ExternalProgram = TC.ExternalProgram;
using JobSafe = TC.JobSafe;
using JobSimpleAction = TC.JobSimpleAction;
using JobTrailer = TC.JobTrailer;
using Root = TC.Root;
using FileSystemLocation = TC.FileSystemLocation;
using JobWDChecker = TC.JobWDChecker;
using JobWDCleanMacro = TC.JobWDCleanMacro;
using JobWDFP = TC.JobWDFP;
using JobWDFPSize = TC.JobWDFPSize;
using JobWDMailSize = TC.JobWDMailSize;
using JobWDPdfProtect = TC.JobWDPdfProtect;
using JobWDUrlScan = TC.JobWDUrlScan;
using JobWDVirus = TC.JobWDVirus;
using JobWDVirusFP = TC.JobWDVirusFP;
using JobWDVirusAdvanced = TC.JobWDVirusAdvanced;
using JobWDVirusSandbox = TC.JobWDVirusSandbox;
using ActionBase = TC.ActionBase;
using ActionNotification = TC.ActionNotification;
using ActionReRoute = TC.ActionReRoute;
using AddressListGlobal = TC.AddressListGlobal;
using AddressListNamed = TC.AddressListNamed;
using AddressListSpecial = TC.AddressListSpecial;
using ActionCopyToLocation = TC.ActionCopyToLocation;
using ActionRunExternalProgram = TC.ActionRunExternalProgram;
using ActionSequence = TC.ActionSequence;
using ActionSubjectExtension = TC.ActionSubjectExtension;
using ActionUserlist = TC.ActionUserlist;
using ActionXHeader = TC.ActionXHeader;
using ActionRemoveHeader = TC.ActionRemoveHeader;
using ActionDelete = TC.ActionDelete;
using ActionCopyToMailbox = TC.ActionCopyToMailbox;
using ActionEventLog = TC.ActionEventLog;
using ActionMailTag = TC.ActionMailTag;
using ActionReplaceItem = TC.ActionReplaceItem;
using ExceptionBadRequest = MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest;
using ExceptionNotFound = MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionNotFound;
using ExceptionServerError = MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionServerError;
using ValidatorExtension = MelvoRa.Msx.Frontend.Webclient.Extensions.FluentValidator.ValidatorExtension;
using SellenorDBContext = MelvoRa.Gemini.SellenorDBContext;
using SellenorRFLSchemaElement = MelvoRa.Gemini.SellenorRFLSchemaElement;


namespace MelvoRa.Msx.Frontend.Webclient.Jobs
{
    using Poco = TC.Poco;

    /// <summary>
    /// Every public Task-returning method does its work synchronously and wraps the result in
    /// Task.FromResult or returns Task.CompletedTask. The work, and any exception it throws,
    /// therefore happens on the caller's thread before a task is returned. A thrown exception is
    /// not stored in a faulted task.
    /// </summary>
    public class JobsService : IJobsStatisticsService
    {
        /// <summary>
        /// IDs of the stored chains that hold the transport jobs and the job templates.
        /// </summary>
        private enum JobChain : long
        {
            /// <summary>
            /// ResetChain loads the entity with this ID as the chain for jobs created by users who
            /// are not config users.
            /// </summary>
            Transport = -2,
            /// <summary>
            /// A job counts as a template of the config chain when its chain reference ID, its
            /// loaded chain's ID or that chain's MasterID equals this value. GetTemplateAsync and
            /// GetTemplateGemini both use this three-way test.
            /// </summary>
            Config = -8
        }

        /// <summary>
        /// Holds the value of the options monitor at construction. Later configuration reloads do
        /// not reach this instance, so the multi-tenant choice stays fixed for its lifetime.
        /// </summary>
        private readonly WebClientConfiguration _webClientConfiguration;
        private readonly ICurrentUserService _currentUserService;
        /// <summary>
        /// These three services and _jobBaseService all work on the same JobBase entity but return
        /// different poco shapes: a reorder view, an active-flag view and a statistics view.
        /// </summary>
        private readonly IControllerServices<Poco.JobBase4Reorder, JobBase> _jobBase4ReorderService;
        private readonly IControllerServices<Poco.JobBase4SetActive, JobBase> _jobBase4SetActiveService;
        private readonly IControllerServices<Poco.JobBase4Statistics, JobBase> _jobBase4StatisticsService;
        /// <summary>
        /// Full job poco service, used for single reads, lists, examples, templates, create, update
        /// and delete.
        /// </summary>
        private readonly IControllerServices<Poco.JobBase, JobBase> _jobBaseService;
        private readonly GeminiValidatorFactory _geminiValidatorFactory;
        /// <summary>
        /// Provides the disallowed-schema check, the list of job schemata, action schema lookup by
        /// name and the default order value of each action schema.
        /// </summary>
        private readonly JobSchemataManager _schemataManager;
        private readonly IControllerServices<Poco.LocationBase, LocationBase> _locationBaseServices;

        private readonly IControllerServices<Poco.NotificationTPL, NotificationTPL> _notificationTplServices;
        /// <summary>
        /// Supplies the dependency description of each job schema for bulk loaders and
        /// action-sequence lookup. It also removes an entity's references before delete.
        /// </summary>
        private readonly IToolConfigurationDependencyManager _dependencyManager;
        private readonly ITenantReaderService _tenantService;
        /// <summary>
        /// Used only to open the read-only context from which GetJobActionTemplateAsync loads
        /// special address lists.
        /// </summary>
        private readonly ITransactionFactory _transactionFactory;

        public JobsService(IControllerServices<Poco.JobBase, JobBase> jobBaseService,
            IControllerServices<Poco.JobBase4SetActive, JobBase> jobBase4SetActiveService,
            IControllerServices<Poco.JobBase4Reorder, JobBase> jobBase4ReorderService,
            IControllerServices<Poco.JobBase4Statistics, JobBase> jobBase4StatisticsService,
            IControllerServices<Poco.LocationBase, LocationBase> locationBaseServices,
            IControllerServices<Poco.NotificationTPL, NotificationTPL> notificationTplServices,
            IToolConfigurationDependencyManager dependencyManager,
            ICurrentUserService currentUserService,
            ITransactionFactory transactionFactory,
            ITenantReaderService tenantService,
            GeminiValidatorFactory geminiValidatorFactory,
            IOptionsMonitor<WebClientConfiguration> webClientConfiguration, JobSchemataManager schemataManager)
        {
            _jobBaseService = jobBaseService;
            _jobBase4SetActiveService = jobBase4SetActiveService;
            _jobBase4ReorderService = jobBase4ReorderService;
            _jobBase4StatisticsService = jobBase4StatisticsService;
            _locationBaseServices = locationBaseServices;
            _notificationTplServices = notificationTplServices;
            _dependencyManager = dependencyManager;
            _currentUserService = currentUserService;
            _transactionFactory = transactionFactory;
            _tenantService = tenantService;
            _geminiValidatorFactory = geminiValidatorFactory;
            _schemataManager = schemataManager;
            // CurrentValue is read here once; see the field comment.
            _webClientConfiguration = webClientConfiguration.CurrentValue;
        }

        /// <summary>
        /// Runs as BeforePocoCreation when a template is served, and again in the create pipeline
        /// after referenced objects are resolved. Both runs change the entity in place, so every
        /// served or created job gets fresh unique values.
        /// </summary>
        private static void FillTemplateValues(JobBase job)
        {
            switch (job)
            {
                case JobSimpleAction jobSimpleAction:
                    // For a simple-action job, Callback must be null or an ExternalProgram, or the
                    // cast throws. A null display name is left as is. Otherwise a new GUID is
                    // appended after a space, so "Scan" becomes "Scan " followed by the GUID text,
                    // and two copies never share a program name.
                    if (((ExternalProgram)jobSimpleAction.Callback)?.DisplayName != null)
                        ((ExternalProgram)jobSimpleAction.Callback).DisplayName =
                            string.Format("{0} {1}", ((ExternalProgram)jobSimpleAction.Callback).DisplayName, Guid.NewGuid());
                    return;

                // A safe job keeps its existing location only if one is set, and that location
                // must be a FileSystemLocation or the cast throws. Either way the settings below
                // overwrite the location's values.
                case JobSafe jobSafe:
                    FileSystemLocation tempSafeLocation;
                    // Without a location, a temporary FileSystemLocation is created in the job's
                    // own context, so it is saved or discarded together with the job.
                    if (jobSafe.SafeDatabase == null)
                        tempSafeLocation =
                            Contexts.CreateTemporaryInstance<FileSystemLocation>(jobSafe.DBContext);
                    else
                        tempSafeLocation = (FileSystemLocation)jobSafe.SafeDatabase;
                    tempSafeLocation.MaxAge = 30;
                    // The GUID gives each safe a distinct path, even when the same template is
                    // copied many times.
                    tempSafeLocation.Path = $"SafeQ_{Guid.NewGuid()}";
                    tempSafeLocation.LocType = 1;
                    tempSafeLocation.UseSqlite = true;
                    jobSafe.SafeDatabase = tempSafeLocation;
                    break;
            }
        }

        /// <summary>
        /// Matches entities whose IsTemplate is true and whose Priority is -1. The template
        /// lookups, the template preloads and GetOneJobTemplateOnlySelector are built on this
        /// selector.
        /// </summary>
        private static SellenorDBSelector GetAllJobTemplatesSelector()
        {
            var selector = new SellenorDBSelector();
            selector.AddNode(SellenorDBFilter.F(JobBase.MemberSchema.IsTemplate, true));
            selector.AddNode(SellenorDBFilter.F(JobBase.MemberSchema.Priority, -1));
            return selector;
        }

        /// <summary>
        /// A new ReferenceResolving is built on each read, so callers never share or mutate one
        /// instance. It adds only ChainBase as a referenced schema of JobBase, with reference depth
        /// 5. This is the light option for list calls that do not need a job's other references.
        /// </summary>
        private static ReferenceResolving PreloadChainOnly
        {
            get
            {
                var referenceResolving = new ReferenceResolving();
                var chainSchema = ChainBase.ClassSchema;
                referenceResolving.ReferencedSchemataToAdd[JobBase.ClassSchema] = new[] { chainSchema };
                referenceResolving.ReferenceDepth = 5;
                return referenceResolving;
            }
        }

        /// <summary>
        /// Sorts ascending by chain, then priority, then display name.
        /// ResetPriorityOfJobsAfterDeleted extends a fresh instance with filters, so the filters do
        /// not leak into other callers.
        /// </summary>
        public SellenorDBSelector GetJobSorter()
        {
            var selector = new SellenorDBSelector();
            selector.AddNode(SellenorDBSort.S(JobBase.MemberSchema.Chain, true));
            selector.AddNode(SellenorDBSort.S(JobBase.MemberSchema.Priority, true));
            selector.AddNode(SellenorDBSort.S(JobBase.MemberSchema.DisplayName, true));
            return selector;
        }

        /// <summary>
        /// Same filters as GetAllJobTemplatesSelector, with Limit 1. The selector has no schema or
        /// chain filter of its own.
        /// </summary>
        public SellenorDBSelector GetOneJobTemplateOnlySelector()
        {
            var selector = GetAllJobTemplatesSelector();
            selector.Limit = 1;
            return selector;
        }

        /// <summary>
        /// Reads through the statistics projection and converts the result into a list of the base
        /// job poco type. SortByChain then reorders the result in memory, on top of the store order
        /// from GetJobSorter.
        /// </summary>
        public Task<SellenorList<Poco.JobBase>> GetAllJobsForStatisticsAsync()
        {
            return Task.FromResult(
                SortByChain(SellenorList<Poco.JobBase>.Create<Poco.JobBase4Statistics>(_jobBase4StatisticsService.GetFiltered(
                GetJobSorter(), parameters =>
                    {
                        parameters.ReferenceResolving = PreloadChainOnly;
                        parameters.AlwaysDenyAccess = DenyAccess;
                    }))));
        }

        /// <summary>
        /// Returns templates as examples. The deny predicate here rejects every non-template and
        /// every job with priority -1. Only templates with any other priority pass, which is the
        /// opposite of DenyAccess. Unlike GetAllAsync, the result is not re-sorted by SortByChain.
        /// </summary>
        public Task<SellenorList<Poco.JobBase>> GetExamplesAsync()
        {
            return Task.FromResult(
                _jobBaseService.GetFiltered(
                    GetJobSorter(), parameters =>
                    {
                        parameters.ReferenceResolving = PreloadChainOnly;
                        parameters.AlwaysDenyAccess = job =>
                        {
                            return !job.IsTemplate  || job.Priority == -1;
                        };

						parameters.AccessRight = AccessRightViewable.MemberSchema.View;
                    })
            );
        }

        /// <summary>
        /// Uses reflection over the public fields of the poco's runtime type whose declared type is
        /// exactly List&lt;Poco.ActionBase&gt;. Properties and fields of other list types are not
        /// visited, and null lists are skipped.
        /// </summary>
        private static void CleanReferences(Poco.JobBase job)
        {
            var jobFields = job.GetType().GetFields()
                .Where(m => m.FieldType == typeof(List<Poco.ActionBase>))
                .Select(m => m.GetValue(job) as List<Poco.ActionBase>)
                .Where(l => l != null)
                .SelectMany(l => l);
            // For each action, the identity fields of the action and of its recipient list are
            // cleared. The served template then carries no IDs of the stored template objects.
            foreach (var action in jobFields)
            {
                action.ID = null;
                action.MasterID = null;
                action.GeminiID = null;

                // Removes the back reference to the template's action sequence.
                action.Sequence_Ref = null;
                if (action.RecipientList != null)
                {
                    action.RecipientList.ID = null;
                    action.RecipientList.MasterID = null;
                    action.RecipientList.GeminiID = null;
                }
            }
        }

        /// <summary>
        /// Serves the one template of a job schema as a fresh poco. The schema must pass the
        /// disallowed check and match exactly one config-chain template by case-insensitive class
        /// name. Otherwise a server error is thrown.
        /// </summary>
        public Task<Poco.JobBase> GetTemplateAsync(string schemaname)
        {
            _schemataManager.CheckForDisallowedSchema(schemaname);

            var foundTemplates = _jobBaseService.GetFiltered(
                GetAllJobTemplatesSelector(),
                parameters =>
                {
                    // The preload uses the schema-specific loader with onCreate false, so chains,
                    // non-template jobs and trailer documents are not added.
                    parameters.IgnoreObjectId = true;
                    parameters.Bulk = PreloadPossibleReferences(schemaname, false);
                    // Accepts an entity only when it sits on the config chain, by any of the three
                    // ID tests, and its class name equals the requested schema name, ignoring
                    // case. For example, a request for "jobwdvirus" matches class name
                    // "JobWDVirus".
                    parameters.AlwaysAllowAccess = e => (e.Chain_RefID == (long)JobChain.Config ||
                                                         e.Chain?.ID == (long)JobChain.Config ||
                                                         e.Chain?.MasterID == (long)JobChain.Config) &&
                                                        string.Equals(e.Schema.ClassName, schemaname,
                                                        StringComparison.InvariantCultureIgnoreCase);
                    // The deny predicate rejects every entity, so which entities are returned
                    // rests only on the allow predicate above.
                    parameters.AlwaysDenyAccess = e => true;
                    parameters.BeforePocoCreation = FillTemplateValues;
                });
            // Zero and several matches are both server errors. The schema must have exactly one
            // template.
            if (foundTemplates.Count == 0)
                throw new ExceptionServerError($"No template found for job schema '{schemaname}'");
            if (foundTemplates.Count > 1)
                throw new ExceptionServerError(
                    $"Found {foundTemplates.Count} templates for job schema '{schemaname}'");

            // Identity fields are cleared on the returned poco after creation; the stored entities
            // are not changed here.
            var realResult = foundTemplates.Entities[0];
            CleanReferences(realResult);

            return Task.FromResult(realResult);
        }

        /// <summary>
        /// includeDependencies switches between the full non-update preload and chain-only
        /// resolving. The result is re-sorted by SortByChain after loading.
        /// </summary>
        public Task<SellenorList<Poco.JobBase>> GetAllAsync(bool includeDependencies = false)
        {
            return Task.FromResult(
                SortByChain(_jobBaseService.GetFiltered(GetJobSorter(),
                    parameters =>
                    {
                        // Records whether the full preload was chosen, because the server-name
                        // hook below is registered only then.
                        var singleTenantAfterPocoCreationHandlerRegistered = false;
                        if (includeDependencies)
                        {
                            parameters.Bulk = PreloadPossibleReferences(false);
                            singleTenantAfterPocoCreationHandlerRegistered = true;
                        }
                        else
                        {
                            parameters.ReferenceResolving = PreloadChainOnly;
                        }

                        parameters.AlwaysDenyAccess = DenyAccess;
                        parameters.AccessRight = AccessRightViewable.MemberSchema.View;

                        // The hook needs both conditions. For example, includeDependencies false
                        // gives no hook even in single-tenant mode, and multi-tenant mode gives no
                        // hook even with includeDependencies true.
                        if (!_webClientConfiguration.MultiTenant & singleTenantAfterPocoCreationHandlerRegistered)
                        {
                            parameters.AfterPocoCreation = SingleTenantAfterPocoCreationHandler;
                        }
                    })));
        }

        /// <summary>
        /// Reads one job with the full non-update preload, the DenyAccess predicate and the view
        /// right. In single-tenant mode the server-name hook is added unconditionally, unlike in
        /// GetAllAsync.
        /// </summary>
        public Task<Poco.JobBase> GetAsync(long id)
        {
            return Task.FromResult(_jobBaseService.GetSingle(id,
                parameters =>
                {
                    parameters.Bulk = PreloadPossibleReferences(false);
                    parameters.AlwaysDenyAccess = DenyAccess;
                    parameters.AccessRight = AccessRightViewable.MemberSchema.View;

                    if (!_webClientConfiguration.MultiTenant)
                    {
                        parameters.AfterPocoCreation = SingleTenantAfterPocoCreationHandler;
                    }
                }));
        }

        /// <summary>
        /// The schema check runs before any poco change. In multi-tenant mode the poco is adjusted
        /// for tenants, and further reset for master tokens, before it reaches the create pipeline.
        /// </summary>
        public Task<Poco.JobBase> CreateAsync(string schemaname, Poco.JobBase job)
        {
            _schemataManager.CheckForDisallowedSchema(schemaname);

            if (_webClientConfiguration.MultiTenant)
            {
                job.ConfigureForMultitenant();

                if (_currentUserService.GetCurrentTokenType() == ObjAccess.Root.TokenType.Master)
                {
                    job.ResetForMasterConfig();
                }
            }

            return Task.FromResult(_jobBaseService.CreateSingle(schemaname, job, parameters =>
            {
                // The onCreate preload adds the template selection, chains and the full
                // non-template job selection. These match what the hooks below look up: the
                // template for FillPredefinedValues, the chain for ResetChain, and priorities for
                // GetNextPriority.
                parameters.Bulk =
                    PreloadPossibleReferences(schemaname, true);
                // The order matters. The name check uses a null ID, so every non-template job
                // counts as a clash. The chain is replaced by ResetChain before GetNextPriority,
                // which filters by that chain. The priority sent by the client is discarded: the
                // job goes after the current highest priority of its chain.
                parameters.AfterEntityExport = e =>
                {
                    CheckForExistingEntity(e, null);
                    FillPredefinedValues(e);
                    ResetChain(e, _currentUserService);
                    e.Priority = GetNextPriority(e, e.Chain);
                };
                // Referenced objects are resolved at this point, so FillTemplateValues can reach
                // the callback program and safe location. CheckLimits and CheckConstraints then
                // run against the job's context.
                parameters.AfterReferencedObjects = e =>
                {
                    FillTemplateValues(e);
                    CheckLimits(e.DBContext);
                    CheckConstraints(e);
                };

                if (!_webClientConfiguration.MultiTenant)
                {
                    parameters.AfterPocoCreation = SingleTenantAfterPocoCreationHandler;
                }
            }));
        }

        /// <summary>
        /// Multi-tenant adjustments happen before the update, as in CreateAsync. Unlike
        /// CreateAsync, no schema check runs and FillTemplateValues is not called.
        /// </summary>
        public Task<Poco.JobBase> UpdateAsync(long id, Poco.JobBase job)
        {
            if (_webClientConfiguration.MultiTenant)
            {
                job.ConfigureForMultitenant();

                if (_currentUserService.GetCurrentTokenType() == ObjAccess.Root.TokenType.Master)
                {
                    job.ResetForMasterConfig();
                }
            }

            // Shared by the hooks below. AfterLoad stores the chain seen when the entity is
            // loaded, and AfterEntityExport compares it with the chain after the client's values
            // are applied.
            TC.ChainBase chainBefore = null;
            return Task.FromResult(_jobBaseService.UpdateSingle(id, job, parameters =>
            {
                // The update preload adds notification templates, locations, external programs,
                // fingerprints, trailer attachments and PDF templates on top of the base
                // references.
                parameters.Bulk = PreloadPossibleReferences(true);
                parameters.AlwaysDenyAccess = DenyAccess;
                parameters.AccessRight = AccessRightEditable.MemberSchema.Edit;
                parameters.AfterLoad = e => { chainBefore = e.Chain; };
                parameters.AfterEntityExport = e =>
                {
                    // The job's own ID is passed, so the job does not clash with its own stored
                    // name.
                    CheckForExistingEntity(e, id);
                    // When the chain has changed, the jobs left behind move up and the job goes to
                    // the end of its new chain. ResetPriorityOfJobsAfterDeleted still sees the old
                    // priority, because the priority is replaced only afterwards. Example:
                    // priority 3 in a chain with 1..5, moved to a chain whose highest priority is
                    // 7, turns the old chain's 4 and 5 into 3 and 4, and the job gets 8.
                    if (chainBefore != e.Chain)
                    {
                        this.ResetPriorityOfJobsAfterDeleted(e, true, chainBefore);
                        e.Priority = GetNextPriority(e, e.Chain);
                    }
                };
                parameters.AfterReferencedObjects = e =>
                {
                    // Unlike create, the chain is not reset here, so a client-supplied chain
                    // change is kept and handled above.
                    CheckLimits(e.DBContext);
                    CheckConstraints(e);
                };
                if (!_webClientConfiguration.MultiTenant)
                {
                    parameters.AfterPocoCreation = SingleTenantAfterPocoCreationHandler;
                }
            }));
        }

        /// <summary>
        /// Tenant limits are checked once for the whole batch, using the first object's context.
        /// col.First() needs at least one object in the collection.
        /// </summary>
        public Task<SellenorList<Poco.JobBase4SetActive>> SetActiveAsync(List<Poco.JobBase4SetActive> jobs)
        {
            return Task.FromResult(_jobBase4SetActiveService.UpdateMulti(jobs, parameters =>
            {
                parameters.ReferenceResolving = PreloadChainOnly;
                parameters.AlwaysDenyAccess = DenyAccess;
                parameters.AccessRight = AccessRightEditable.MemberSchema.Edit;
                parameters.AfterAllObjects = col => CheckLimits(col.First().DBContext);
            }));
        }

        /// <summary>
        /// Each job passing DenyAccess and the delete right is deleted with the same hook as the
        /// single delete. Later jobs in its chain move up by one.
        /// </summary>
        public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids)
        {
            return Task.FromResult(_jobBaseService.DeleteMulti(ids, parameter =>
            {
                // Preloads the dependencies of every job schema, the jobs with the given IDs
                // (OR-bound ID filters) and all non-template jobs, so that priorities can be
                // shifted.
                parameter.Bulk = CreateBulkLoader4Delete(ids);
                parameter.BeforeDelete = e =>
                {
                    // The chain is read before RemoveReferences runs, so the priority shift uses
                    // the chain the job belonged to even if removing references clears it.
                    // Example: deleting priority 2 in a chain with 1..4 turns 3 and 4 into 2 and
                    // 3.
                    var chain = e.Chain;
                    _dependencyManager.RemoveReferences(e);
                    this.ResetPriorityOfJobsAfterDeleted(e, true, chain);
                };
                parameter.AlwaysDenyAccess = DenyAccess;
                parameter.AccessRight = AccessRightRemovable.MemberSchema.Delete;
            }));
        }

        /// <summary>
        /// Single-ID form of the delete above, with the same preload, hook, predicate and right.
        /// </summary>
        public Task DeleteAsync(long id)
        {
            _jobBaseService.DeleteSingle(id, parameter =>
            {
                parameter.Bulk = CreateBulkLoader4Delete(new List<long>() { id });
                parameter.BeforeDelete = e =>
                {
                    var chain = e.Chain;
                    _dependencyManager.RemoveReferences(e);
                    this.ResetPriorityOfJobsAfterDeleted(e, true, chain);
                };
                parameter.AlwaysDenyAccess = DenyAccess;
                parameter.AccessRight = AccessRightRemovable.MemberSchema.Delete;
            });
            return Task.CompletedTask;
        }

        /// <summary>
        /// The submitted priorities must be a permutation of the priorities loaded for the same
        /// jobs. Example: loaded 1, 2, 3 accepts 3, 1, 2. It rejects 1, 1, 3 as a duplicate, and
        /// rejects 1, 2, 4 with "Using extra priority 4". Two new values give "priorities 4, 5".
        /// </summary>
        public Task<SellenorList<Poco.JobBase4Reorder>> ChangeOrderAsync(List<Poco.JobBase4Reorder> items)
        {
#nullable enable
            List<long>? prioritiesBefore = null;

            return Task.FromResult(_jobBase4ReorderService.UpdateMulti(items, parameters =>
            {
                // Loads every JobBase dependency plus tool servers.
                parameters.Bulk = CreateBulkLoaderForAll();
                parameters.AlwaysDenyAccess = DenyAccess;
                // Captured after loading and before the client's priorities are applied, so it
                // holds the stored values.
                parameters.AfterLoadMulti = jobBases => { prioritiesBefore = jobBases.Select(j => j.Priority).ToList(); };
                parameters.AfterAllObjects = jobBases =>
                {
                    var priorities = jobBases.Select(j => j.Priority).ToList();
                    // Distinct shrinks the count only when two jobs share a priority.
                    if (priorities.Distinct().Count() != priorities.Count)
                    {
                        throw new ExceptionBadRequest("Duplicate priority value");
                    }

                    // Except is set-based: it lists each submitted value that is absent from the
                    // stored ones.
                    var addedPriorities = priorities.Except(prioritiesBefore).ToList();
                    if (addedPriorities.Count != 0)
                    {
                        var plural = addedPriorities.Count == 1 ? "y" : "ies";
                        throw new ExceptionBadRequest($"Using extra priorit{plural} {string.Join(", ", addedPriorities)}");
                    }
                };
            }));
#nullable disable
        }

        /// <summary>
        /// Builds an unsaved action of the named schema. The input is a schema name, optionally
        /// followed by ":" and a parameter. Only notification actions use the parameter, and they
        /// require it.
        /// </summary>
        public Task<Poco.ActionBase> GetJobActionTemplateAsync(string schemanameAndParam)
        {
            // Empty parts are kept, so "name:" yields an empty parameter, which matches no
            // recipient type and is rejected below. For "a:b:c", Last() takes "c".
            var schemanameAndParamParts = schemanameAndParam.Split(new[] { ":" }, StringSplitOptions.None);
            var schemaname = schemanameAndParamParts[0];
            if (!_schemataManager.TryGetActionSchemata(schemaname, out var actionSchemata))
            {
                throw new ExceptionNotFound($"Action schema '{schemaname}' was not found");
            }

            string param = null as string;
            if (actionSchemata.ClassName == ActionNotification.ClassSchema.ClassName)
            {
                if (schemanameAndParamParts.Length < 2)
                {
                    throw new ExceptionBadRequest("Action param for notification action was not found");
                }

                param = schemanameAndParamParts.Last();
            }

            // The read-only context resolves dependent schemata, so loaded special address lists
            // come with their related objects.
            var readOnlyRefRes = GetReferenceResolvingForNotificationTemplates();

            var readOnlyContext = _transactionFactory.CreateReadonlyContextTC(readOnlyRefRes);
            // The new action and its helper objects are built in a separate context from
            // SellenorDBDatabase.CreateMemoryContext. The read-only context is only read from.
            var outputContext = SellenorDBDatabase.CreateMemoryContext();
            var action = Poco.Services.CreateEntityBySchema<ActionBase>(outputContext, actionSchemata);
            // Throws a server error when the schemata manager has no default order for this action
            // schema.
            FillDefaultActionOrder(action);

            AddressListSpecial specialAddressList = null;
            switch (action)
            {
                case ActionNotification actionNotification:
                    outputContext.UpdateEntity(action);
                    // The parameter is compared to enum names ignoring case, so "mailsender"
                    // selects MailSender. MailRecipients, MailSender and Others each get a wrapper
                    // recipient list holding the matching special list; Others uses the All list.
                    // Administrator only sets the recipient type, with no list.
                    if (EqualsIgnoreCase(param, Root.NotificationRecipient.MailRecipients))
                    {
                        specialAddressList = SetOutputRecipientList(readOnlyContext, outputContext, actionNotification,
                            Root.NotificationRecipient.MailRecipients, Root.SpecialAddressList.MailRecipients);
                    }
                    else if (EqualsIgnoreCase(param, Root.NotificationRecipient.MailSender))
                    {
                        specialAddressList = SetOutputRecipientList(readOnlyContext, outputContext, actionNotification,
                            Root.NotificationRecipient.MailSender, Root.SpecialAddressList.MailSender);
                    }
                    else if (EqualsIgnoreCase(param, Root.NotificationRecipient.Others))
                    {
                        specialAddressList = SetOutputRecipientList(readOnlyContext, outputContext, actionNotification,
                            Root.NotificationRecipient.Others, Root.SpecialAddressList.All);
                    }
                    else if (EqualsIgnoreCase(param, Root.NotificationRecipient.Administrator))
                    {
                        actionNotification.RecipientsType = (long)Root.NotificationRecipient.Administrator;
                    }
                    else
                    {
                        throw new ExceptionBadRequest(
                            $"Notification action parameter '{param}' is not supported.");
                    }

                    break;
                case ActionRunExternalProgram actionRunExternalProgram:
                    // A run-program action gets a new EPRun application entity in the output
                    // context.
                    var application = Poco.Services.CreateEntity<EPRun>(outputContext);
                    outputContext.UpdateEntity(application);
                    actionRunExternalProgram.ACRunApplication = application;
                    break;
            }

            var output = new Poco.ActionBase();
            // The action is converted to a poco before the UI flags and recipient collections are
            // set on the output.
            output.Fill(action, true);

            // Both flags are computed from the built action, so they depend on the recipient type
            // chosen above.
            output.IsRemovable = !IsNonRemovableAction(action);
            output.IsUnique = IsUniqueAction(action);
            // Notification and reroute actions get empty recipient collections. A notification
            // with a special list gets one reference to it by ObjectID and display name; an
            // administrator notification stays with an empty list.
            if (action is ActionNotification || action is ActionReRoute)
            {
                output.RecipientALs = new List<Poco.AddressListBase.ReferenceObject>();
                output.RecipientItems = new List<Poco.AddressListPatternItem>();
                if (action is ActionNotification && specialAddressList != null)
                {
                    output.RecipientALs.Add(new Poco.AddressListBase.ReferenceObject()
                    {
                        ObjectID = specialAddressList.ObjectID,
                        DisplayName = specialAddressList.DisplayName
                    });
                }
            }

            return Task.FromResult(output);
        }

        /// <summary>
        /// Sets the recipient type and loads the special address list of the given type from the
        /// read-only context. The list is copied into the output context and wrapped as the only
        /// child of a new AddressList, which becomes the action's recipient list. Returns the copy.
        /// CheckNotificationActionValidity checks for exactly this one-child structure.
        /// </summary>
        private static AddressListSpecial SetOutputRecipientList(SellenorDBContext readOnlyContext, SellenorDBContext outputContext,
            ActionNotification actionNotification, Root.NotificationRecipient notificationRecipientType,
            Root.SpecialAddressList specialAddressListType)
        {
            actionNotification.RecipientsType = (long)notificationRecipientType;
            readOnlyContext.LoadEntityBySELong(out AddressListSpecial specialAddressList,
                AddressListSpecial.MemberSchema.SpecialType, (long)specialAddressListType);
            specialAddressList =
                Contexts.CopyToContext(outputContext, specialAddressList, 3, true);
            var child = Poco.Services.CreateEntity<AddressList>(outputContext);
            outputContext.UpdateEntity(child);
            actionNotification.RecipientList = child;
            child.ChildrenList = new SellenorDBCollection<AddressListBase>(specialAddressList);
            return specialAddressList;
        }

        /// <summary>
        /// Compares against the enum member's name, ignoring case. A null string never equals a
        /// name.
        /// </summary>
        private static bool EqualsIgnoreCase(string str, Enum enumValue)
        {
            return string.Equals(str, enumValue.ToString(), StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Returns every location the location service yields, with no filter or sort, as reference
        /// objects.
        /// </summary>
        public Task<IEnumerable<Poco.LocationBase.ReferenceObject>> GetAvailableLocationsAsync()
        {
            return Task.FromResult(_locationBaseServices.GetAll().Entities.Select(e => new Poco.LocationBase.ReferenceObject(e)));
        }

        /// <summary>
        /// The notification type must be valid. When it is the job-type template type, jobType must
        /// be present and valid. A jobType given with any other notification type is not validated
        /// but still filters the result. Results are sorted by display name.
        /// </summary>
        public Task<IEnumerable<Poco.NotificationTPL.ReferenceObject>> GetAvailableNotificationsAsync(long notificationType,
            long? jobType = null)
        {
            if (!Root.ValidateTemplateType(notificationType))
            {
                throw new ExceptionBadRequest($"Unknown notification type '{notificationType}'");
            }

            if (notificationType == (long)Root.TemplateType.JobType)
            {
                if (jobType == null || !Root.ValidateJobTypes((long)jobType))
                {
                    // A null jobType renders as an empty string, giving "Unknown job type ''".
                    throw new ExceptionBadRequest("Unknown job type '" + jobType + "'");
                }
            }

            SellenorDBSelector sel = new SellenorDBSelector();
            sel.AddNode(SellenorDBSort.S(NotificationTPL.MemberSchema.DisplayName, true));
            sel.AddNode(SellenorDBFilter.F(NotificationTPL.MemberSchema.NotificationType, notificationType));

            if (jobType.HasValue)
            {
                sel.AddNode(SellenorDBFilter.F(NotificationTPL.MemberSchema.JobType, jobType.Value));
            }


            // The parameters callback is empty, so no extra predicate or access right is set for
            // this read.
            return Task.FromResult(_notificationTplServices.GetFiltered(sel, parameters => { }).Entities.Select(
                poco =>
                {
                    return new Poco.NotificationTPL.ReferenceObject()
                    {
                        ObjectID = poco.ID,
                        DisplayName = poco.DisplayName
                    };
                }));
        }

        /// <summary>
        /// Copy-to-location, subject-extension and notification actions addressed to mail
        /// recipients, the sender or others are non-removable. Administrator notifications and all
        /// other action types are removable.
        /// </summary>
        private static bool IsNonRemovableAction(ActionBase action)
        {
            return action is ActionCopyToLocation ||
                   action is ActionSubjectExtension ||
                   (action as ActionNotification)?.RecipientsType == (long)Root.NotificationRecipient.MailRecipients ||
                   (action as ActionNotification)?.RecipientsType == (long)Root.NotificationRecipient.MailSender ||
                   (action as ActionNotification)?.RecipientsType == (long)Root.NotificationRecipient.Others;
        }

        /// <summary>
        /// Every non-removable action is also unique. Delete, copy-to-mailbox and user-list actions
        /// are unique as well, though removable.
        /// </summary>
        private static bool IsUniqueAction(ActionBase action)
        {
            return IsNonRemovableAction(action) ||
                   action is ActionDelete ||
                   action is ActionCopyToMailbox ||
                   action is ActionUserlist;
        }

        private static ReferenceResolving GetReferenceResolvingForNotificationTemplates()
        {
            return new ReferenceResolving()
            {
                UseDependentSchemata = true
            };
        }

        /// <summary>
        /// Looks the order up by the action's schema object and writes it into the action. A schema
        /// without an entry throws a server error.
        /// </summary>
        private void FillDefaultActionOrder(ActionBase action)
        {
            SellenorRFLSchema schema = action.Schema;
            if (!_schemataManager.ActionOrders.TryGetValue(schema, out var defaultActionOrder))
            {
                throw new ExceptionServerError($"Order for action schema {schema.ClassName} is not defined.");
            }

            action.Order = defaultActionOrder;
        }

        /// <summary>
        /// Dependencies of the JobBase schema plus tool servers, used by ChangeOrderAsync.
        /// </summary>
        private BulkLoaderRemoting CreateBulkLoaderForAll()
        {
            var dependencies = new BulkLoaderRemoting()
            {
                Dependencies = { _dependencyManager.ForSchema<JobBase>() }
            };
            dependencies.Add(ToolServer.ClassSchema);
            return dependencies;
        }

        /// <summary>
        /// Closes the gap left at job.Priority in the given chain: every non-template job there
        /// with a higher priority moves down by one and is updated. It is used for deletes and for
        /// chain changes. chain must not be null, because its ObjectID is read.
        /// </summary>
        public void ResetPriorityOfJobsAfterDeleted(JobBase job, bool cachedOnly, ChainBase chain)
        {
            SellenorDBContext context = job.DBContext;
            SellenorDBSelector sel = GetJobSorter();
            sel.AddNode(SellenorDBFilter.F(JobBase.MemberSchema.Chain, chain.ObjectID));
            sel.AddNode(SellenorDBFilter.F(JobBase.MemberSchema.IsTemplate, false));
            sel.AddNode(SellenorDBFilter.F(JobBase.MemberSchema.Priority, job.Priority, SellenorDBFilter.Compare.GT));

            SellenorDBCollection<JobBase> coll;
            // Only the load runs inside the CachedOnly scope, with the caller's flag. The updates
            // below run after the scope is disposed.
            using (new SellenorDBContext.CachedOnly(context, cachedOnly))
            {
                context.LoadEntities(out coll, sel);
            }

            // Example: removing priority 2 from 1, 2, 3, 4 loads 3 and 4 and writes them back as 2
            // and 3.
            foreach (JobBase col in coll)
            {
                col.Priority = col.Priority - 1;
                context.UpdateEntity(col);
            }
        }

        /// <summary>
        /// Combines the dependency descriptions of every job schema with two JobBase selections:
        /// the requested IDs and all non-template jobs. With an empty ID list the OR selector has
        /// no nodes.
        /// </summary>
        private BulkLoaderRemoting CreateBulkLoader4Delete(IEnumerable<long> ids)
        {
            var bulk = new BulkLoaderRemoting();
            bulk.Dependencies.AddRange(_schemataManager.JobSchemata
                .Select(schema => _dependencyManager.ForSchema(schema.ClassName)));

            var selector = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
            selector.AddNodes(
                ids.Select(id => SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, id))
            );
            bulk.Add(JobBase.ClassSchema, selector);
            bulk.Add(JobBase.ClassSchema, SelectAllNonTemplateJobs());
            return bulk;
        }

        /// <summary>
        /// Whatever engine the client sent is replaced by the context's single EPOfficeAnalyzer
        /// instance.
        /// </summary>
        private void SetOfficeAnalyzerEngine(JobWDCleanMacro job)
        {
            job.Engine = Contexts.GetSingleInstance<EPOfficeAnalyzer>(job.DBContext);
        }

        /// <summary>
        /// Type-specific adjustments run first. Trailer properties are normalized and
        /// macro-cleaning jobs get the analyzer engine. Then the active actions are checked, and
        /// the generated validator runs last, so it sees the adjusted values. Any failure throws
        /// and stops the create or update.
        /// </summary>
        private void CheckConstraints(JobBase job)
        {
            switch (job)
            {
                case JobTrailer jobtr:
                    CheckPropertiesTrailer(jobtr);
                    break;
                case JobWDCleanMacro jobwm:
                    SetOfficeAnalyzerEngine(jobwm);
                    break;
            }

            CheckActionSequences(job);
            _geminiValidatorFactory.CreateValidator(job).ValidateAndThrowNonGeneric(job);
        }

        /// <summary>
        /// Only active actions are checked. An inactive action passes even if its settings are
        /// incomplete or it does not fit the job type.
        /// </summary>
        private void CheckActionSequences(JobBase job)
        {
            foreach (KeyValuePair<SellenorRFLSchemaElement, ActionSequence> actionsKvp in GetActionSequences(job))
            {
                var actions = actionsKvp.Value;
                var actionList = actions.Action.Where(action => action.Active);
                CheckActiveActions(job, actionsKvp.Key, actionList);
            }
        }

        /// <summary>
        /// The dependency object for the job's schema must implement IObjectDependency, or the cast
        /// throws. The key of each entry is the schema element holding the sequence, and its
        /// ColumnName prefixes every error message.
        /// </summary>
        private IDictionary<SellenorRFLSchemaElement, ActionSequence> GetActionSequences(JobBase job)
        {
            return ((MelvoRa.Gemini.Dependencies.IObjectDependency)_dependencyManager.ForSchema(job.Schema))
                .GetSingleRelationObjectsBySchema<ActionSequence>(job);
        }

        /// <summary>
        /// Works as an allow-list: an action type with no matching case, or whose when-guard fails,
        /// reaches default and is rejected. Copy-to-mailbox, reroute, user list, X-header and
        /// remove-header pass only in transport jobs; replace-item passes only in non-transport
        /// jobs. For example, an active X-header action in a non-transport job fails with "Invalid
        /// action".
        /// </summary>
        private static void CheckActiveActions(JobBase job, SellenorRFLSchemaElement se, IEnumerable<ActionBase> actionList)
        {
            var isTransportJob = job.IsTransportJob();
            foreach (var action in actionList)
            {
                switch (action)
                {
                    // A copy-to-location action needs a target location. A subject extension type
                    // other than None needs non-blank extension text, and appending an X-header
                    // needs a non-blank header name.
                    case ActionCopyToLocation actionCopyToLocation:
                        if (actionCopyToLocation.ACLocation == null)
                        {
                            throw new ExceptionBadRequest(
                                $"[{se.ColumnName}] Must set location to copy to in {nameof(ActionCopyToLocation)} (" +
                                $"#{actionCopyToLocation.ObjectID})");
                        }

                        if (actionCopyToLocation.SubjectExtensionType != (long)Root.ExtensionType.None &&
                            string.IsNullOrWhiteSpace(actionCopyToLocation.SubjectExtension))
                        {
                            throw new ExceptionBadRequest(
                                $"[{se.ColumnName}] Must set {nameof(ActionCopyToLocation.SubjectExtension)} when " +
                                $"{nameof(ActionCopyToLocation.SubjectExtensionType)} is {nameof(Root.ExtensionType.None)} in " +
                                $"{nameof(ActionCopyToLocation)} (" +
                                $"#{actionCopyToLocation.ObjectID})");
                        }

                        if (actionCopyToLocation.AppendXHeader &&
                            string.IsNullOrWhiteSpace(actionCopyToLocation.XHeaderName))
                        {
                            throw new ExceptionBadRequest(
                                $"[{se.ColumnName}] Must set {nameof(ActionCopyToLocation.XHeaderName)} when " +
                                $"{nameof(ActionCopyToLocation.AppendXHeader)} is set in " +
                                $"{nameof(ActionCopyToLocation)} (#{actionCopyToLocation.ObjectID})");
                        }

                        break;
                    // Checks the custom folder name when a custom folder is used. It also
                    // validates the folder type, extension type, replace method and target mailbox
                    // codes, and needs extension text when the extension type is not None.
                    case ActionCopyToMailbox actionCopyToMailbox when (actionCopyToMailbox != null && isTransportJob):
                        if (actionCopyToMailbox.UseCustomFolder && string.IsNullOrEmpty(actionCopyToMailbox.CustomFolderName))
                        {
                            throw new ExceptionBadRequest(
                                $"[{se.ColumnName}] Custom folder must be set, if selected in " +
                                $"{nameof(ActionCopyToMailbox)} " +
                                $"(#{actionCopyToMailbox.ObjectID})");
                        }

                        if (!Root.ValidateCopyToMbxCustomFolderType(actionCopyToMailbox.CustomFolderType))
                        {
                            throw new ExceptionBadRequest(
                                $"[{se.ColumnName}] Invalid valus {actionCopyToMailbox.CustomFolderType} for " +
                                $"CutomFolderType in {nameof(ActionCopyToMailbox)} " +
                                $"(#{actionCopyToMailbox.ObjectID})");
                        }

                        if (!Root.ValidateExtensionType(actionCopyToMailbox.SubjectExtensionType))
                        {
                            throw new ExceptionBadRequest(
                                $"[{se.ColumnName}] Invalid valus {actionCopyToMailbox.SubjectExtensionType} for " +
                                $"SubjectExtensionType in {nameof(ActionCopyToMailbox)} " +
                                $"(#{actionCopyToMailbox.ObjectID})");
                        }

                        if (actionCopyToMailbox.SubjectExtensionType != (long)Root.ExtensionType.None &&
                            string.IsNullOrEmpty(actionCopyToMailbox.SubjectExtension))
                        {
                            throw new ExceptionBadRequest(
                                $"[{se.ColumnName}] Subject extension must be set, if selected in " +
                                $"{nameof(ActionCopyToMailbox)} " +
                                $"(#{actionCopyToMailbox.ObjectID})");
                        }

                        if (!Root.ValidateCopyToMbxReplaceMethod(actionCopyToMailbox.ReplaceMethod))
                        {
                            throw new ExceptionBadRequest(
                                $"[{se.ColumnName}] Invalid value {actionCopyToMailbox.ReplaceMethod} for ReplaceMethode");
                        }

                        if (!Root.ValidateSenderMailbox(actionCopyToMailbox.TargetMailbox))
                        {
                            throw new ExceptionBadRequest(
                                $"[{se.ColumnName}] Invalid value {actionCopyToMailbox.TargetMailbox} for TargetMailbox");
                        }

                        break;
                    // A delete action's What code must be valid. Any value other than deleting the
                    // mail is allowed only for the listed checker, fingerprint, size, PDF,
                    // URL-scan and virus job types.
                    case ActionDelete actionDelete when (actionDelete != null):
                        if (!Root.ValidateDelete(actionDelete.What))
                        {
                            throw new ExceptionBadRequest(
                                $"[{se.ColumnName}] Invalid value {actionDelete.What} in {nameof(ActionDelete)} (#{actionDelete.ObjectID})");
                        }

                        if (actionDelete.What != (long)Root.Delete.Mail &&
                            !(job is JobWDChecker || job is JobWDFP || job is JobWDFPSize || job is JobWDMailSize ||
                              job is JobWDPdfProtect || job is JobWDUrlScan || job is JobWDVirus || job is JobWDVirusFP ||
                              job is JobWDVirusAdvanced || job is JobWDVirusSandbox))
                        {
                            throw new ExceptionBadRequest(
                                $"[{se.ColumnName}] Must use value {(long)Root.Delete.Mail} " +
                                $"in {nameof(ActionDelete)} (#{actionDelete.ObjectID})");
                        }

                        break;
                    case ActionEventLog actionEventLog when (actionEventLog != null):
                        if (!Root.ValidateEventlogActionLevel(actionEventLog.EventLevel))
                        {
                            throw new ExceptionBadRequest(
                                $"[{se.ColumnName}] Invalid value {actionEventLog.EventLevel} for EventLevel in {nameof(ActionEventLog)} (#{actionEventLog.ObjectID})");
                        }

                        // Accepts event numbers 1 to 10 inclusive; 0 and 11 are rejected.
                        if (actionEventLog.EventNumber < 1 || actionEventLog.EventNumber > 10)
                        {
                            throw new ExceptionBadRequest(
                                $"[{se.ColumnName}] Invalid event number (must be in range 1..10) " +
                                $"in {nameof(ActionEventLog)} (#{actionEventLog.ObjectID})");
                        }

                        if (string.IsNullOrEmpty(actionEventLog.EventText))
                        {
                            throw new ExceptionBadRequest($"[{se.ColumnName}] Must set event text in " +
                                                          $"{nameof(ActionEventLog)} (#{actionEventLog.ObjectID})");
                        }

                        break;
                    case ActionMailTag actionMailTag when (actionMailTag != null):
                        if (string.IsNullOrEmpty(actionMailTag.TagName) || string.IsNullOrEmpty(actionMailTag.TagValue))
                        {
                            throw new ExceptionBadRequest(
                                $"[{se.ColumnName}] Must set both name and value in {nameof(ActionMailTag)} (#{actionMailTag.ObjectID})");
                        }

                        break;
                    case ActionNotification actionNotification:
                        // The three special recipient types need the one-special-list structure.
                        // Administrator needs its own recipient list with non-blank patterns or at
                        // least one child list. Any other recipient type is rejected.
                        switch (actionNotification.RecipientsType)
                        {
                            case (long)Root.NotificationRecipient.MailRecipients:
                                CheckNotificationActionValidity(se, actionNotification,
                                    Root.NotificationRecipient.MailRecipients, Root.SpecialAddressList.MailRecipients);
                                break;
                            case (long)Root.NotificationRecipient.MailSender:
                                CheckNotificationActionValidity(se, actionNotification, Root.NotificationRecipient.MailSender,
                                    Root.SpecialAddressList.MailSender);
                                break;
                            case (long)Root.NotificationRecipient.Others:
                                CheckNotificationActionValidity(se, actionNotification,
                                    Root.NotificationRecipient.Others, Root.SpecialAddressList.All);
                                break;
                            case (long)Root.NotificationRecipient.Administrator:
                                if (actionNotification.RecipientList == null)
                                {
                                    throw new ExceptionBadRequest(
                                        $"[{se.ColumnName}] Must have {nameof(AddressList)} object set in " +
                                        $"'{nameof(ActionNotification.RecipientList)}' of " +
                                        $"{nameof(ActionNotification)} (#{actionNotification.ObjectID})");
                                }

                                if (string.IsNullOrWhiteSpace(actionNotification.RecipientList.Patterns) &&
                                    actionNotification.RecipientList.ChildrenList.Count == 0)
                                {
                                    throw new ExceptionBadRequest(
                                        $"[{se.ColumnName}] Must set addresses or address lists in " +
                                        $"{nameof(ActionNotification)} (#{actionNotification.ObjectID})");
                                }

                                break;
                            default:
                                throw new ExceptionBadRequest(
                                    $"[{se.ColumnName}] Invalid RecipientsType {actionNotification.RecipientsType} in " +
                                    $"{nameof(ActionNotification)} (#{actionNotification.ObjectID})");
                        }

                        break;
                    case ActionReplaceItem actionReplaceItem when (actionReplaceItem != null && !isTransportJob):
                        if (string.IsNullOrEmpty(actionReplaceItem.NewContent))
                        {
                            throw new ExceptionBadRequest(
                                $"[{se.ColumnName}] Must set new content in " +
                                $"{nameof(ActionReplaceItem)} (#{actionReplaceItem.ObjectID})");
                        }

                        break;
                    // A reroute needs a recipient list with non-blank patterns or child lists. A
                    // pattern string of only spaces counts as empty. Every child list must be an
                    // AddressListGlobal that is extensible.
                    case ActionReRoute actionReRoute when (actionReRoute != null && isTransportJob):
                        if (actionReRoute.RecipientList == null)
                        {
                            throw new ExceptionBadRequest(
                                $"[{se.ColumnName}] Must have {nameof(AddressList)} object set in " +
                                $"'{nameof(ActionReRoute.RecipientList)}' of " +
                                $"{nameof(ActionReRoute)} (#{actionReRoute.ObjectID})");
                        }

                        if (string.IsNullOrWhiteSpace(actionReRoute.RecipientList.Patterns) &&
                            actionReRoute.RecipientList.ChildrenList.Count == 0)
                        {
                            throw new ExceptionBadRequest(
                                $"[{se.ColumnName}] Must set addresses or address lists in " +
                                $"{nameof(ActionReRoute)} (#{actionReRoute.ObjectID})");
                        }


                        foreach (var childAlb in actionReRoute.RecipientList.ChildrenList)
                        {
                            if (!(childAlb is AddressListGlobal))
                            {
                                throw new ExceptionBadRequest(
                                    $"[{se.ColumnName}] Address lists have to be of type " +
                                    $"'AddressListGloabl' in " +
                                    $"{nameof(ActionReRoute)} (#{actionReRoute.ObjectID})");
                            }

                            if (!(childAlb as AddressListGlobal).IsExtensible)
                            {
                                throw new ExceptionBadRequest(
                                    $"[{se.ColumnName}] Address lists needs to be extensible in " +
                                    $"{nameof(ActionReRoute)} (#{actionReRoute.ObjectID})");
                            }
                        }

                        break;
                    // The external program must exist and have a non-empty display name and path,
                    // and a timeout above zero. For example, TimeOut 0 is rejected.
                    case ActionRunExternalProgram actionRunExternalProgram:
                        if (actionRunExternalProgram.ACRunApplication == null)
                        {
                            throw new ExceptionBadRequest(
                                $"[{se.ColumnName}] Must have {nameof(ExternalProgram)} object " +
                                $"set in " +
                                $"'{nameof(ActionRunExternalProgram.ACRunApplication)}' of " +
                                $"{nameof(ActionRunExternalProgram)} (#{actionRunExternalProgram.ObjectID})");
                        }

                        if (string.IsNullOrEmpty(actionRunExternalProgram.ACRunApplication.DisplayName) ||
                            string.IsNullOrEmpty(actionRunExternalProgram.ACRunApplication.PathFilename) ||
                            actionRunExternalProgram.ACRunApplication.TimeOut <= 0)
                        {
                            throw new ExceptionBadRequest(
                                $"[{se.ColumnName}] Must have " +
                                $"'{nameof(ExternalProgram.DisplayName)}', " +
                                $"'{nameof(ExternalProgram.PathFilename)}' and " +
                                $"'{nameof(ExternalProgram.TimeOut)}'>0 " +
                                $"set in {nameof(ActionRunExternalProgram)} " +
                                $"(#{actionRunExternalProgram.ObjectID})");
                        }

                        break;
                    // Stop-processing actions are accepted in any job with no further checks.
                    case ActionStopProcessing _:
                        break;
                    // The extension type must not be None, and the extension text must be
                    // non-empty.
                    case ActionSubjectExtension actionSubjectExtension when (actionSubjectExtension != null):
                        if (actionSubjectExtension.SubjectExtensionType == (long)Root.ExtensionType.None)
                        {
                            throw new ExceptionBadRequest(
                                $"[{se.ColumnName}] Must set subject extension type to either 'Prepend' or 'Append' ('UserDefined') in " +
                                $"{nameof(ActionSubjectExtension)} (#{actionSubjectExtension.ObjectID})");
                        }

                        if (string.IsNullOrEmpty(actionSubjectExtension.SubjectExtension))
                        {
                            throw new ExceptionBadRequest(
                                $"[{se.ColumnName}] Must set subject extension in {nameof(ActionSubjectExtension)} (#{actionSubjectExtension.ObjectID})");
                        }

                        break;
                    // User-list actions in transport jobs are accepted without field checks.
                    case ActionUserlist actionUserlist when (actionUserlist != null && isTransportJob):
                        break;
                    case ActionXHeader actionXHeader when (actionXHeader != null && isTransportJob):
                        if (string.IsNullOrEmpty(actionXHeader.TagName) || string.IsNullOrEmpty(actionXHeader.TagValue))
                        {
                            throw new ExceptionBadRequest(
                                $"[{se.ColumnName}] Must set header name (TagName) and value (TagValue) in " +
                                $"{nameof(ActionXHeader)} (#{actionXHeader.ObjectID})");
                        }

                        break;
                    case ActionRemoveHeader actionRemoveHeader when (actionRemoveHeader != null && isTransportJob):
                        if (string.IsNullOrEmpty(actionRemoveHeader.TagName))
                        {
                            throw new ExceptionBadRequest(
                                $"[{se.ColumnName}] Must set header name (TagName) in " +
                                $"{nameof(ActionRemoveHeader)} (#{actionRemoveHeader.ObjectID})");
                        }

                        break;
                    default:
                        throw new ExceptionBadRequest(
                            $"[{se.ColumnName}] Invalid action {action.Schema.ClassName} for job '{job.DisplayName}'");
                }
            }
        }

        /// <summary>
        /// The recipient list must exist and hold exactly one child, and that child must be an
        /// AddressListSpecial of the given special type. A null action, null list or null children
        /// collection fails with the same message as a wrong child count.
        /// </summary>
        private static void CheckNotificationActionValidity(SellenorRFLSchemaElement se,
            ActionNotification actionNotification, Root.NotificationRecipient notType, Root.SpecialAddressList alType)
        {
            SellenorDBCollection<AddressListBase> childrenList = actionNotification?.RecipientList?.ChildrenList;
            if (childrenList == null || childrenList.Count != 1)
            {
                throw new ExceptionBadRequest(
                    $"[{se.ColumnName}] {nameof(ActionNotification)} to {notType} must " +
                    $"contain single address list");
            }

            if (!(childrenList[0] is AddressListSpecial addressListSpecial) ||
                addressListSpecial.SpecialType != (long)alType)
            {
                throw new ExceptionBadRequest(
                    $"[{se.ColumnName}] {nameof(ActionNotification)} to {notType} must " +
                    $"contain single address list reference to {alType}");
            }
        }


        /// <summary>
        /// Adjusts the job instead of rejecting it. A variable-position trailer with pattern search
        /// forces append-on-error, and the checked subject extension type is always reset to None.
        /// </summary>
        private static void CheckPropertiesTrailer(JobTrailer jobtr)
        {
            if (jobtr.TextPosition == (long)Root.TrailerPosition.Variable && jobtr.FindPatterns &&
                !jobtr.AppendTrailersOnError)
            {
                jobtr.AppendTrailersOnError = true;
            }

            if (jobtr.SubjExtCheckedType != (long)Root.ExtensionType.None)
            {
                jobtr.SubjExtCheckedType = (long)Root.ExtensionType.None;
            }
        }

        /// <summary>
        /// Tenant job limits are checked only for tenant tokens; other token types are not limited
        /// here.
        /// </summary>
        public void CheckLimits(SellenorDBContext context)
        {
            if (_currentUserService.GetCurrentUser().TokenType == ObjAccess.Root.TokenType.Tenant)
            {
                TenantConfigurationLimits.CheckJobsForCurrentTenant(context, _currentUserService, _tenantService);
            }
        }

        /// <summary>
        /// Display names must be unique among non-template jobs only, so a job may share its name
        /// with a template. objectid excludes that one stored job from the check; null, as on
        /// create, excludes none.
        /// </summary>
        public void CheckForExistingEntity(JobBase job, long? objectid)
        {
            SellenorDBFilter f = new SellenorDBFilter(SellenorDBFilter.Binding.AND);

            f.AddFilterNode(SellenorDBFilter.F(JobBase.MemberSchema.IsTemplate, false));

            job.DBContext.CheckForExistingEntity(new SellenorDBField(JobBase.MemberSchema.DisplayName, job.DisplayName), f,
                objectid);
        }


        /// <summary>
        /// Calls CopyData of the EntryCondition member with the job and the single config-chain
        /// template of the job's schema. It throws a server error when that schema has no template
        /// or several.
        /// </summary>
        public void FillPredefinedValues(JobBase job)
        {
            JobBase template = GetTemplateGemini(job.DBContext, job.Schema.ClassName);
            JobBase.MemberSchema.EntryCondition.CopyData(job, template);
        }

        /// <summary>
        /// The schema is looked up by class name; the result of FindSchemaByClassName is not
        /// checked before use. Loaded templates are narrowed to the config chain, by the same three
        /// ID tests as GetTemplateAsync, and to entities for which Entities.IsOfSchema holds. The
        /// result must contain exactly one match.
        /// </summary>
        private static JobBase GetTemplateGemini(SellenorDBContext ctx, string schemaname)
        {
            ctx.SchemaSet.FindSchemaByClassName(schemaname, out SellenorRFLSchema schema);
            var foundTemplates = ctx.LoadEntitiesBySchema(schema,
                GetAllJobTemplatesSelector(), true)
                .Select(e => (JobBase)e)
                .Where(e => (e.Chain_RefID == (long)JobChain.Config ||
                             e.Chain?.ID == (long)JobChain.Config ||
                             e.Chain?.MasterID == (long)JobChain.Config) &&
                            Entities.IsOfSchema(e, schema))
                .ToList();
            if (!foundTemplates.Any())
            {
                throw new ExceptionServerError($"No template found for job schema '{schemaname}'");
            }

            var count = foundTemplates.Count;
            if (count > 1)
            {
                throw new ExceptionServerError($"Found {count} templates for job schema '{schemaname}'");
            }

            return foundTemplates[0];
        }


        /// <summary>
        /// Returns one more than the highest priority at or above -1 among the other non-template
        /// jobs, limited to the given chain when one is passed. Example: priorities 1, 2 and 5 give
        /// 6. A chain whose only other job has priority -1 gives 0, and a chain with no other jobs
        /// gives 1.
        /// </summary>
        public long GetNextPriority(SellenorDBEntity entity, ChainBase chain)
        {
            SellenorDBContext ctx = entity.DBContext;
            SellenorDBSelector sel = SelectHighestPriority();
            // Every job but the given entity itself is considered, whatever its ID.
            sel.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, entity.ObjectID, SellenorDBFilter.Compare.NE));
            // A null chain applies no chain filter, so the highest priority across all chains is
            // used.
            if (chain != null)
            {
                sel.AddNode(SellenorDBFilter.F(JobBase.MemberSchema.Chain, chain.ObjectID));
            }

            ctx.LoadEntities(out SellenorDBCollection<JobBase> coll, sel);
            if (coll.Count != 0)
            {
                return coll[0].Priority + 1;
            }

            return 1;
        }

        /// <summary>
        /// Limit 1 with a descending priority sort returns only the highest-priority non-template
        /// job with priority at or above -1.
        /// </summary>
        private static SellenorDBSelector SelectHighestPriority()
        {
            var sel = new SellenorDBSelector { Limit = 1 };
            sel.AddNode(SellenorDBFilter.F(JobBase.MemberSchema.IsTemplate, false));
            sel.AddNode(
                SellenorDBFilter.F(JobBase.MemberSchema.Priority, -1,
                    SellenorDBFilter.Compare.GE));
            sel.AddNode(SellenorDBSort.S(JobBase.MemberSchema.Priority, false)); //Sorting in descending order
            return sel;
        }

        /// <summary>
        /// Whatever chain the client sent is replaced. Config users get the context's single
        /// ChainMasterTrsprtAft instance. All other users get the chain with the transport chain
        /// ID, loaded from the job's context.
        /// </summary>
        public void ResetChain(JobBase job, ICurrentUserService currentUserService)
        {
            if (currentUserService == null) throw new ArgumentNullException(nameof(currentUserService));

            if (currentUserService.GetCurrentUser().IsConfig())
            {
                job.Chain =
                    Contexts.GetSingleInstance<ChainMasterTrsprtAft>(job.DBContext);
            }
            else
            {
                job.DBContext.LoadEntityByID<ChainTransport>(out ChainTransport chainTransport,
                    (long)JobChain.Transport);
                job.Chain = chainTransport;
            }
        }

        /// <summary>
        /// The entities are copied into a new list, sorted with ByChainJobComparer and wrapped
        /// again. List&lt;T&gt;.Sort is not stable, so jobs the comparer treats as equal may lose
        /// the order given by GetJobSorter.
        /// </summary>
        private static SellenorList<Poco.JobBase> SortByChain(SellenorList<Poco.JobBase> jobs)
        {
            var jobList = new List<Poco.JobBase>(jobs.Entities);
            jobList.Sort(new ByChainJobComparer());
            return new SellenorList<Poco.JobBase>(jobList);
        }

        /// <summary>
        /// Full reference preload for reads and updates: dependencies of every job schema, tool
        /// servers, named address lists, word lists, trailer documents limited by the
        /// trailer-images special dependency, password management, DLP collection configs and SMTP
        /// connections. With updating true, the referenced object types an update can point at are
        /// added as well.
        /// </summary>
        private BulkLoaderRemoting PreloadPossibleReferences(bool updating)
        {
            var dependencies =
                new BulkLoaderRemoting(Root.RegisterSchema);
            dependencies.Dependencies.AddRange(_schemataManager.JobSchemata
                .Select(schema => _dependencyManager.ForSchema(schema.ClassName)));
            dependencies.Add(ToolServer.ClassSchema);
            dependencies.Add(AddressListNamed.ClassSchema);
            dependencies.Add(WordList.ClassSchema);
            dependencies.Add(
                TrailerDocument.ClassSchema, SellenorDBSelector.EmptyDBSelector,
                _dependencyManager.Special<TrailerDocument>(_dependencyManager.TrailerImagesOnly)
            );
            dependencies.Add(PwdMgmt.ClassSchema, SellenorDBSelector.EmptyDBSelector);
            dependencies.Add(DLPCollectConfig.ClassSchema, SellenorDBSelector.EmptyDBSelector);
            dependencies.Add(SMTPConnection.ClassSchema, SellenorDBSelector.EmptyDBSelector);

            if (updating) //Loaded on create via schema specific preloading
            {
                dependencies.Add(NotificationTPL.ClassSchema, SellenorDBSelector.EmptyDBSelector);
                dependencies.Add(LocationBase.ClassSchema, SellenorDBSelector.EmptyDBSelector);
                dependencies.Add(ExternalProgram.ClassSchema, SellenorDBSelector.EmptyDBSelector);
                dependencies.Add(FingerPrint.ClassSchema, SellenorDBSelector.EmptyDBSelector);
                dependencies.Add(TrailerAtta.ClassSchema, SellenorDBSelector.EmptyDBSelector);
                dependencies.Add(PdfCrypt2Tpl.ClassSchema);
            }

            return dependencies;
        }

        /// <summary>
        /// Preload for one job schema, used to serve and create templates. It always includes the
        /// schema's dependencies, the templates, tool servers, address lists, word lists,
        /// notification templates, locations, external programs and DLP configs. SMTP connections
        /// are added only for the web-crypt SMTP job schema, matched ignoring case.
        /// </summary>
        private BulkLoaderRemoting PreloadPossibleReferences(string schemaname, bool onCreate)
        {
            var dependencies =
                new BulkLoaderRemoting(Root.RegisterSchema);
            dependencies.Dependencies.Add(_dependencyManager.ForSchema(schemaname));
            dependencies.Add(JobBase.ClassSchema, GetAllJobTemplatesSelector());
            dependencies.Add(ToolServer.ClassSchema);
            dependencies.Add(AddressListNamed.ClassSchema);
            dependencies.Add(WordList.ClassSchema);
            dependencies.Add(NotificationTPL.ClassSchema, SellenorDBSelector.EmptyDBSelector);
            dependencies.Add(LocationBase.ClassSchema, SellenorDBSelector.EmptyDBSelector);
            dependencies.Add(ExternalProgram.ClassSchema, SellenorDBSelector.EmptyDBSelector);
            dependencies.Add(DLPCollectConfig.ClassSchema, SellenorDBSelector.EmptyDBSelector);
            if (string.Equals(schemaname, JobWebCryptSMTP.ClassSchema.ClassName, StringComparison.OrdinalIgnoreCase))
            {
                dependencies.Add(SMTPConnection.ClassSchema, SellenorDBSelector.EmptyDBSelector);
            }

            // On create, chains, fingerprints, all non-template jobs, trailer documents and
            // attachments, and PDF templates are added. The create hooks and reference resolution
            // need these.
            if (onCreate)
            {
                dependencies.Add(ChainBase.ClassSchema, SellenorDBSelector.EmptyDBSelector);
                dependencies.Add(FingerPrint.ClassSchema, SellenorDBSelector.EmptyDBSelector);
                dependencies.Add(JobBase.ClassSchema, SelectAllNonTemplateJobs());
                dependencies.Add(
                    TrailerDocument.ClassSchema, SellenorDBSelector.EmptyDBSelector,
                    _dependencyManager.Special<TrailerDocument>(_dependencyManager.TrailerImagesOnly)
                );
                dependencies.Add(TrailerAtta.ClassSchema, SellenorDBSelector.EmptyDBSelector);
                dependencies.Add(PdfCrypt2Tpl.ClassSchema);
            }

            return dependencies;
        }

        /// <summary>
        /// Non-template jobs with priority at or above -1. The filters equal those of
        /// SelectHighestPriority, without its sort and limit.
        /// </summary>
        public SellenorDBSelector SelectAllNonTemplateJobs()
        {
            SellenorDBSelector selector = new SellenorDBSelector();
            selector.AddNode(SellenorDBFilter.F(JobBase.MemberSchema.IsTemplate, false));
            selector.AddNode(
                SellenorDBFilter.F(JobBase.MemberSchema.Priority, -1,
                    SellenorDBFilter.Compare.GE));
            return selector;
        }

        /// <summary>
        /// Returns true for templates, for jobs with priority -1 and for jobs that are not
        /// transport jobs. Only non-template transport jobs with another priority pass, and this
        /// predicate is used for listing, reading, updating, activating, reordering and deleting.
        /// </summary>
        private static bool DenyAccess(JobBase job)
        {
            if (job.IsTemplate)
            {
                return true;
            }

            if (job.Priority == -1)
            {
                return true;
            }

            if (!job.IsTransportJob())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies the single template of type T into the context as an active non-template job of
        /// the template's job type (a runtime member, which the copy skips), marked as creating;
        /// orig returns the template itself.
        /// </summary>
        public T GetTemplate<T>(SellenorDBContext context, out T orig) where T : JobBase, new()
        {
            // The selector filters only by template flag and priority -1, with limit 1; it has no
            // chain filter.
            orig = Contexts.GetSingleInstance<T>(context, GetOneJobTemplateOnlySelector());
            var copy = Contexts.CopyToContext(context, orig, 15, false);
            copy.JobType = orig.JobType;
            copy.IsTemplate = false;
            copy.Active = true;
            PocoEntity.SetCreating(copy);
            return copy;
        }

        /// <summary>
        /// Registered only in single-tenant mode, as the AfterPocoCreation hook.
        /// </summary>
        private static void SingleTenantAfterPocoCreationHandler(JobBase job, PocoEntity poco)
        {
            SetServerNames(job, poco);
        }

        /// <summary>
        /// The poco must be a TC.Poco.JobBase, or the cast throws. The server names are taken from
        /// the entity.
        /// </summary>
        private static void SetServerNames(JobBase job, PocoEntity poco)
        {
            ((TC.Poco.JobBase)poco).SetServerNames(job);
        }
    }
}
