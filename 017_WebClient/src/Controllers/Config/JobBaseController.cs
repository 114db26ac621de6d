/*
 * Exposes job configuration over HTTP under the api/tellavel/job prefix. It lists, fetches,
 * creates, updates, activates, reorders and deletes jobs, and supplies reference lists of related
 * objects such as chains, engines, templates, fingerprints and address lists. Each action hands
 * its work to one injected service. Job objects leaving the API pass through Protect with the
 * shared data protector, and job bodies arriving in CreateSingle and UpdateSingle pass through
 * Unprotect first, so both directions use the same protector. Reading actions mostly carry
 * CacheConfigLoad, changing actions carry WCActionModifiesConfig, and permission checks pair
 * PermissionClass with one of the View, Create, Edit or Delete names.
 */
namespace WebClient.Controllers.Config
{
    using MelvoRa.Msx.Frontend.Webclient.Contracts;
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Threading.Tasks;
    using MelvoRa.Msx.Frontend.Webclient.AddressLists;
    using MelvoRa.Msx.Frontend.Webclient.Conditions;
    using MelvoRa.Gemini.Poco;
    using MelvoRa.Msx.Frontend.Webclient.Data;
    using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention;
    using MelvoRa.Msx.Frontend.Webclient.ExternalPrograms;
    using MelvoRa.Msx.Frontend.Webclient.Fingerprints;
    using ObjAccess;
    using MelvoRa.Msx.Frontend.Webclient.Jobs;
    using MelvoRa.Msx.Frontend.Webclient.PasswordManagers;
    using MelvoRa.Msx.Frontend.Webclient.PdfCrypt;
    using MelvoRa.Msx.Frontend.Webclient.Servers;
    using Swashbuckle.Swagger.Annotations;
    using TC.Poco;
    using OBDALIA.Poco;
    using System.Web.Http;
    using MelvoRa.Msx.Frontend.Webclient.Configurations;
    using MelvoRa.Msx.Frontend.Webclient.WordLists;
    using Filters;
    using Filters.Auth;
    using TC.Extensions;
    using Webclient = MelvoRa.Msx.Frontend.Webclient;
    using Exceptions = MelvoRa.Msx.Frontend.Webclient.Exceptions;

    /// <summary>
    ///     API implementation to access, create and modify jobs.
    /// </summary>
    [WCAuthorizeConfig]
    [RoutePrefix("api/tellavel/job")]
    public class JobBaseController : ApiController
    {
        /// <summary>
        /// These constants are used inside attribute arguments, so they must stay compile-time
        /// constants. PermissionClass and the permission names feed both the WCActionAuthorize
        /// checks and the text of the Forbidden responses, so renaming one changes what the
        /// authorization filter is asked to check.
        /// </summary>
        private const string SwaggerDisplayName = "Jobs";
        private const string PermissionClass = "Perm_JobBase";
        private const string PermissionView = "View";
        private const string PermissionCreate = "Create";
        private const string PermissionEdit = "Edit";
        private const string PermissionDelete = "Delete";

        /// <summary>
        /// This is the pattern to fetch all change logs for jobs.
        /// </summary>
        private const string ClassnamePattern = "TC-Job*";

