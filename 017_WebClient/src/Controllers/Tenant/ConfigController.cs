/*
 * Serves HTTP endpoints that let the signed-in tenant see who holds the edit lock on its
 * configuration, take or release that lock, download the configuration and upload a replacement.
 * Each action first resolves the current user's tenant through the tenant service. Lock and unlock
 * send a partial TenantForLocking update through UpdateSingle, whose callbacks check the lock
 * state on the tenant as loaded. Upload parses the body into a config context and checks it. If
 * the tenant has a master configuration, it raises the context to the master's schema version,
 * removes objects of a different earlier master and merges inside UpdateTenant, then validates,
 * uploads and invalidates caches when needed. Every action except LockedBy ends by writing a
 * general change log entry.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.ConfigUpdate;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Configurations.Validation;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Extensions.FluentValidator;
using MelvoRa.Msx.Frontend.Webclient.MasterConfigs;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using ObjAccess;
using ObjAccess.Poco;
using DirectoryItem = ObjAccess.Poco.DirectoryItem;
using static ObjAccess.Root;
using TNT.Poco;
using WebClient.Filters;
using WebClient.Filters.Auth;

using FluentValidation;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

using Swashbuckle.Swagger.Annotations;

using IO = System.IO;

namespace WebClient.Controllers.Tenant
{
    /// <summary>
    ///     Configuration API controller
    /// </summary>
    [WCAuthorizeTenantOnly]
    [RoutePrefix("api/tellavel/config")]
    public class ConfigController : ApiController
    {
        private const string SwaggerDisplayName = "Multi tenant - Tenant";
        /// <summary>
        /// Permission class checked by WCActionAuthorize: LockedBy and download need View, while
        /// lock, unlock and upload need Edit.
        /// </summary>
        private const string PermissionClass = "Perm_ConfigData";
        private const string PermissionView = "View";
        private const string PermissionEdit = "Edit";

        private readonly ILogger<ConfigController> _logger;
        private readonly ICurrentUserService _currentUserService;
        /// <summary>
        /// Writes TenantForLocking partial updates onto TNT.Tenant objects. Only LockConfiguration
        /// and UnlockConfiguration use it.
        /// </summary>
        private readonly IControllerServices<TenantForLocking, TNT.Tenant> _tenantForLockingService;
        private readonly ITenantService _tenantService;
        private readonly ITenantMaintenanceServices _tenantMaintenanceServices;
        private readonly IChangeLogService _changeLogService;
        private readonly IMasterConfigManager _masterConfigManager;
        private readonly MultiTenantConfiguration _multiTenantConfiguration;
        private readonly IMultiTenantDatabaseConfigurationInvalidator _configurationInvalidator;
        private readonly IDataProtector _dataProtector;
        private readonly ITenantDependencyManager _dependencyManagerTnt;
        private readonly ITenantConfigurationValidator _validator;

        public ConfigController(
            ILogger<ConfigController> logger,
            ICurrentUserService currentUserService,
            IControllerServices<TenantForLocking, TNT.Tenant> tenantForLockingService,
            ITenantService tenantService,
            ITenantMaintenanceServices maintenanceServices,
            IChangeLogService changeLogService,
            IMasterConfigManager masterConfigManager,
            IOptionsMonitor<MultiTenantConfiguration> multiTenantConfiguration,
            IMultiTenantDatabaseConfigurationInvalidator configurationInvalidator,
            IDataProtector dataProtector,
            ITenantDependencyManager dependencyManagerTnt,
            ITenantConfigurationValidator validator
        )
        {
            _logger = logger;
            _currentUserService = currentUserService;
            _tenantForLockingService = tenantForLockingService;
            _tenantService = tenantService;
            _tenantMaintenanceServices = maintenanceServices;
            _changeLogService = changeLogService;
            _masterConfigManager = masterConfigManager;
            // Only the value that is current at construction is stored, so GetReferenceConfig
            // reads the template path from that value and does not ask the monitor again.
            _multiTenantConfiguration = multiTenantConfiguration.CurrentValue;
            _configurationInvalidator = configurationInvalidator;
            _dataProtector = dataProtector;
            _dependencyManagerTnt = dependencyManagerTnt;
            _validator = validator;
        }

        /// <summary>
        ///     Check lock state of configuration
        /// </summary>
        /// <returns>Returns directory identifier if tenant configuration is locked. Otherwise returns null.</returns>
        [WCActionAuthorize("LockedBy", PermissionClass, Permission = PermissionView)]
        [Route("locked_by")]
        [CacheConfigLoad]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to check for configuration lock of tenant [Perm_ConfigData:View]")]
        public DirectoryItem LockedBy()
        {
            var currentUser = _currentUserService.GetCurrentUser();
            // Only the tenant and a TenantConfigInfo wrapper are needed to ask for the current
            // lock holder.
            var tenant = _tenantService.GetTenant(currentUser.TenantId, true, false);
            var directoryUser = _tenantMaintenanceServices.LockedBy(currentUser, new TenantConfigInfo(tenant));
            // When the configuration is not locked, the action returns null instead of an empty
            // DirectoryItem.
            if (directoryUser == null) return null;
            DirectoryItem item = new DirectoryItem();
            // The directory user is copied into a response item, and Protect runs with the
            // controller's data protector before the item is returned.
            item.Fill(directoryUser, true);
            item.Protect(_dataProtector);
            return item;
        }

        /// <summary>
        ///     Lock tenant configuration
        /// </summary>
        /// <param name="steal">
        ///     (Optional) Set to true if lock should be taken from someone else. Default = false
        /// </param>
        [WCActionAuthorize("LockConfiguration", PermissionClass, Permission = PermissionEdit)]
        [Route("lock")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to lock configuration of tenant [Perm_ConfigData:Edit]")]
        [SwaggerResponse(HttpStatusCode.PreconditionFailed, "Configuration is locked by someone else")]
        public void LockConfiguration(bool steal = false)
        {
            // The caller's LockIdentifier becomes the LockedConfigBy value written to the tenant.
            var currentUser = _currentUserService.GetCurrentUser();

            // Only the lock holder is carried in this payload. IgnoreMissingLastModDate is set
            // because the request supplies no LastModDate.
            var tenantForLocking = new TenantForLocking
            {
                LockedConfigBy = currentUser.LockIdentifier,
                IgnoreMissingLastModDate = true,
            };
            var tenant = _tenantService.GetTenant(currentUser.TenantId, true);

            // Stays null until UpdateSingle invokes the AfterReferencedObjects callback, which
            // builds it from the loaded tenant. GrantUser further down depends on that callback
            // having run.
            TenantSecurityContextIdentifier sci = null;

            _tenantForLockingService.UpdateSingle(tenant.ObjectID, tenantForLocking,
                parameters =>
                {
                    // The access callback accepts every entity. Whether locking is allowed is
                    // decided instead by CheckLockConfiguration in AfterLoad.
                    parameters.AlwaysAllowAccess = (e) => true;
                    // Runs the lock check against the tenant as loaded, not the copy fetched
                    // above. It passes steal through, so the caller can ask to take over a lock
                    // held by someone else.
                    parameters.AfterLoad = (e) => _tenantMaintenanceServices.CheckLockConfiguration(
                        currentUser,
                        new TenantConfigInfo(e),
                        steal);
                    parameters.AfterReferencedObjects = (e) => sci = new TenantSecurityContextIdentifier(e);
                    // Gives the bulk loader the Tenant schema dependencies from the tenant
                    // dependency manager, so the referenced objects used by AfterReferencedObjects
                    // can be loaded.
                    parameters.Bulk = new BulkLoaderDatabase
                    {
                        Dependencies =
                                {
                                    // Tenant
                                    {
                                        TNT.Tenant.ClassSchema,
                                        _dependencyManagerTnt.ForSchema< TNT.Tenant >()
                                    }
                                }
                    };
                }
            );

            // Must follow UpdateSingle, because sci is only assigned inside it. If the update
            // throws, the user is not granted anything and no change log is written.
            _tenantMaintenanceServices.GrantUser(sci, currentUser);

            // Written only after the lock update and GrantUser have both returned.
            _changeLogService.AddGeneralChange( ChangeType.Lock, "Configuration was locked");
        }

        /// <summary>
        ///     Unlock tenant configuration
        /// </summary>
        [WCActionAuthorize("UnlockConfiguration", PermissionClass, Permission = PermissionEdit)]
        [Route("unlock")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to unlock configuration of tenant [Perm_ConfigData:Edit]")]
        [SwaggerResponse(HttpStatusCode.PreconditionFailed, "Configuration is locked by someone else")]
        public void UnlockConfiguration()
        {
            // As with locking, the payload holds only the lock holder field plus
            // IgnoreMissingLastModDate.
            var tenantForLocking = new TenantForLocking
            {
                LockedConfigBy = string.Empty,
                IgnoreMissingLastModDate = true,
            };
            var tenant = _tenantService.GetTenant(_currentUserService.GetCurrentUser().TenantId, true);

            _tenantForLockingService.UpdateSingle(tenant.ObjectID, tenantForLocking,
                parameters =>
                {
                    parameters.AlwaysAllowAccess = (e) => true;
                    // Unlike the lock path, the unlock check receives no user, only the loaded
                    // tenant, and no security context is captured.
                    parameters.AfterLoad = (e) => _tenantMaintenanceServices.CheckUnlockConfiguration(new TenantConfigInfo(e));
                    parameters.Bulk = new BulkLoaderDatabase
                    {
                        Dependencies =
                                {
                                    // Tenant
                                    {
                                        TNT.Tenant.ClassSchema,
                                        _dependencyManagerTnt.ForSchema< TNT.Tenant >()
                                    }
                                }
                    };
                }
            );

            // Reached only when UpdateSingle completes without throwing.
            _changeLogService.AddGeneralChange( ChangeType.Unlock, "Configuration was unlocked");
        }

        /// <summary>
        ///     Download tenant configuration
        /// </summary>
        /// <returns>Current configuration or an error message if something went wrong</returns>
        [WCActionAuthorize("DownloadConfiguration", PermissionClass, Permission = PermissionView)]
        [Route("")]
        [CacheConfigLoad]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to download configuration of tenant [Perm_ConfigData:View]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Configuration of tenant was not found")]
        [SwaggerResponse(HttpStatusCode.PreconditionFailed, "Configuration is locked by someone else")]
        public HttpResponseMessage DownloadConfiguration()
        {
            var tenant = _tenantService.GetTenant(_currentUserService.GetCurrentUser().TenantId, true);
            // The response message is built by the maintenance service and returned unchanged.
            var response = _tenantMaintenanceServices.DownloadConfiguration(new TenantConfigInfo(tenant));
            // Logged after the response is built, so a download that throws leaves no log entry.
            _changeLogService.AddGeneralChange(ChangeType.Download, "Configuration was downloaded");
            return response;
        }

        /// <summary>
        /// Upload tenant configuration
        /// </summary>
        /// <param name="req">Configuration data + optional 'LastModDate'</param>
        /// <param name="validateTenantId">(Optional) Validate tenant identifier to prevent foreign configuration from been accidentally uploaded to destination tenant. Set to "false to disable.</param>
        [WCActionAuthorize("UploadConfiguration", PermissionClass, Permission = PermissionEdit)]
        [Route("")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to upload configuration of tenant [Perm_ConfigData:Edit]")]
        [SwaggerResponse(HttpStatusCode.PreconditionFailed, "Configuration is locked by someone else")]
        public void UploadConfiguration([FromBody] RequestWithByteArray req, [FromUri] bool validateTenantId = true)
        {
            // A null request, null Data or zero-length Data are all rejected before any tenant
            // lookup or parsing takes place.
            if (req?.Data is null || req.Data.Length == 0)
            {
                throw new ExceptionBadRequest("Must provide configuration data");
            }

            var currentUser = _currentUserService.GetCurrentUser();
            var tenant = _tenantService.GetTenant(currentUser.TenantId, true);

            (SellenorDBContext context, string uploadedHash) = req.GetConfigContext(TC.Root.ConfigType.Tenant);
            // The match result is computed even when validateTenantId is false, because
            // AddUploadChangeLog later uses it to word the log entry for a foreign configuration.
            var validationResult = _tenantService.CheckConfigContextForTenantMatch(context, tenant.Identifier);
            ThrowIfTenantMismatch(validateTenantId, validationResult);
            // Limits are checked on the parsed context before any fixing, updating or merging
            // changes it.
            TenantConfigurationLimits.CheckForCurrentTenant(context, _currentUserService, _tenantService);

            var report = new Report(true);
            // Fixes are applied in place to the uploaded context. Their report is not read again
            // here.
            CurrentIssueFixer.ForTenant(context, report);

            // Set through the out parameter of UpdateTenant in both branches below, and read only
            // after validation.
            bool invalidateConfigCache;
            if (tenant.MasterConfig != null)
            {
                // Identifier of the master configuration last merged into the uploaded data.
                // Without it the action cannot tell which master objects are present, so the
                // upload is refused.
                string lastAppliedMasterConfigIdentifier = ConfigMerger.GetMasterConfigIdentifier(context);
                if (lastAppliedMasterConfigIdentifier == null)
                {
                    _logger.LogWarning(
                        "Unknown master configuration in configuration of tenant '{TenantDisplayName}'. No automatic merge possible.",
                        tenant.DisplayName
                    );
                    throw new ExceptionBadRequest("Could NOT determine previously applied master configuration. Configuration too old.");
                }

                var masterConfig = tenant.MasterConfig;
                var masterConfigContext = _masterConfigManager.GetMasterConfigContext(masterConfig);

                // Check and run update
                var configVersion = MelvoRa.Msx.ConfigUpdate.Services.ReadSchemaVersion(context);
                // The uploaded and master schema versions are compared to decide whether to refuse
                // the upload, leave it as is, or update it.
                var masterConfigVersion = MelvoRa.Msx.ConfigUpdate.Services.ReadSchemaVersion(masterConfigContext);

                // A tenant configuration newer than its master is refused. For example, uploaded
                // version 7 against master version 6 throws.
                if (configVersion > masterConfigVersion)
                {
                    throw new ExceptionBadRequest($"Cannot upload configuration with version {configVersion}. Master configuration must be updated from older version {masterConfigVersion} first.");
                }

                // An older tenant configuration is raised to the master's version. For example, 5
                // against 7 updates from "5" to "7" using the string forms of the versions.
                if (configVersion < masterConfigVersion)
                {
                    string updateFrom = configVersion.ToString();
                    string updateTo = masterConfigVersion.ToString();
                    _logger.LogInformation(
                        "Configuration version is {ConfigVersionTenant}. Must be updated to {ConfigVersionMaster}.",
                        configVersion, masterConfigVersion
                    );
                    var configUpdateHandler = CreateUpdateHandler();
                    configUpdateHandler.SetProductTypeGROUP_MSX();

                    // The reference configuration is read from the tenant template file and
                    // disposed once the update ends, even if it throws.
                    using (var referenceConfig = GetReferenceConfig())
                    {
                        configUpdateHandler.InitByConfigs(context, referenceConfig, null);
                        // NoUpdateNecessary skips the update and 0 runs it. Any other value is
                        // reported back as a failed check.
                        int check = configUpdateHandler.PerformUpdateCheck();
                        if (UpdateHandler.NoUpdateNecessary != check)
                        {
                            if (0 != check)
                            {
                                throw new ExceptionBadRequest($"Update check failed with return value {check}");
                            }
                            configUpdateHandler.DoUpdateFromTo(false, updateFrom, updateTo, false);
                        }
                    }
                }

                // A single merger, keyed to the tenant's current master, serves both the removal
                // step and the merge step.
                var merger = new ConfigMerger(masterConfig.DisplayName, masterConfig.Identifier, ConfigMergerOptionTemplates.MasterConfigMergeOnUpload);
                // When the uploaded data was last merged with a different master, that master's
                // objects are removed first. A failed removal aborts the upload and puts the
                // removal report in Details.
                if (lastAppliedMasterConfigIdentifier != masterConfig.Identifier)
                {
                    var reportRemove = new Report(true);
                    var removeResult = merger.RemoveMasterObjects(context, true, reportRemove);
                    if (!removeResult.Success)
                    {
                        var ex = new ExceptionBadRequest("Could not remove objects of previously applied master configuration '" + ConfigMerger.GetMasterConfigDisplayName(context) + "'");
                        ex.Details = reportRemove.AsString();
                        throw ex;
                    }
                }

                // Assigned only inside the callback that UpdateTenant invokes.
                ConfigMerger.Result res = null;
                var reportMerge = new Report(true);
                // The merge runs as a callback within UpdateTenant. If the callback never runs,
                // res stays null, and the `?? false` below treats that the same as an unsuccessful
                // merge.
                _tenantService.UpdateTenant(tenant, context, () => { res = merger.Merge(masterConfigContext, context, reportMerge); }, false, out invalidateConfigCache);
                if (!(res?.Success ?? false))
                {
                    var ex = new ExceptionBadRequest("Could not merge objects of master configuration '" + masterConfig.DisplayName + "'");
                    ex.Details = reportMerge.AsString();
                    throw ex;
                }
                // Records this single tenant as changed at the current time.
                _masterConfigManager.UpdateChangedTenants(new List<TNT.Tenant> { tenant }, SellenorDateTime.Now);
            }
            else
            {
                _logger.LogWarning(
                    "No master configuration set for tenant '{TenantDisplayName}'. No automatic merge necessary.",
                    tenant.DisplayName
                );
                // Without a master configuration the context is stored with no merge callback, and
                // the version check and merge steps are skipped.
                _tenantService.UpdateTenant(tenant, context, null, false, out invalidateConfigCache);
            }

            // Validate tenant configuration
            _validator.Validate(context, options =>
            {
                // Validation throws on any failure. It checks rules outside any rule set as well
                // as the tenant configuration rule sets, and runs after the merge, so merged
                // master objects are validated too.
                options.ThrowOnFailures();
                options.IncludeRulesNotInRuleSet();
                options.IncludeRuleSetsForTenantConfig();
            });

            // Upload to tenant
            _tenantMaintenanceServices.UploadConfiguration(new TenantConfigInfo(tenant), req.GetChangedData(context) ?? uploadedHash);

            // Invalidate cache if tenant configuration changed
            if (invalidateConfigCache)
            {
                // Invalidation happens only when UpdateTenant reported that the stored
                // configuration changed.
                _configurationInvalidator.Invalidate(tenant.Identifier);
            }

            // Runs last, so an upload that throws at any earlier step leaves no log entry.
            AddUploadChangeLog(validationResult);
        }

        /// <summary>
        /// Builds a file-based ConfigData from the tenant template path in the multi-tenant
        /// settings. The file name is taken from that path, and the current user's display name is
        /// passed along.
        /// </summary>
        private ConfigData GetReferenceConfig()
        {
            string filePath = _multiTenantConfiguration.TemplateLocationConfiguration.TenantConfig;
            var user = _currentUserService.GetCurrentUser();
            string fileName = IO.Path.GetFileName(filePath);
            return new ConfigData(MelvoRa.Msx.Application.ConfigINI.GeneralConfig.EConfigType.File, fileName, filePath, user.DisplayName, false);
        }

        #region Private

        /// <summary>
        /// Creates an update handler with multi-tenant configuration updates allowed.
        /// UploadConfiguration then sets the product type before initialising it with the configs.
        /// </summary>
        private static UpdateHandler CreateUpdateHandler()
        {
            return new UpdateHandler(false)
            {
                // Allow MT config updates
                AllowUpdateMT = true
            };
        }

        /// <summary>
        /// Returns without effect when validation is turned off or the tenant matched. Otherwise it
        /// throws a bad request with the error code set, after copying each TenantData pair into
        /// the exception's Data.
        /// </summary>
        private static void ThrowIfTenantMismatch(bool validateTenantId, TenantMatchResult matchResult)
        {
            if (!validateTenantId || matchResult.Match)
            {
                return;
            }

            var ex = new ExceptionBadRequest("Uploaded configuration does not belong to the current tenant")
            {
                ErrorCode = "tnt0001"
            };
            foreach (var pair in matchResult.TenantData)
            {
                ex.Data.Add(pair.Key, pair.Value);
            }
            throw ex;
        }

        /// <summary>
        /// A matching tenant gets the plain upload entry. A foreign upload names the owning tenant
        /// from TenantData: for example, display name "Alpha" and identifier "A1" give "Foreign
        /// configuration that belongs to tenant 'Alpha' (A1) was uploaded".
        /// </summary>
        private void AddUploadChangeLog(TenantMatchResult matchResult)
        {
            if (matchResult.Match)
            {
                _changeLogService.AddGeneralChange(ChangeType.Upload, "Configuration was uploaded");
                return;
            }

            string identifier = matchResult.TenantData[TC.TenantProvisioned.MemberSchema.Identifier.Name];
            string displayName = matchResult.TenantData[TC.TenantProvisioned.MemberSchema.DisplayName.Name];
            string msg = "Foreign configuration that belongs to tenant '" + displayName + "' (" + identifier + ") was uploaded";
            _changeLogService.AddGeneralChange(ChangeType.Upload, msg);
        }
        #endregion Private
    }
}
