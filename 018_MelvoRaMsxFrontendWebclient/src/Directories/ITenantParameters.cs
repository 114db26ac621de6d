/*
 * Tenant identity: an id string and its Root token type.
 */
using static ObjAccess.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Directories
{
  public interface ITenantParameters
  {
    TokenType TenantType { get; }
    string TenantId { get; }
  }
}
