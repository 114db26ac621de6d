/*
 * Lets the current user list the tenants they may impersonate and switch into one of them. Both
 * operations query tenants through the tenant controller service with the Impersonate access
 * right, the Deny predicate and one shared bulk loader that carries the tenant dependencies.
 * Listing builds a ConfigurationName per tenant and keeps only those where the user holds roles,
 * sorted by display name. Impersonating looks one tenant up by identifier and builds a
 * ConfigurationProcessingToken, then writes two changelog entries: the first with a null token and
 * the second with a token representation of the tenant.
 */
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Administration;
using MelvoRa.Msx.Frontend.Webclient.Authentication.Changelog;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Roles;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication.Impersonation
{
    public class ImpersonationService : IImpersonationService
    {
        private readonly ILogger<ImpersonationService> _logger;
        private readonly IControllerServices<TNT.Poco.Tenant, TNT.Tenant> _tenantService;        
        private readonly ICurrentUserService _currentUserService;               
        private readonly IChangeLogService _changeLogService;
        private readonly IRolesManagerInternal _rolesManagerInternal;
        private readonly IAccessorsManager _accessorsManager;
        private readonly ISessionDataEncyptor _sessionDataEncyptor;
        private readonly IDirectoryInitParametersFactory _directoryInitParametersFactory;
        private readonly ITenantDependencyManager _tenantDependencyManager;
        /// <summary>
        /// Captures CurrentValue once, so configuration changes made after construction are not
        /// seen by this instance.
        /// </summary>
        private readonly WebClientConfiguration _webClientConfiguration;

        /// <summary>
        /// Contains dependencies that are needed when returning a list of tenants.
        /// </summary>
        private readonly BulkLoaderDatabase _bulkLoaderDatabase;

        public ImpersonationService(ILogger<ImpersonationService> logger, IControllerServices<TNT.Poco.Tenant, TNT.Tenant> tenantService,
            ICurrentUserService currentUserService, IChangeLogService changeLogService, IRolesManagerInternal rolesManagerInternal, IAccessorsManager accessorsManager, ISessionDataEncyptor sessionDataEncyptor, IDirectoryInitParametersFactory directoryInitParametersFactory, IOptionsMonitor<WebClientConfiguration> webClientConfiguration, ITenantDependencyManager tenantDependencyManager)
        {            
            this._logger = logger;            
            this._tenantService = tenantService;            
            this._currentUserService = currentUserService;            
            this._changeLogService = changeLogService;
            this._rolesManagerInternal = rolesManagerInternal;
            this._accessorsManager = accessorsManager;
            this._sessionDataEncyptor = sessionDataEncyptor;
            this._directoryInitParametersFactory = directoryInitParametersFactory;
            this._tenantDependencyManager = tenantDependencyManager;
            this._webClientConfiguration = webClientConfiguration.CurrentValue;

            // Created once per service instance and reused by both queries, with the tenant
            // dependencies registered under the tenant class schema.
            _bulkLoaderDatabase = new BulkLoaderDatabase()
            {
                Dependencies =
                {
                    [TNT.Tenant.ClassSchema] = _tenantDependencyManager.ForSchema<TNT.Tenant>()
                }
            };
        }

        public IEnumerable<ConfigurationName> GetTenantsToImpersonate()
        {
            // The tenant query runs here, eagerly. The Select, Where and OrderBy below are
            // deferred and run only when the caller enumerates the result.
            var tenants = _tenantService.GetAll(parameters =>
            {
                parameters.AccessRight = ObjAccess.AR_TNT_Tenant.MemberSchema.Impersonate;
                parameters.AlwaysDenyAccess = Deny;
                parameters.Bulk = _bulkLoaderDatabase;
            });

            var user = _currentUserService.GetCurrentUser();

            // Each enumeration of the returned sequence constructs ConfigurationName again, which
            // repeats the uncached accessor and role lookups for every tenant.
            var tenantsToImpersonate = tenants.Entities
                .Select(t =>
                {
                    return new ConfigurationName(user, t, _accessorsManager, _rolesManagerInternal);
                })
                .Where(cn => cn.Roles.Count > 0)
                .OrderBy(cn => cn.DisplayName);

            return tenantsToImpersonate;
        }

        public ConfigurationProcessingToken ImpersonateTenant(string tenantId)
        {
            _logger.LogDebug("Impersonate to tenant '{TenantId}'", tenantId);

            SellenorDBSelector dbs = new SellenorDBSelector(true);
            // Results are sorted by display name and filtered to the requested identifier.
            dbs.AddNode(SellenorDBSort.S(TNT.Tenant.MemberSchema.DisplayName, true));
            dbs.AddNode(SellenorDBFilter.F(TNT.Tenant.MemberSchema.Identifier, tenantId));

            var tenants = _tenantService.GetFiltered(dbs, parameters =>
            {
                parameters.AccessRight = ObjAccess.AR_TNT_Tenant.MemberSchema.Impersonate;
                parameters.AlwaysDenyAccess = Deny;
                parameters.Bulk = _bulkLoaderDatabase;
            });

            // When no tenant matches under these access parameters, the request fails as not
            // found.
            if (tenants.Count == 0)
            {
                throw new ExceptionNotFound($"Tenant with ID '{tenantId}' was not found");
            }

            // If several tenants match, the first one in display-name order is used.
            TNT.Poco.Tenant selectedTenant = tenants.Entities[0];
            User user = _currentUserService.GetCurrentUser();

            _logger.LogDebug("Create ConfigurationProcessingToken");
            // Throws ExceptionForbidden when the user has no role in the tenant. In that case
            // nothing is written to either changelog.
            ConfigurationProcessingToken token = new ConfigurationProcessingToken(user, selectedTenant, _sessionDataEncyptor, _accessorsManager, _rolesManagerInternal, _directoryInitParametersFactory, _webClientConfiguration);

            //master logging startet        
            _logger.LogDebug("Write to changelog of master");
            // The null token sends this entry to the master changelog, as the log message above
            // states.
            this._changeLogService.AddUserImpersionationToContext(user, token.SessionData.TenantId, null);

            _logger.LogDebug("Write to changelog of tenant '{TenantId}'", tenantId);
            // This token representation of the selected tenant makes the second entry go to that
            // tenant's changelog.
            var pocoToken = new TokenRepresentationByTenant(selectedTenant.Identifier);

            this._changeLogService.AddUserImpersionationToContext(user, token.SessionData.TenantId, pocoToken);

            _logger.LogDebug("Impersonated to tenant '{TenantId}'", tenantId);
            return token;
        }

        /// <summary>
        /// Returns true for revoked tenants and for tenants with no applied master config, and both
        /// tenant queries use it as AlwaysDenyAccess.
        /// </summary>
        private static bool Deny(TNT.Tenant tenant)
        {
            // Denied when the tenant is revoked or has no applied master config.
            return tenant.State == (long)TNT.Root.TenantState.Revoked || tenant.AppliedMasterConfig == null;
        }
    }
}