        /// <summary>
        /// All fields are assigned once in the constructor and only read afterwards, so the
        /// controller keeps no state that one action leaves for another.
        /// </summary>
        private readonly IChainsService _chainsService;
        private readonly IConditionsService _conditionsService;
        private readonly JobsService _jobsService;
        private readonly IExternalProgramsService _externalProgramsService;
        /// <summary>
        /// Holds the configuration value as it was when this controller was built;
        /// GetAvailableServers reads its MultiTenant flag.
        /// </summary>
        private readonly WebClientConfiguration _webClientConfiguration;
        private readonly IPdfCryptTemplatesService _pdfCryptTemplatesService;
        private readonly IPasswordManagerService _passwordManagerService;
        private readonly IFingerPrintService _fingerPrintService;
        private readonly IFingerPrintCategoryService _fingerPrintCategoryService;
        private readonly IAddressListService _addressListService;
        private readonly IWordListService _wordListService;
        private readonly IValidServersService _validServersService;
        /// <summary>
        /// The same protector is used for Protect on outgoing results and Unprotect on incoming
        /// bodies, so values a client sends back must have been produced by a matching Protect.
        /// </summary>
        private readonly IDataProtector _dataProtector;
        /// <summary>
        /// Read only by GetChangelogsByClassnamePattern, which needs it to turn the service's
        /// change-log records into ObjAccess.Poco.ChangeLog objects.
        /// </summary>
        private readonly PocoEntity.ChangeLogConversionFunctions _changeLogConversionFunctions;
        private readonly  Webclient.Changelogs.IChangeLogService _changeLogService;
        private readonly IDlpCollectConfigService _dlpCollectConfigService;
        private readonly IDlpCritBaseService _dlpCritBaseService;

        /// <summary>
        /// Every dependency is passed in by the host's dependency injection and stored unchanged.
        /// The constructor does no validation, so a null service only surfaces when an action first
        /// uses it.
        /// </summary>
        public JobBaseController(
            Microsoft.Extensions.Options.IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
            IChainsService chainsService,
            IConditionsService conditionsService,
            JobsService jobsService,
            IExternalProgramsService externalProgramsService,
            IPdfCryptTemplatesService pdfCryptTemplatesService,
            IPasswordManagerService passwordManagerService,
            IFingerPrintService fingerPrintService,
            IFingerPrintCategoryService fingerPrintCategoryService,
            IAddressListService addressListService,
            IWordListService wordListService,
            IValidServersService validServersService,
            IDataProtector dataProtector,
            PocoEntity.ChangeLogConversionFunctions changeLogConversionFunctions,
            Webclient.Changelogs.IChangeLogService changeLogService,
            IDlpCollectConfigService dlpCollectConfigService,
            IDlpCritBaseService dlpCritBaseService)
        {
            this._chainsService = chainsService;
            this._conditionsService = conditionsService;
            this._jobsService = jobsService;
            this._externalProgramsService = externalProgramsService;
            // Only CurrentValue is read, once, so changes to the monitored options after this
            // point are not seen by this instance.
            _webClientConfiguration = webClientConfiguration.CurrentValue;
            _pdfCryptTemplatesService = pdfCryptTemplatesService;
            _passwordManagerService = passwordManagerService;
            _fingerPrintService = fingerPrintService;
            _fingerPrintCategoryService = fingerPrintCategoryService;
            _addressListService = addressListService;
            _wordListService = wordListService;
            _validServersService = validServersService;
            _dataProtector = dataProtector;
            _changeLogService = changeLogService;
            _dlpCollectConfigService = dlpCollectConfigService;
            _dlpCritBaseService = dlpCritBaseService;
            _changeLogConversionFunctions = changeLogConversionFunctions;
        }

        #region Endpoints

