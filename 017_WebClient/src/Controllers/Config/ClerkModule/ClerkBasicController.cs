/*
 * Serves a simplified clerk configuration for the current tenant, built from two kinds of
 * non-template jobs: journal jobs, which carry retroactive collection and a retention age, and
 * action jobs, which carry live processing. GetConfig loads both job sets read-only and hands them
 * to CreateResult, which turns them into flags, a retention day count, counts and user-facing
 * messages. SaveConfig first stores the tenant-level hide flag, then exports the requested values
 * onto every existing job inside one transaction and records change logs. After that transaction
 * is disposed, it creates a missing job from a template when needed, and returns the result
 * through the same CreateResult. CleanConfig only starts a background cleanup task.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.ClerkModule;
using MelvoRa.Msx.Frontend.Webclient.ClerkModule.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Tasks;
using Microsoft.Extensions.Options;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using MelvoRa.Cymerel.Util;
using static ObjAccess.Root;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using WebClient.Filters;
using WebClient.Filters.Auth;
using Serializing = MelvoRa.Msx.Frontend.Serializing;
using Jobs = MelvoRa.Msx.Frontend.Webclient.Jobs;
using Exceptions = MelvoRa.Msx.Frontend.Webclient.Exceptions;

namespace WebClient.Controllers.Config.ClerkModule
{
    using Exceptions = MelvoRa.Msx.Frontend.Webclient.Exceptions;
    /// <summary>
    /// Manages basic configuration
    /// </summary>
    [WCAuthorizeTenant]
    [RoutePrefix("api/tellavel/clerk/basic")]
    public class ClerkBasicController : ApiController
    {
        /// <summary>
        /// Describes the swagger provider for this controller
        /// </summary>
        private const string SwaggerDisplayName = "Clerk - Basic administration";

        /// <summary>
        /// The class of permissions needed for this controller's actions
        /// </summary>
        private const string PermissionClass = "Perm_ClerkAdmin";

        /// <summary>
        /// The class of permissions needed for <see cref="GetConfig"/>
        /// </summary>
        private const string PermissionView = "View";

        /// <summary>
        /// The class of permissions needed for <see cref="SaveConfig"/>
        /// </summary>
        private const string PermissionEdit = "Edit";

        /// <summary>
        /// The class of permissions needed for <see cref="CleanConfig"/>
        /// </summary>
        private const string PermissionCleanConfiguration = "CleanConfiguration";

        /// <summary>
        /// Creates a single new action job from a template in CreateJobClerkAction; the journal
        /// counterpart below does the same for journal jobs.
        /// </summary>
        private readonly IControllerServices<TC.Poco.ClerkPolicy, TC.JobClerkAction> _jobClerkActionService;
        private readonly ITransactionFactory _transactionFactory;
        private readonly IControllerServices<TC.Poco.ClerkPolicy, TC.JobClerkJournal> _jobClerkJournalService;
        private readonly IToolConfigurationDependencyManager _dependencyManager;
        private readonly IChangeLogService _changeLogService;
        private readonly ICurrentUserService _currentUserService;
        private readonly ITasksService _tasksService;
        private readonly Jobs.JobsService _jobsService;
        private readonly WebClientConfiguration _webClientConfiguration;
        private readonly ICurrentTenantService _currentTenantService;

        public ClerkBasicController(
            IControllerServices<TC.Poco.ClerkPolicy, TC.JobClerkJournal> jobClerkJournalService,
            IControllerServices<TC.Poco.ClerkPolicy, TC.JobClerkAction> jobClerkActionService,
            ITransactionFactory transactionFactory,
            IToolConfigurationDependencyManager dependencyManager,
            IChangeLogService changeLogService,
            ICurrentUserService currentUserService,
            ITasksService tasksService,
            Jobs.JobsService jobsService,
            IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
            ICurrentTenantService currentTenantService
        )
        {
            _jobClerkJournalService = jobClerkJournalService;
            _jobClerkActionService = jobClerkActionService;
            _transactionFactory = transactionFactory;
            _dependencyManager = dependencyManager;
            _changeLogService = changeLogService;
            _currentUserService = currentUserService;
            _tasksService = tasksService;
            _jobsService = jobsService;
            // CurrentValue is read once here, so this controller instance keeps the configuration
            // it saw at construction, including the MultiTenant flag used by SaveConfig and
            // CreateResult.
            _webClientConfiguration = webClientConfiguration.CurrentValue;
            _currentTenantService = currentTenantService;
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetConfig), PermissionClass, Permission = PermissionView)]
        [Route("")]
        [HttpGet]
        [SwaggerOperation(Tags=new[]{SwaggerDisplayName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access Clerk basic administration [" + PermissionClass + ":" + PermissionView + "]", Type = null)]
        public Serializing.ClerkSimple GetConfig()
        {
            // Both loads use NonTemplatesOnly, so template jobs and jobs with priority -1 never
            // reach CreateResult and are not counted.
            var context = _transactionFactory.CreateReadonlyContextTC(References);
            context.LoadEntities(out SellenorDBCollection<TC.JobClerkJournal> journals, NonTemplatesOnly);
            context.LoadEntities(out SellenorDBCollection<TC.JobClerkAction> actions, NonTemplatesOnly);
            context.LoadCachedOnly = true;

            return CreateResult(journals, actions);
        }

        [WCActionAuthorize(nameof(SaveConfig), PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig]
        [Route("")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access Clerk basic administration [" + PermissionClass + ":" + PermissionEdit + "]", Type = null)]
        [SwaggerResponse(HttpStatusCode.NotFound, "Clerk journal job was not found to update", Type = null)]
        public Serializing.ClerkSimple SaveConfig([FromBody] Serializing.ClerkSimple config)
        {
            // The tenant flag is written in its own transaction before the clerk jobs are touched,
            // so it stays saved even if the clerk update below throws.
            UpdateTenantSpecificConfig(config);

            // Policy exported onto action jobs; Active is null when config or LiveProcessing is
            // null.
            var poco = new TC.Poco.ClerkPolicy
            {
                IgnoreMissingLastModDate = true,
                Active = config?.LiveProcessing,
            };

            // Policy exported onto journal jobs; RetroactiveDays becomes the MaxAge of the
            // retention location.
            TC.Poco.ClerkPolicy pocoRetroactive = new TC.Poco.ClerkPolicy
            {
                IgnoreMissingLastModDate = true,
                Active = config?.CollectRetroactive,
                RetainDatabase = new TC.Poco.LocationBase
                {
                    IgnoreMissingLastModDate = true,
                    MaxAge = config?.RetroactiveDays
                }
            };

            var transaction = _transactionFactory.CreateTransactionTC(References, false);

            SellenorDBCollection<TC.JobClerkJournal> journals;
            SellenorDBCollection<TC.JobClerkAction> actions;

            // Job creation is only flagged here, because it goes through CreateSingle after this
            // transaction has been executed and disposed.
            var createJournalJob = false;
            var createActionJob = false;
            using (transaction)
            {
                transaction.Start();
                var context = transaction.Context;
                context.LoadEntities(out journals, NonTemplatesOnly);

                var logItems = new List<IChangeLogEntry>();

                // A journal is needed only when retroactive collection is requested and none
                // exists. Reaching the inner else-if already means CollectRetroactive was true, so
                // in single-tenant mode this case always ends in a bad request.
                if (pocoRetroactive.Active.HasValue && pocoRetroactive.Active.Value && journals.Count == 0)
                {
                    if (_webClientConfiguration.MultiTenant)
                    {
                        createJournalJob = true;
                    }
                    else if (config?.CollectRetroactive is true)
                    {
                        throw new Exceptions.ExceptionBadRequest("Cannot automatically create Clerk journal job");
                    }
                }
                else
                {
                    // Also reached when CollectRetroactive is false or null; the same policy,
                    // including its retention age, is exported onto every existing journal, and
                    // with no journals nothing happens.
                    foreach (var journal in journals)
                    {
                        var logItem = new ChangeLogObject(journal, ChangeType.Update);
                        // Pointing the shared policy at a fresh log entry before each export ties
                        // that export's recorded changes to the current journal.
                        pocoRetroactive.ChangeLogData = logItem;
                        // Setting this before the export is meant to keep the entity from being
                        // marked changed when a value is written back unchanged.
                        journal.ChangeOnlyIfValueChanged = true;
                        MelvoRa.Gemini.Poco.Services.ExportToGeminiObject(pocoRetroactive, journal);
                        logItems.Add(logItem);
                    }
                }

                // Actions are loaded in the same transaction as the journals, after the journals
                // have been updated.
                context.LoadEntities(out actions, NonTemplatesOnly);

                // A null LiveProcessing leaves all action jobs untouched. True with no action jobs
                // flags one for creation; false with no action jobs does nothing; otherwise every
                // action job gets the policy.
                if (config?.LiveProcessing != null)
                {
                    if (config.LiveProcessing.Value && actions.Count == 0)
                    {
                        createActionJob = true;
                    }
                    else
                    {
                        foreach (var action in actions)
                        {
                            var logItem = new ChangeLogObject(action, ChangeType.Update);
                            poco.ChangeLogData = logItem;
                            action.ChangeOnlyIfValueChanged = true;
                            MelvoRa.Gemini.Poco.Services.ExportToGeminiObject(poco, action);
                            logItems.Add(logItem);
                        }
                    }
                }

                // Change logs are handed to the service only after Execute returns, so a failing
                // commit records no log entries.
                transaction.Execute();
                context.DetachDatabase();
                _changeLogService.AddChangeLogs(logItems);

                // Without pending creations the result is built from the collections loaded in
                // this transaction.
                if (!createJournalJob && !createActionJob)
                {
                    return CreateResult(journals, actions);
                }
            }

            // The new job is appended to the local collection so the response already counts it.
            // Example: multi-tenant, CollectRetroactive true and no journals gives CountJournalJob
            // 1.
            if (createJournalJob)
            {
                var journal = CreateJobClerkJournal(pocoRetroactive);
                journals.Add(journal);
            }

            if (createActionJob)
            {
                var action = CreateJobClerkAction(poco);
                actions.Add(action);
            }

            return CreateResult(journals, actions);
        }

        /// <summary>
        /// Update tenant defaults. For admin use only
        /// </summary>
        private void UpdateTenantSpecificConfig(Serializing.ClerkSimple config)
        {
            // Does nothing unless running multi-tenant and the request carries a HideOptionAlways
            // value.
            if (!_webClientConfiguration.MultiTenant || config?.HideOptionAlways == null)
            {
                return;
            }

            var currentTenant = _currentTenantService.GetTenant();
            using (var transaction = _transactionFactory.CreateTransaction<TNT.Tenant>(null))
            {
                var context = transaction.Context;

                // Looks the tenant up again by the identifier of the current tenant so it is
                // loaded into this transaction's context.
                var selector = new SellenorDBSelector(true);
                selector.AddNode(SellenorDBFilter.F(TNT.Tenant.MemberSchema.Identifier, currentTenant.Identifier));
                var tenant = context.GetSingleInstance<TNT.Tenant>(selector);
                using (new SellenorDBEntity.KeepValueIfUnchanged(currentTenant))
                {
                    // A tenant without ConfigLimits gets a new one created and attached before the
                    // flag is set.
                    if (tenant.ConfigLimits == null)
                    {
                        var configLimits = context.CreateInstance<TNT.ConfigLimits>();
                        context.UpdateEntity(configLimits);
                        tenant.ConfigLimits = configLimits;
                        context.UpdateEntity(tenant);
                    }
                    tenant.ConfigLimits.HideClerkOptionAlways = config.HideOptionAlways.Value;
                }

                // Execute runs only when something changed, so saving the same value again does
                // not commit.
                if (context.HasChangedEntities())
                {
                    transaction.Execute();
                }
            }
        }

        /// <summary>
        /// The leading tilde makes this route ignore the controller's route prefix.
        /// </summary>
        [WCActionAuthorize(nameof(CleanConfig), PermissionClass, Permission = PermissionCleanConfiguration)]
        [Route("~/api/tellavel/clerk/update")]
        [HttpPost]
        [SwaggerOperation(Tags=new[]{SwaggerDisplayName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to clean Clerk configuration [" + PermissionClass + ":" + PermissionCleanConfiguration + "]", Type = null)]
        public HttpResponseMessage CleanConfig([FromUri] bool createBackup = true, bool verbose = false, int waittime_s = -1)
        {
            // The task gets the request's base URI, the current user and the query options, and
            // its RunAsync result is returned directly as the HTTP response.
            var user = _currentUserService.GetCurrentUser();
            var task = new ClerkConfigCleanupTask(Request.GetBaseUri(), verbose, waittime_s, _tasksService, user, createBackup);
            return task.RunAsync();
        }

        /// <summary>
        /// CreateSingle builds the job from a template and calls the callbacks set here.
        /// GetTemplate captures the template into orig, which BeforeReferencedObjects later uses as
        /// the source for copying dependencies. retval is assigned only in BeforeReferencedObjects,
        /// so null is returned if that callback never runs.
        /// </summary>
        private TC.JobClerkJournal CreateJobClerkJournal(TC.Poco.ClerkPolicy poco)
        {
            TC.JobClerkJournal orig = null;
            TC.JobClerkJournal retval = null;
            _jobClerkJournalService.CreateSingle(poco, parameters =>
            {
                parameters.ReferenceResolving = References;
                parameters.GetTemplate = ctx => _jobsService.GetTemplate(ctx, out orig);
                parameters.AfterEntityExport = e =>
                {
                    // Appends the first ten characters of a unique string so the new job's display
                    // name differs from the template's.
                    e.DisplayName = e.DisplayName + " (" + StringTools.CreateUniqueString().Substring(0, 10) + ")";
                    // Names the retention location after the job's new display name; this is
                    // written on the policy only after the job itself has been exported.
                    poco.RetainDatabase.DisplayName = "Journal (" + e.DisplayName + ")";
                    _jobsService.CheckForExistingEntity(e, null);
                    // The new job takes the next free priority rather than the template's, which
                    // matters because jobs with priority -1 are filtered out by NonTemplatesOnly.
                    e.Priority = _jobsService.GetNextPriority(e, (TC.ChainBase)null);
                };
                parameters.BeforeReferencedObjects = e =>
                {
                    _dependencyManager.CopyDependenciesForJobUsingCachedOnly(e, orig);
                    _jobsService.ResetChain(e, _currentUserService);
                    retval = e;
                };
                // Runs once referenced objects are handled, checking job limits on the new job's
                // context.
                parameters.AfterReferencedObjects = e => _jobsService.CheckLimits(e.DBContext);
            });
            return retval;
        }

        /// <summary>
        /// Same creation flow as CreateJobClerkJournal, without renaming a retention location.
        /// </summary>
        private TC.JobClerkAction CreateJobClerkAction(TC.Poco.ClerkPolicy poco)
        {
            TC.JobClerkAction orig = null;
            TC.JobClerkAction retval = null;
            _jobClerkActionService.CreateSingle(poco, parameters =>
            {
                parameters.ReferenceResolving = References;
                parameters.GetTemplate = ctx => _jobsService.GetTemplate(ctx, out orig);
                parameters.AfterEntityExport = e =>
                {
                    e.DisplayName = e.DisplayName + " (" + StringTools.CreateUniqueString().Substring(0, 10) + ")";
                    _jobsService.CheckForExistingEntity(e, null);
                    e.Priority = _jobsService.GetNextPriority(e, (TC.ChainBase)null);
                };
                parameters.BeforeReferencedObjects = e =>
                {
                    _dependencyManager.CopyDependenciesForJobUsingCachedOnly(e, orig);
                    _jobsService.ResetChain(e, _currentUserService);
                    retval = e;
                };
                parameters.AfterReferencedObjects = e => _jobsService.CheckLimits(e.DBContext);
            });
            return retval;
        }

        private Serializing.ClerkSimple CreateResult(SellenorDBCollection<TC.JobClerkJournal> journals, SellenorDBCollection<TC.JobClerkAction> actions)
        {
            var messages = new List<string>();
            // The retention shown is the shortest MaxAge among active journals, else 5. Example:
            // active journals with 7 and 30 days give 7 and the message "2 ACTIVE Clerk journal
            // jobs were found. Showing shortest retention time of 7 days."
            var journalsWithRetroactive = journals.Where(j => j.Active).ToList();
            long defaultRetroactive = journalsWithRetroactive.Any() ? journalsWithRetroactive.Min(j => j.RetainDatabase.MaxAge) : 5L;

            if (!journalsWithRetroactive.Any())
            {
                // With only inactive journals the shortest of their ages replaces the default 5;
                // with no journals at all, 5 days is kept and reported as the default.
                if (journals.Count != 0)
                {
                    defaultRetroactive = journals.Min(j => j.RetainDatabase.MaxAge);
                    // The plural suffix is empty only for exactly 1 day.
                    var plural = (defaultRetroactive == 1L) ? string.Empty : "s";
                    messages.Add(string.Format("No ACTIVE Clerk journal job was found. Showing shortest retention time of INACTIVE Clerk Journal job of {0} day{1}.", defaultRetroactive, plural));
                }
                else
                {
                    var plural = (defaultRetroactive == 1L) ? string.Empty : "s";
                    messages.Add(string.Format("No ACTIVE Clerk journal job was found. Showing default retention time of {0} day{1}.", defaultRetroactive, plural));
                }
            }
            else if (journalsWithRetroactive.Count > 1)
            {
                var plural = (defaultRetroactive == 1L) ? string.Empty : "s";
                messages.Add(string.Format("{0} ACTIVE Clerk journal jobs were found. Showing shortest retention time of {1} day{2}.", journalsWithRetroactive.Count, defaultRetroactive, plural));
            }

            // Example: 3 journals with 1 inactive gives "1 INACTIVE Clerk journal job was found.";
            // 2 of 2 inactive gives "All 2 Clerk journal jobs were INACTIVE."; a single inactive
            // journal gives "The only Clerk journal job was INACTIVE."
            var inactivejournals = journals.Count(j => !j.Active);
            if (inactivejournals != 0)
            {
                if (inactivejournals == journals.Count)
                {
                    var the = (inactivejournals != 1) ? string.Format("All {0}", inactivejournals) : "The only";
                    var plural = (inactivejournals != 1) ? "s were" : " was";
                    messages.Add(the + " Clerk journal job" + plural + " INACTIVE.");
                }
                else
                {
                    var plural = (inactivejournals != 1) ? "s were" : " was";
                    messages.Add(string.Format("{0} INACTIVE Clerk journal job{1} found.", inactivejournals, plural));
                }
            }

            // Same wording rules as for journals, applied to action jobs.
            var inactiveActions = actions.Count(j => !j.Active);
            if (inactiveActions != 0)
            {
                if (inactiveActions == actions.Count)
                {
                    var the = (inactiveActions != 1) ? string.Format("All {0}", inactiveActions) : "The only";
                    var plural = (inactiveActions != 1) ? "s were" : " was";
                    messages.Add(the + " Clerk action job" + plural + " INACTIVE.");
                }
                else
                {
                    var plural = (inactiveActions != 1) ? "s were" : " was";
                    messages.Add(string.Format("{0} INACTIVE Clerk action job{1} found.", inactiveActions, plural));
                }
            }

            // Each flag is true when at least one job of its kind is active; messages are joined
            // with CRLF, and Message is null when there are none.
            var result = new Serializing.ClerkSimple
            {
                LiveProcessing = actions.Select(j => j as TC.JobBase).Any(j => j.Active),
                CollectRetroactive = journals.Any(j => j.Active),
                RetroactiveDays = defaultRetroactive,
                Message = messages.Count == 0 ? null : string.Join("\r\n", messages),
                CountActionJob = actions.Count,
                CountJournalJob = journals.Count
            };

            // In multi-tenant mode the tenant's hide flag is read back, and it stays null when the
            // tenant has no ConfigLimits.
            if (_webClientConfiguration.MultiTenant)
            {
                var currentTenant = _currentTenantService.GetTenant();
                using (var transaction = _transactionFactory.CreateReadonlyContextTNT())
                {
                    var selector = new SellenorDBSelector(true);
                    selector.AddNode(SellenorDBFilter.F(TNT.Tenant.MemberSchema.Identifier, currentTenant.Identifier));
                    var tenant = transaction.Context.GetSingleInstance<TNT.Tenant>(selector);
                    result.HideOptionAlways = tenant.ConfigLimits?.HideClerkOptionAlways;
                }
            }

            return result;
        }

        /// <summary>
        /// A new selector is built on each access, limited to jobs that are not templates and whose
        /// priority is not -1.
        /// </summary>
        private SellenorDBSelector NonTemplatesOnly
        {
            get
            {
                var selector = new SellenorDBSelector(true);
                selector.AddNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.IsTemplate, false));
                selector.AddNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.Priority, -1, SellenorDBFilter.Compare.NE));
                return selector;
            }
        }

        /// <summary>
        /// Both job classes resolve the same list of referenced schemas up to depth 5; a new
        /// instance is built on each access.
        /// </summary>
        private static ReferenceResolving References
        {
            get
            {
                var classSchema = new List<SellenorRFLSchema>
                {
                    TC.ChainBase.ClassSchema,
                    TC.ActionBase.ClassSchema,
                    TC.SLAMA.ClassSchema,
                    TC.AddressListBase.ClassSchema,
                    TC.MNALBA_ALBA.ClassSchema,
                    TC.ConditionBase.ClassSchema,
                    TC.LocationBase.ClassSchema,
                };

                return new ReferenceResolving { ReferencedSchemataToAdd = { { TC.JobClerkAction.ClassSchema, classSchema }, { TC.JobClerkJournal.ClassSchema, classSchema } }, ReferenceDepth = 5 };
            }
        }
    }
}
