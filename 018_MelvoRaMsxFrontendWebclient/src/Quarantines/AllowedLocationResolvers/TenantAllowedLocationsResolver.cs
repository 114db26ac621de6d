/*
 * Resolves allowed locations for tenant-token users from a local read-only data context instead of
 * a remote server. It then applies the base class admin or user filter. Any other token type gets
 * an empty result.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Data;
using Microsoft.Extensions.Logging;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.AllowedLocationResolvers;

public class TenantAllowedLocationsResolver : AllowedLocationsResolverBase
{
    private readonly ITransactionFactory _transactionFactory;
    private readonly ILogger<TenantAllowedLocationsResolver> _logger;

    public TenantAllowedLocationsResolver(ILogger<TenantAllowedLocationsResolver> logger, IControllerServicesAccessChecker controllerServicesAccessChecker, ITransactionFactory transactionFactory)
        : base(logger, controllerServicesAccessChecker)
    {
        _logger = logger;
        _transactionFactory = transactionFactory;
    }

    private string[] GetLocationsAndExtract(User user, Func<string, SellenorDBCollection<TC.LocationBase>, string[]> extractMethod)
    {
        // A non-tenant token returns an empty array before any data is loaded.
        if (user.TokenType != ObjAccess.Root.TokenType.Tenant)
        {
            _logger.LogDebug("Token of type '{TokenType}' cannot be used to retrieve allowed locations for user", user.TokenType.ToString());
            return Array.Empty<string>();
        }

        // Nothing here catches exceptions, so failures in creating the context or loading entities
        // reach the caller, unlike in the remoting resolvers.
        var context = _transactionFactory.CreateReadonlyContextTC(null);

        context.LoadEntities<TC.LocationBase>(out SellenorDBCollection<TC.LocationBase> locationList);

        return extractMethod(user.DisplayName, locationList);
    }

    public override string[] ResolveAllowedLocations(User user)
    {
        return GetLocationsAndExtract(user, ExtractAllowed4Admin);
    }

    public override string[] ResolveAllowedUserLocations(User user)
    {
        return GetLocationsAndExtract(user, ExtractAllowed4User);
    }
}