        /// <summary>
        ///     Returns a list of TC.Poco.JobBase objects which represent job scripts examples as specified by the configuration server.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetExamples), PermissionClass, Permission = PermissionView)]
        [Route("examples")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access jobs [" + PermissionClass + ":" + PermissionView + "]", null)]
        public async Task<SellenorList<JobBase>> GetExamples()
        {
            // The service builds the example list; a null result skips protection below and is
            // returned unchanged.
            var result = await _jobsService.GetExamplesAsync();

            // The return value of Protect, if any, is discarded, so it works on the object that is
            // then returned to the client.
            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        ///     Returns a new instance of the class TC.Poco.JobBase for the specified schema.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetTemplate), PermissionClass, Permission = PermissionView)]
        [Route("template/{schemaname}")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access jobs [" + PermissionClass + ":" + PermissionView + "]", null)]
        public async Task<JobBase> GetTemplate([FromUri] string schemaname)
        {
            // The schema name from the route goes to the service without the whitespace check that
            // GetJobConditionTemplate performs.
            var result = await _jobsService.GetTemplateAsync(schemaname);

            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        ///     Returns a list of TC.Poco.JobBase objects that are managed by the configuration server.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetAll), PermissionClass, Permission = PermissionView)]
        [Route("")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access jobs [" + PermissionClass + ":" + PermissionView + "]", null)]
        public async Task<SellenorList<JobBase>> GetAll([FromUri(Name = "include_dependencies")]bool includeDependencies = false)
        {
            // includeDependencies comes from the query parameter include_dependencies and is false
            // when the client leaves it out.
            var result = await _jobsService.GetAllAsync(includeDependencies);

            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// Returns all change logs that match the pattern "TC-Job*"
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize("GetChangelogsForJobs", PermissionClass, Permission = PermissionView)]
        [Route("changelogs")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public IEnumerable<ObjAccess.Poco.ChangeLog> GetChangelogsByClassnamePattern(long limit = 0)
        {
            // Runs synchronously. The fixed pattern "TC-Job*" and the job class schema select
            // which change logs the service looks up, limit is passed on as given (0 when absent),
            // and Import converts each record with the conversion functions. The attribute uses
            // the literal name "GetChangelogsForJobs" rather than nameof, and no Protect is
            // applied to the output.
            return ObjAccess.Poco.ChangeLog.Import(
                _changeLogService.GetChangeLogByClassnamePattern(
                    ClassnamePattern,
                    Perm_JobBase.ClassSchema,
                    limit),
                 _changeLogConversionFunctions);
        }

        /// <summary>
        ///     Returns a single TC.Poco.JobBase object by the ID that is managed by the configuration server.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetSingle), PermissionClass, Permission = PermissionView)]
        [Route("{id:long}")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access jobs [" + PermissionClass + ":" + PermissionView + "]", null)]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested job was not found", null)]
        public async Task<JobBase> GetSingle(long id)
        {
            // The controller raises no not-found error itself; a null from the service skips
            // Protect and is returned as it is.
            var result = await _jobsService.GetAsync(id);

            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        ///     Create a new instance of a class, based on its schema and creates it on the configuration server..
        /// </summary>
        [WCActionAuthorize(nameof(CreateSingle), PermissionClass, Permission = PermissionCreate)]
        [WCActionModifiesConfig]
        [Route("")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to create jobs [" + PermissionClass + ":" + PermissionCreate + "]", null)]
        public async Task<JobBase> CreateSingle([FromUri]string schemaname, [FromBody]JobBase job)
        {
            // Unprotect must run before the service call so the service receives the plain values;
            // a null body skips this and goes to CreateAsync as null.
            job?.Unprotect(_dataProtector);

            // schemaname comes from the query string while the job comes from the body.
            var result = await _jobsService.CreateAsync(schemaname, job);

            // The created job is protected again before it is returned, so the client gets the
            // same form it received from the read actions.
            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        ///     Updates a single instance of a class on the configuration server, if its in the configuration cache.
        /// </summary>
        [WCActionAuthorize(nameof(UpdateSingle), PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig]
        [Route("{id:long}")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update jobs [" + PermissionClass + ":" + PermissionEdit + "]", null)]
        [SwaggerResponse(HttpStatusCode.NotFound, "Job to update was not found", null)]
        public async Task<JobBase> UpdateSingle(long id, [FromBody] JobBase job)
        {
            // Same order as in CreateSingle: unprotect the body, call the service, then protect
            // the result. The route id is passed separately and is not compared here with any id
            // inside the body.
            job?.Unprotect(_dataProtector);

            var result = await _jobsService.UpdateAsync(id, job);

            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        ///     Sets the active state of the specified jobs on the configuration server.
        /// </summary>
        [WCActionAuthorize(nameof(SetActive), PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig]
        [Route("setActive")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update jobs [" + PermissionClass + ":" + PermissionEdit + "]", null)]
        [SwaggerResponse(HttpStatusCode.NotFound, "Job to update was not found", null)]
        public async Task<SellenorList<JobBase4SetActive>> SetActive([FromBody] List<JobBase4SetActive> jobs)
        {
            // The incoming list goes to the service without Unprotect; only the returned list is
            // protected.
            var result = await _jobsService.SetActiveAsync(jobs);

            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        ///     Deletes multiple instance of a class from the configuration server .
        /// </summary>
        [WCActionAuthorize(nameof(DeleteMulti), PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig]
        [Route("")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete jobs [" + PermissionClass + ":" + PermissionDelete + "]", null)]
        public async Task<HttpResponseMessage> DeleteMulti([FromBody] IEnumerable<long> ids)
        {
            // With no verb attribute, ASP.NET Web API selects this action for DELETE because its
            // name starts with "Delete". The service result is turned into the HTTP response
            // directly and is not null-checked here.
            var result = await _jobsService.DeleteAsync(ids);

            return result.CreateResponseMessage();
        }

        /// <summary>
        ///     Deletes a single class instance from the configuration server .
        /// </summary>
        [WCActionAuthorize(nameof(DeleteSingle), PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig]
        [Route("{id:long}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete jobs [" + PermissionClass + ":" + PermissionDelete + "]", null)]
        [SwaggerResponse(HttpStatusCode.NotFound, "job to delete was not found", null)]
        public async Task DeleteSingle(long id)
        {
            // Because the action returns a plain Task, Web API answers a successful call with 204
            // No Content.
            await _jobsService.DeleteAsync(id);
        }

        /// <summary>
        ///     Returns a list of all jobs chains references.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetChains), PermissionClass, Permission = PermissionView)]
        [Route("chains")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access job items [" + PermissionClass + ":" + PermissionView + "]", null)]
        public async Task<IEnumerable<ChainBase.ReferenceObject>> GetChains()
        {
            // Only reference objects for the chains are returned, and they are not passed through
            // Protect.
            return await _chainsService.GetAllReferenceObjectsAsync();
        }

        /// <summary>
        ///     Updates the order of this job item and the order the next one by swapping the values.
        /// </summary>
        [WCActionAuthorize(nameof(ChangeOrder), PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig]
        [Route("order")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update job items [" + PermissionClass + ":" + PermissionEdit + "]", null)]
        [SwaggerResponse(HttpStatusCode.NotFound, "Job item to update was not found", null)]
        public async Task<SellenorList<JobBase4Reorder>> ChangeOrder([FromBody] List<JobBase4Reorder> items)
        {
            // The controller only forwards the list; the swapping of order values described above
            // happens in the service. The incoming items are not unprotected, but the result is
            // protected.
            var result = await _jobsService.ChangeOrderAsync(items);

            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        ///     Returns a new instance of the specified script action (job/action).
        /// </summary>
        [CacheConfigLoad]
        [Route("action/template/")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access job action templates [" + PermissionClass + ":" + PermissionEdit + "]", null)]
        public async Task<ActionBase> GetJobActionTemplate([FromUri] string schemanameAndParam)
        {
            // Schema name and parameter arrive together in the single query value
            // schemanameAndParam. This action has no WCActionAuthorize attribute, so only the
            // class-level WCAuthorizeConfig applies to it.
            var result = await _jobsService.GetJobActionTemplateAsync(schemanameAndParam);

            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        ///     Returns a new instance of the specified script requested condition.
        /// </summary>
        [CacheConfigLoad]
        [Route("condition/template/{schemaname}")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public async Task<ConditionBase> GetJobConditionTemplate([FromUri] string schemaname, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Null, empty and whitespace-only names such as "  " are rejected with a bad request
            // before any service call is made.
            if (string.IsNullOrWhiteSpace(schemaname))
            {
                throw new Exceptions.ExceptionBadRequest("schemaname can not be null or whitespace!");
            }

            // Web API binds the cancellation token to the request, so an aborted request can
            // cancel the template lookup.
            ConditionBase result = await _conditionsService.GetTemplateAsync(schemaname, cancellationToken);
            // A null template is turned into a not-found error that names the schema. For example,
            // schemaname "X" yields "Condition schema 'X' was not found".
            if (result == null)
            {
                throw new Exceptions.ExceptionNotFound("Condition schema '" + schemaname + "' was not found");
            }

            // result is known to be non-null here, so Protect is called without the
            // null-conditional operator.
            result.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        ///     Returns a list of available data leakage prevention collect configs.
        /// </summary>
        [CacheConfigLoad]
        [Route("availabledlpconfigs")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public async Task<IEnumerable<DLPCollectConfig.ReferenceObject>> GetDlpCollectConfigReferences()
        {
            // The full collect configs are loaded and then reduced to reference objects, so only
            // that reduced form reaches the client.
            return  (await _dlpCollectConfigService.GetAllDlpCollectConfigsAsync()).AsReferenceObjects();
        }

        /// <summary>
        ///     Returns a list of available data leakage prevention criteria bases.
        /// </summary>
        [CacheConfigLoad]
        [Route("availabledlpcritbases")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public async Task<IEnumerable<DLPCritBase.ReferenceObject>> GetDlpCritBaseReferences()
        {
            // Same pattern as the collect configs: load all criteria bases, then return them as
            // reference objects.
            return (await _dlpCritBaseService.GetAllDlpCritBasesAsync()).AsReferenceObjects();
        }

        /// <summary>
        ///     Returns a list of available scan locations.
        /// </summary>
        [CacheConfigLoad]
        [Route("availablelocations")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public async Task<IEnumerable<LocationBase.ReferenceObject>> GetAvailableLocations()
        {
            // The service already returns reference objects, so no conversion or protection
            // happens here.
            return await _jobsService.GetAvailableLocationsAsync();
        }

        /// <summary>
        ///     Returns a list of available job execution environments .
        /// </summary>
        [CacheConfigLoad]
        [Route("availableengines/{schemaname}")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public async Task<IEnumerable<ExternalProgram.ReferenceObject>> GetAvailableEngines([FromUri(Name = "schemaname")]string schemaName, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The same whitespace check as in GetJobConditionTemplate, run on the engine schema
            // name before the service is called.
            if (string.IsNullOrWhiteSpace(schemaName))
            {
                throw new Exceptions.ExceptionBadRequest("schemaName can not be null or whitespace!");
            }

            // All external programs for the given schema are fetched and reduced to reference
            // objects.
            return (await _externalProgramsService.GetAllAsync(schemaName, cancellationToken)).AsReferenceObjects();
        }

        /// <summary>
        ///     Returns a list of available job execution environments .
        /// </summary>
        [CacheConfigLoad]
        [Route("availableengines/job/{schemaname}")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public async Task<IEnumerable<ExternalProgram.ReferenceObject>> GetAvailableEnginesForJob([FromUri(Name = "schemaname")]string jobSchemaName, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Same check for the job schema name that this route takes from its URL.
            if (string.IsNullOrWhiteSpace(jobSchemaName))
            {
                throw new Exceptions.ExceptionBadRequest("jobSchemaName can not be null or whitespace!");
            }

            // Unlike GetAvailableEngines, the lookup here is keyed by the job's schema rather than
            // the engine schema.
            return (await _externalProgramsService.GetAvailableEnginesForJob(jobSchemaName, cancellationToken)).AsReferenceObjects();
        }

        /// <summary>
        ///     Returns a list of available notification templates.
        /// </summary>
        [CacheConfigLoad]
        [Route("availablenotifications")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public async Task<IEnumerable<NotificationTPL.ReferenceObject>> GetAvailableNotifications(Int64 notificationType, Int64? jobType = null)
        {
            // notificationType is required; jobType may be left out and then reaches the service
            // as null.
            return await _jobsService.GetAvailableNotificationsAsync(notificationType, jobType);
        }

        /// <summary>
        ///     Returns a list of available servers.
        /// </summary>
        [CacheConfigLoad]
        [Route("availableservers")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public MelvoRa.Msx.Frontend.Serializing.Server.List GetAvailableServers()
        {
            // In multi-tenant mode the server list is refused with a Forbidden error before any
            // lookup happens; otherwise the valid servers are returned synchronously.
            if (_webClientConfiguration.MultiTenant)
            {
                throw new Exceptions.ExceptionForbidden("Access denied");
            }

            return _validServersService.GetValidServers();
        }

        /// <summary>
        ///     Returns a list of available pdf crypt templates for the mail part.
        /// </summary>
        [CacheConfigLoad]
        [Route("refs/pdfcrypt/templates/mail")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public async Task<IEnumerable<PdfCrypt2Tpl.ReferenceObject>> GetPdfCryptMail()
        {
            // The class name of the mail result template schema tells the service which kind of
            // PDF crypt template to list.
            return (await _pdfCryptTemplatesService.GetAllAsync(TC.PdfCrypt2TplResultMail.ClassSchema.ClassName)).AsReferenceObjects();
        }

        /// <summary>
        ///     Returns a list of available pdf crypt templates for the header part.
        /// </summary>
        [CacheConfigLoad]
        [Route("refs/pdfcrypt/templates/header")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public async Task<IEnumerable<PdfCrypt2Tpl.ReferenceObject>> GetPdfCryptHeader()
        {
            // Same service as the mail list, with the header template schema's class name
            // selecting the other kind.
            return (await _pdfCryptTemplatesService.GetAllAsync(TC.PdfCrypt2TplHeader.ClassSchema.ClassName)).AsReferenceObjects();
        }

        /// <summary>
        ///     Returns a list of available password manager.
        /// </summary>
        [CacheConfigLoad]
        [Route("refs/passwordmanager")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public async Task<IEnumerable<PwdMgmt.ReferenceObject>> GetPasswordManager()
        {
            // All password managers are loaded and returned as reference objects.
            return (await _passwordManagerService.GetAllAsync()).AsReferenceObjects();
        }

        /// <summary>
        ///     Returns a list of available fingerprints.
        /// </summary>
        [CacheConfigLoad]
        [Route("refs/fingerprints")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public async Task<IEnumerable<FingerPrint.ReferenceObject>> GetFingerprints()
        {
            // Both arguments to GetAllAsync are passed as null, and the result is reduced to
            // reference objects.
            return (await _fingerPrintService.GetAllAsync(null, null)).AsReferenceObjects();
        }

        /// <summary>
        ///     Returns a list of available fingerprint categories.
        /// </summary>
        [CacheConfigLoad]
        [Route("refs/fingerprint-categories")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public async Task<IEnumerable<FingerPrintCategory.ReferenceObject>> GetFingerprintsCat()
        {
            // All fingerprint categories are loaded and returned as reference objects.
            return (await _fingerPrintCategoryService.GetAllAsync()).AsReferenceObjects();
        }

        /// <summary>
        ///     Returns a list of available address lists.
        /// </summary>
        [CacheConfigLoad]
        [Route("refs/addresslists")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public async Task<IEnumerable<AddressListBase.ReferenceObject>> GetAdddressListReferences()
        {
            // Every address list is loaded first and then reduced to reference objects before it
            // is returned.
            var result = await _addressListService.GetAllAsync();

            return result.AsReferenceObjects();
        }

        /// <summary>
        ///     Returns a list of available wordlists.
        /// </summary>
        [CacheConfigLoad]
        [Route("refs/wordlists")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public async Task<IEnumerable<WordList.ReferenceObject>> GetWordlistReferences()
        {
            // Every word list is loaded first and then reduced to reference objects before it is
            // returned.
            var result = await _wordListService.GetAllAsync();

            return result.AsReferenceObjects();
        }
        #endregion

    }
}
