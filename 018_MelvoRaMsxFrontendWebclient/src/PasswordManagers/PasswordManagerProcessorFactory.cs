/*
 * Builds the processor that serves one password manager. The first method is the entry for callers
 * holding a tenant-qualified identifier: it picks a read-only context for a single-tenant setup or
 * splits off and validates the tenant, then delegates. The second method checks the current user's
 * view right, loads the manager record, and chooses a remote processor (on request, or when the
 * record has no database) or a database-backed one, wrapped read-only when configured so. Services
 * are resolved from the provider on each call, and configuration is read through CurrentValue each
 * time, so changed options apply to the next call.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.PasswordManagers;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using ObjAccess;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;

namespace MelvoRa.Msx.Frontend.Webclient.PasswordManagers;

public class PasswordManagerProcessorFactory : IPasswordManagerProcessorFactory
{
    private readonly ILogger<PasswordManagerProcessorFactory> _logger;
    /// <summary>
    /// Read through CurrentValue on each call and also passed whole to the processors it creates.
    /// </summary>
    private readonly IOptionsMonitor<WebClientConfiguration> _webClientConfiguration;
    private readonly IRemotingClientFactory _remotingClientFactory;
    /// <summary>
    /// Used to resolve the transaction factory, tenant, user, access and database services at call
    /// time instead of through the constructor.
    /// </summary>
    private readonly IServiceProvider _serviceProvider;

    public PasswordManagerProcessorFactory(
        ILogger<PasswordManagerProcessorFactory> logger,
        IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
        IServiceProvider serviceProvider,
        IRemotingClientFactory remotingClientFactory)
    {
        _logger = logger;
        _webClientConfiguration = webClientConfiguration;
        _serviceProvider = serviceProvider;
        _remotingClientFactory = remotingClientFactory;
    }

    /// <summary>
    /// Returns a processor over a read-only context; tenantPwdMgrId receives the identifier to use
    /// inside the tenant, which equals pwdMgrId in a single-tenant setup. No user is passed, so a
    /// remote processor labels the caller "[Anonymous]".
    /// </summary>
    public IPwdMgmtProcessor GetPasswordManagerProcessorReadOnlyByTenant(string displayName, string pwdMgrId, out string tenantPwdMgrId)
    {
        // single tenant installation
        ITransactionFactory transactionFactory = _serviceProvider.GetRequiredService<ITransactionFactory>();
        if (!_webClientConfiguration.CurrentValue.MultiTenant)
        {
            _logger.LogDebug("SINGLE tenant installation -> get password manager from SINGLE configuration");
            tenantPwdMgrId = pwdMgrId;
            return GetPasswordManagerProcessor(null!, transactionFactory.CreateReadonlyContextTC(null), pwdMgrId);
        }

        // multi tenant installation
        ITenantService tenantService = _serviceProvider.GetRequiredService<ITenantService>();
        // Splits the incoming identifier into the tenant identifier and the manager identifier
        // within that tenant; only the latter is used for the lookup below.
        tenantService.SeparateTenantId(pwdMgrId, out string? tenantIdentifier, out tenantPwdMgrId);
        TNT.Tenant? tenant = tenantService.GetTenant(tenantIdentifier!, false);
        // A tenant counts only when found and in state 1; a missing tenant and one in any other
        // state both end in the same not-found error.
        if (tenant == null || tenant.State != 1)
        {
            throw new ExceptionNotFound($"Tenant for identifier '{tenantIdentifier}' was not found");
        }

        _logger.LogDebug("get password manager from tenant configuration");
        SellenorDBContext ctx = transactionFactory.CreateReadonlyContextTCForTenant(tenant);
        // The tenant is passed on explicitly so the processor is built for it rather than for the
        // request's current tenant; needsRemoting is false, so remoting happens only if the record
        // has no database.
        return GetPasswordManagerProcessor(null!, ctx, tenantPwdMgrId, false, tenant);
    }

    /// <summary>
    /// Order matters: access is checked before the record is loaded, so a forbidden caller learns
    /// nothing about whether the identifier exists; then the processor type is chosen and the
    /// read-only wrapper is applied last.
    /// </summary>
    public IPwdMgmtProcessor GetPasswordManagerProcessor(User user, SellenorDBContext ctx, string pwdMgrId, bool needsRemoting = false, TNT.Tenant? tenant = null)
    {
        ICurrentUserService currentUserService = _serviceProvider.GetRequiredService<ICurrentUserService>();
        ICurrentTenantService currentTenantService = _serviceProvider.GetRequiredService<ICurrentTenantService>();
        IControllerServicesAccessChecker accessChecker = _serviceProvider.GetRequiredService<IControllerServicesAccessChecker>();

        CheckAccessPasswordManagerById(pwdMgrId, currentUserService, accessChecker);

        // OR-combined lookup: "42" matches a record whose Identifier is "42" or whose ID is 42,
        // while "abc" can only match by Identifier.
        SellenorDBSelector selector = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
        selector.AddNode(SellenorDBFilter.F(TC.PwdMgmt.MemberSchema.Identifier, pwdMgrId));
        if (long.TryParse(pwdMgrId, out long pwdMngrIdAsNumber))
        {
            selector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, pwdMngrIdAsNumber));
        }
        // A failed lookup becomes a not-found error rather than a null processor.
        if (!ctx.TryGetSingleInstance(out TC.PwdMgmt pwdMgmt, selector))
        {
            throw new ExceptionNotFound($"Password manager for identifier '{pwdMgrId}' was not found");
        }

        IPwdMgmtProcessor pwdMgmtProcessor;
        // True when the record references no database; such a manager can only be served through
        // remoting.
        bool noDatabaseConfigured = pwdMgmt.Database == null;

        _logger.LogDebug("NeedsRemoting='{NeedsRemoting}'; DatabaseConfigured='{DatabaseConfigured}'", needsRemoting, noDatabaseConfigured);

        WebClientConfiguration webClientConfiguration = _webClientConfiguration.CurrentValue;
        // Remote when the caller asks for it or the record has no database; "|" evaluates both
        // flags but gives the same result as "||" here.
        if (needsRemoting | noDatabaseConfigured)
        {
            ICurrentUserAllAccessPasswordService? currentUserAllAccessPasswordService = _serviceProvider.GetRequiredService<ICurrentUserAllAccessPasswordService>();

            if (webClientConfiguration.MultiTenant)
            {
                // An explicitly passed tenant wins over the request's current tenant; the first
                // server whose state is 1 is used, in the order ServerStates yields them.
                TNT.Tenant currenTenant = tenant ?? currentTenantService.GetTenant();
                TNT.Server? server = currenTenant.ServerStates.Where(state => state.State == 1)
                                                              .Select(state => state.Server)
                                                              .FirstOrDefault();
                if (server == null)
                {
                    throw new ExceptionNotFound($"No server to get password from configured for tenant '{currenTenant.DisplayName}'");
                }
                // A null user is shown as "[Anonymous]", and the identifier is passed on exactly
                // as received.
                pwdMgmtProcessor = new PwdMgmtProcessorRemoting(server.ServerName, user?.DisplayName ?? "[Anonymous]", pwdMgrId, _remotingClientFactory, currentUserService, currentUserAllAccessPasswordService, _webClientConfiguration);
            }
            else
            {
                // A single-tenant setup always sends remote requests to the configured bridge
                // head.
                pwdMgmtProcessor = new PwdMgmtProcessorRemoting(webClientConfiguration.RemotingConfiguration.BridgeHead, user?.DisplayName ?? "[Anonymous]", pwdMgrId, _remotingClientFactory, currentUserService, currentUserAllAccessPasswordService, _webClientConfiguration);
            }
        }
        else
        {
            IDatabaseConfiguration databaseConfiguration = _serviceProvider.GetRequiredService<IDatabaseConfiguration>();
            IPasswordComplexityChecker passwordComplexityChecker = _serviceProvider.GetRequiredService<IPasswordComplexityChecker>();

            if (webClientConfiguration.MultiTenant)
            {
                // Database-backed processor bound to a tenant; the single-tenant branch uses the
                // overload without one.
                TNT.Tenant? currentTenant = tenant ?? currentTenantService.GetTenant();
                pwdMgmtProcessor = new PwdMgmtProcessorDatabase(pwdMgmt, currentTenant, pwdMgrId, databaseConfiguration, passwordComplexityChecker, currentUserService, _webClientConfiguration);
            }
            else
            {
                pwdMgmtProcessor = new PwdMgmtProcessorDatabase(pwdMgmt, pwdMgrId, databaseConfiguration, passwordComplexityChecker, currentUserService, _webClientConfiguration);
            }
        }

        if (webClientConfiguration.ReadOnly)
        {
            // The read-only wrapper decorates whichever processor was chosen, remote or database,
            // because it is applied after both branches.
            pwdMgmtProcessor = new PwdMgmtProcessorReadOnly(pwdMgmtProcessor);
        }

        return pwdMgmtProcessor;
    }

    /// <summary>
    /// Skipped entirely when there is no current user, as on the tenant entry path with no
    /// signed-in user. With a user, the identifier must parse as a long: "pm-1" throws a bad
    /// request here even though the lookup would accept a textual identifier.
    /// </summary>
    private void CheckAccessPasswordManagerById(string pwdMgrId, ICurrentUserService currentUserService, IControllerServicesAccessChecker accessChecker)
    {
        if (!currentUserService.HasCurrentUser())
        {
            return;
        }

        if (long.TryParse(pwdMgrId, out long pwdMngrIdAsNumber) == false)
        {
            throw new ExceptionBadRequest($"{pwdMgrId} is not a valid ID");
        }

        string geminiId = TC.PwdMgmt.ClassSchema.CreateGeminiId(pwdMngrIdAsNumber);
        if (!ViewAllowed(accessChecker, geminiId, out _))
        {
            throw new ExceptionForbidden($"Not allowed to access password manager with ID {pwdMngrIdAsNumber}");
        }
    }

    /// <summary>
    /// Grants viewing when CheckAccess succeeds and either yields no access-right object or one
    /// whose ViewInMonitor member reads exactly 1; a failed CheckAccess, or a value of 0 or any
    /// other number, denies.
    /// </summary>
    private static bool ViewAllowed(IControllerServicesAccessChecker accessChecker, string geminiid, out AccessRight ar)
    {
        if (!accessChecker.CheckAccess(geminiid, TC.PwdMgmt.ClassSchema, out ar))
        {
            return false;
        }
        if (ar == null)
        {
            return true;
        }

        long viewInMonitor = 0;
        ObjAccess.AR_PwdMgmt.MemberSchema.ViewInMonitor.GetData<long>(ar, out viewInMonitor);
        return viewInMonitor == 1;
    }
}
