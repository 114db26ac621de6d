/*
 * Signs in the user named by the current JWT claims and, when the tenant's Azure directory asks
 * for consent, records that consent. Handle gets the current user and looks up its tenant. With no
 * tenant, or with consent not switched on, it does a plain login and stops. When consent is given,
 * it adds the tenant's groups and users to the tenant security context, logs in, and then writes
 * the configured consent app id onto a freshly read tenant inside a transaction.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Microsoft.Extensions.Options;
using MediatR;
using static ObjAccess.Root;
using System.Threading;
using System.Threading.Tasks;
using TNT;
using static MelvoRa.Gemini.SellenorDBFilter;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication.Commands
{

    /*
     * Command
     */

    public class AuthorizeByClaimCommand : IRequest<User>
    {
        /// <summary>
        /// True when the caller reports that consent was granted; false skips both the security
        /// context update and the tenant write, leaving only the login.
        /// </summary>
        public bool ConsentGiven { get; set; }
    }

    /*
     * Handler
     */

    public class AuthorizeByClaimCommandHandler : IRequestHandler<AuthorizeByClaimCommand, User>
    {
        private readonly IJwtAuthorizationService _authorizationService;
        private readonly DirectoryConfiguration _directoryConfiguration;
        private readonly ISecurityContextManager _securityContextManager;
        private readonly ITenantReaderService _tenantService;
        private readonly ITransactionFactory _transactionFactory;

        public AuthorizeByClaimCommandHandler(IJwtAuthorizationService authorizationService, IOptionsMonitor<DirectoryConfiguration> directoryConfiguration,
            ITenantReaderService tenantService, ITransactionFactory transactionFactory, ISecurityContextManager securityContextManager)
        {
            _authorizationService = authorizationService;
            // CurrentValue is read once here, so this instance keeps the configuration as it was
            // when it was built.
            _directoryConfiguration = directoryConfiguration.CurrentValue;
            _tenantService = tenantService;
            _transactionFactory = transactionFactory;
            _securityContextManager = securityContextManager;
        }

        public async Task<User> Handle(AuthorizeByClaimCommand request, CancellationToken cancellationToken)
        {
            var user = await _authorizationService.GetCurrentUser();

            var tenant = _tenantService.GetTenant(user.TenantId, true);
            // The `not { UseConsent: true }` pattern also matches a null DirectoryAzure. So the
            // consent path below runs only for a found tenant whose DirectoryAzure exists and has
            // UseConsent set to true.
            switch (tenant)
            {
                case null:
                case
                {
                    DirectoryAzure: not
                    {
                        UseConsent: true
                    }
                }:
                    return await _authorizationService.Login(false);
            }

            if (request.ConsentGiven)
            {
                // Load comes before the change and Save after it, so the tenant groups and users
                // are added to the loaded state and then persisted before the context is disposed.
                using (var securityContext = _securityContextManager.GetSecurityContextKeepLock(tenant.Identifier, TokenType.Tenant))
                {
                    securityContext.Load();
                    securityContext.AddTenantGroupsAndUsers();
                    securityContext.Save();
                }
            }

            // Login runs after the security context has been saved. It is also the only step both
            // consent branches share.
            user = await _authorizationService.Login(false);

            if (!request.ConsentGiven)
            {
                return user;
            }

            using (var transaction = _transactionFactory.CreateTransaction<Tenant>(null))
            {
                transaction.Start();
                var sellenorDbContext = transaction.Context;

                // The tenant is read again inside the transaction by Identifier, rather than using
                // the object GetTenant returned, so the consent id is written onto the entity this
                // context tracks.
                var filter = new SellenorDBSelector(true);
                filter.AddNode(F(Tenant.MemberSchema.Identifier, tenant.Identifier));
                var latestTenant = sellenorDbContext.GetSingleInstance<Tenant>(filter);

                // The consent id is assigned inside a KeepValueIfUnchanged scope on the entity.
                // Execute then runs only if the context reports changed entities; otherwise the
                // transaction is disposed without executing.
                using (new SellenorDBEntity.KeepValueIfUnchanged(latestTenant))
                {
                    latestTenant.DirectoryAzure.LastConsentedId = _directoryConfiguration.EntraIdConfiguration.ConsentAppId;
                }

                if (sellenorDbContext.HasChangedEntities())
                    transaction.Execute();
            }

            return user;
        }
    }
}
