/*
 * Loads a tenant's license text from that tenant's database and wraps it in a License object.
 * GetLicenseAsync checks the id and hands off to GetLicenseData. That method finds the tenant
 * through the tenant reader service, opens the tenant's configuration store under the "-lic" entry
 * and loads the stored text from it. All of this runs synchronously, and the result is returned as
 * an already completed task.
 */
using MelvoRa.Cymerel.Licensing;
using MelvoRa.Cymerel;
using MelvoRa.Msx.Frontend.Webclient.Attributes;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;

namespace MelvoRa.Msx.Frontend.Webclient.Licensing
{
    /// <summary>
    /// Service that provides LicenseProvider for multi-tenant environments.
    /// </summary>
    [Service(ServiceType.Client)]
    public class MultiTenantLicenseService : ILicenseService
    {
        private readonly ILogger<MultiTenantLicenseService> _logger;
        private readonly ITenantReaderService _tenantReaderService;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="tenantReaderService"></param>
        public MultiTenantLicenseService(ILogger<MultiTenantLicenseService> logger, ITenantReaderService tenantReaderService)
        {
            _logger = logger;
            _tenantReaderService = tenantReaderService;
        }

        /// <summary>
        /// Get license of the current tenant.
        /// </summary>
        /// <param name="tenantId"></param>
        /// <returns></returns>
        public Task<ILicense> GetLicenseAsync(string tenantId)
        {
            // The debug line is written before the id is checked, so blank or null ids are logged
            // too.
            _logger.LogDebug("Get license for tenant '{TenantId}'", tenantId);

            if (string.IsNullOrWhiteSpace(tenantId))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(tenantId));
            }

            return Task.FromResult<ILicense>(new License(GetLicenseData(tenantId)));
        }

        [MethodTimer.Time]
        private String GetLicenseData(string tenantId)
        {
            // A null tenant means no tenant matched the id, and it is reported as not found rather
            // than as a server error.
            TNT.Tenant tenant = _tenantReaderService.GetTenant(tenantId, true, false);
            if (tenant == null)
            {
                throw new ExceptionNotFound($"Tenant with ID '{tenantId}' was not found.");
            }

            string license;
            // The using block disposes the configuration store right after loading, before the log
            // line and the return. The license variable stays assigned because Load returned true.
            using (ConfigData.ConfigData config = ConfigData.ConfigData.CreateForTenant(tenant.Database.GetDatabaseConnection(), tenant.DisplayName, tenant.Identifier, "-lic"))
            {
                String data;
                if (!config.Exists(false))
                {
                    throw new ExceptionNotFound($"License of tenant '{tenant.DisplayName}' was not found.");
                }

                // If Load fails, the out value data is put into the error message.
                if (!config.Load(out license, false, SellenorDuration.Zero, out data))
                {
                    throw new ExceptionServerError($"Could not read license data: {data}");
                }
            }

            _logger.LogDebug("Readed license data of tenant '{TenantDisplayname}' ('{TenantId}') from database.", tenant.DisplayName, tenant.Identifier);

            return license;
        }
    }
}
