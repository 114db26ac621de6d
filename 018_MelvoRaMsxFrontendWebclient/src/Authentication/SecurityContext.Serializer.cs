using MelvoRa.Gemini.ToolConfiguration;
using Microsoft.Extensions.Logging;
using static ObjAccess.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
 public sealed partial class SecurityContext
 {
  /// <summary>
  /// A tenant's context fills the object access tables of the tenant's own database; every other
  /// context is one row of the shared web client database, keyed by its id.
  /// </summary>
  private ISecurityContextSerializer CreateSerializer(ILogger logger, DatabaseConnection databaseConnection, bool keepLock, string tenantId, TokenType tokenType, string allAccessPassword, bool cacheLoads)
  {
   return tokenType == TokenType.Tenant
    ? new SecurityContextToSqlSerializer(databaseConnection, this, keepLock, tenantId, allAccessPassword, cacheLoads)
    : new SecurityContextToXmlColumnSerializer(logger, databaseConnection, this, keepLock, allAccessPassword, tenantId);
  }
 }
}
