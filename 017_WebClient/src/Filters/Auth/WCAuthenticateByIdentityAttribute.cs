/*
 * Private static helpers that write the log entries of Windows-identity authentication: a debug
 * dump of the identity and its claims, and information entries for elapsed time, the lookup of the
 * identity in a tenant's directory, a user taken from the cache and whether the single-sign-on
 * cache is on. Each takes the typed logger as an argument, so the caller decides which logger and
 * which level filtering apply.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Security.Principal;
using System.Web.Http;
using System.Web.Http.Controllers;
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Frontend.Serializing;
using WebClient.Diagnostics;
using WebClient.Utils;
using Autofac.Extensions.DependencyInjection;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Caching;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using TNT;
using User = MelvoRa.Msx.Directory.User;

namespace WebClient.Filters.Auth
{
  /// <summary>
  /// Authentification by Windows Identy
  /// </summary>
  public class WCAuthenticateByIdentityAttribute : AuthorizeAttribute
  {
    /// <summary>
    /// Log windows identify informations
    /// </summary>
    /// <param name="logger"></param>
    /// <param name="windowsIdentity"></param>
    private static void LogWindowsIdentityInfos(ILogger<WCAuthenticateByIdentityAttribute> logger,
      WindowsIdentity windowsIdentity)
    {
      // This opening banner and the closing one frame the dump, which only appears when Debug is
      // enabled for this logger's category.
      logger.LogDebug(
        "<-------------------------WindowsIdentity Informations------------------------>");
      // Placeholder names in braces become structured log properties, and values are bound by
      // position, so the arguments must follow the template's order.
      logger.LogDebug("Name: {WindowsIdentyName}", windowsIdentity.Name);
      logger.LogDebug("Label: {WindowsIdentyLabel}", windowsIdentity.Label);
      // User can be null, so ?. logs an empty value instead of throwing.
      logger.LogDebug("User Value: {WindowsIdentyUserValue}", windowsIdentity.User?.Value);
      logger.LogDebug("User AccountDomainSid: {WindowsIdentyUserAccountDomainSid}",
        windowsIdentity.User?.AccountDomainSid);
      // Claims holds all claims of the identity, the user claims included, so the UserClaims loop
      // below logs those entries a second time under its own message.
      foreach (var claim in windowsIdentity.Claims)
      {
        logger.LogDebug(
          "Claim - Type: '{ClaimType}'; ValueType: {ClaimValueType}; Value: '{ClaimValue}'",
          claim.Type, claim.ValueType, claim.Value);
      }

      // Its own template and property names let these entries be filtered apart from the Claims
      // entries above.
      foreach (var claim in windowsIdentity.UserClaims)
      {
        logger.LogDebug(
          "UserClaim - Type: '{UserClaimType}'; ValueType: {UserClaimValueType}; Value: '{UserClaimValue}'",
          claim.Type, claim.ValueType, claim.Value);
      }

      logger.LogDebug(
        "<----------------------------------------------------------------------------->");
    }

    /// <summary>
    /// Log needed auth time
    /// </summary>
    /// <param name="logger"></param>
    /// <param name="elapsed"></param>
    private static void LogAuthorizationTime(ILogger<WCAuthenticateByIdentityAttribute> logger, TimeSpan elapsed)
    {
      // Written at Information level, so the timing shows without debug logging enabled.
      logger.LogInformation("Authorization took {AuthzProcessTime}", elapsed);
    }

    /// <summary>
    /// Log not found in tenant directory
    /// </summary>
    /// <param name="logger"></param>
    /// <param name="windowsIdentity"></param>
    /// <param name="tenant"></param>
    private static void LogIdentityNotFoundInTenantDirectory(ILogger<WCAuthenticateByIdentityAttribute> logger,
      WindowsIdentity windowsIdentity, Tenant tenant)
    {
      // Both the identity and the tenant are dereferenced, so neither may be null; only the
      // identity name and the tenant's display name are written.
      logger.LogInformation(
        "WindowsIdentity '{WindowsIdentityName}' not found in directory of tenant '{TenantDisplayName}'",
        windowsIdentity.Name, tenant.DisplayName);
    }

    /// <summary>
    /// Log found in tenant directory
    /// </summary>
    /// <param name="logger"></param>
    /// <param name="windowsIdentity"></param>
    /// <param name="tenant"></param>
    private static void LogIdentityFoundInTenantDirectory(ILogger<WCAuthenticateByIdentityAttribute> logger,
      WindowsIdentity windowsIdentity, Tenant tenant)
    {
      logger.LogInformation(
        "WindowsIdentity '{WindowsIdentityName}' found in directory of tenant '{TenantDisplayName}'",
        windowsIdentity.Name, tenant.DisplayName);
    }

    /// <summary>
    /// Log userinfos they are found in cache
    /// </summary>
    /// <param name="logger"></param>
    /// <param name="cachedUser"></param>
    private static void LogUserFoundInCache(ILogger<WCAuthenticateByIdentityAttribute> logger, User cachedUser)
    {
      // Writes both the user name and the unique id of the cached user, which must not be null.
      logger.LogInformation("Using user informations from '{UserName}'('{UserId}').",
        cachedUser.Username, cachedUser.UniqueId);
    }

    /// <summary>
    /// Log cache status
    /// </summary>
    /// <param name="singleSignOnCache"></param>
    /// <param name="logger"></param>
    private static void LogCacheStatus(
      IActiveDirectorySingleSignOnCache singleSignOnCache,
      ILogger<WCAuthenticateByIdentityAttribute> logger)
    {
      // Reads Enabled at the time of the call and logs exactly one of the two messages.
      if (singleSignOnCache.Enabled)
      {
        LogCacheEnabled(logger);
      }
      else
      {
        LogCacheDisabled(logger);
      }
    }

    /// <summary>
    /// Log cache disabled as information
    /// </summary>
    /// <param name="logger"></param>
    private static void LogCacheDisabled(ILogger<WCAuthenticateByIdentityAttribute> logger)
    {
      logger.LogInformation("SSO Cache is disabled.");
    }

    /// <summary>
    /// Log cache enabled
    /// </summary>
    /// <param name="logger"></param>
    private static void LogCacheEnabled(ILogger<WCAuthenticateByIdentityAttribute> logger)
    {
      logger.LogInformation("SSO Cache is enabled.");
    }
  }
}
