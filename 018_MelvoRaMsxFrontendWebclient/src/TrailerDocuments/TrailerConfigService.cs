/*
 * Reads and saves the trailer configuration, which holds the tenant-level option
 * DisallowDocumentChangeOnUse. The option applies only in multi-tenant mode; in single-tenant mode
 * reads return an empty configuration and saves change nothing. To save, the service loads its own
 * copy of the current tenant in a transaction, creates the ConfigLimits entity if the tenant has
 * none, and commits only when something changed.
 */
using MelvoRa.Cymerel.Resolver;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Serializing.Trailer;
using Microsoft.Extensions.Options;
using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments
{
    public class TrailerConfigService
    {

        private readonly WebClientConfiguration _webClientConfiguration;
        private readonly ICurrentTenantService _currentTenantService;
        private readonly ITransactionFactory _transactionFactory;

        public TrailerConfigService(IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
                                        ICurrentTenantService currentTenantService,
            ITransactionFactory transactionFactory)
        {
            _webClientConfiguration = webClientConfiguration.CurrentValue;
            _currentTenantService = currentTenantService;
            _transactionFactory = transactionFactory;
        }

        /// <summary>
        /// In single-tenant mode the result keeps Options null. In multi-tenant mode the flag is
        /// null when the tenant has no ConfigLimits entity.
        /// </summary>
        public Task<TrailerSimple> GetConfigAsync(CancellationToken cancellationToken = default)
        {
            TrailerSimple result = new TrailerSimple();
            if (!_webClientConfiguration.MultiTenant)
            {
                return Task.FromResult(result);
            }

            TNT.Tenant tenant = _currentTenantService.GetTenant();
            result.Options = new TrailerOptions
            {
                DisallowDocumentChangeOnUse = tenant.ConfigLimits?.DisallowTrailerDocumentChangeOnUse
            };

            return Task.FromResult(result);
        }

        /// <summary>
        /// The config passed in is returned as given, not reloaded from the database.
        /// </summary>
        public async Task<TrailerSimple> SaveConfigAsync(TrailerSimple config,
                                                         CancellationToken cancellationToken = default)
        {
            await UpdateTenantSpecificConfig(config);

            return config;
        }

        private Task UpdateTenantSpecificConfig(TrailerSimple config)
        {
            // A null Options object, or single-tenant mode, means there is nothing to persist.
            if (!_webClientConfiguration.MultiTenant || config.Options == null)
            {
                return Task.CompletedTask;
            }

            TNT.Tenant tenant = _currentTenantService.GetTenant();

            using ITransaction transaction = _transactionFactory.CreateTransaction<TNT.Tenant>(null);
            SellenorDBContext context = transaction.Context;

            SellenorDBSelector selector = new SellenorDBSelector(true);
            selector.AddNode(SellenorDBFilter.F(TNT.Tenant.MemberSchema.Identifier, tenant.Identifier));
            // The tenant from the tenant service is looked up again by Identifier inside the
            // transaction's context. Changes are written to this copy, and only this copy is saved
            // by Execute.
            TNT.Tenant tenantAdmin = context.GetSingleInstance<TNT.Tenant>(selector);

            using (new SellenorDBEntity.KeepValueIfUnchanged(tenant))
            {
                // A null DisallowDocumentChangeOnUse leaves the stored value untouched, so a
                // client can omit the option without resetting it.
                if (config.Options.DisallowDocumentChangeOnUse.HasValue)
                {
                    // A tenant with no limits entity gets a new ConfigLimits, which is attached to
                    // the tenant before the flag is set on it.
                    if (tenantAdmin.ConfigLimits == null)
                    {
                        TNT.ConfigLimits convLimits = context.CreateInstance<TNT.ConfigLimits>();
                        context.UpdateEntity(convLimits);

                        tenantAdmin.ConfigLimits = convLimits;
                        context.UpdateEntity(tenantAdmin);
                    }

                    tenantAdmin.ConfigLimits.DisallowTrailerDocumentChangeOnUse = config.Options.DisallowDocumentChangeOnUse.Value;
                } 
            }

            // Execute runs only when the context holds changed entities, so saving a value equal
            // to the stored one does no write.
            if (context.HasChangedEntities())
            {
                transaction.Execute();
            }

            return Task.CompletedTask;
        }
    }
}
