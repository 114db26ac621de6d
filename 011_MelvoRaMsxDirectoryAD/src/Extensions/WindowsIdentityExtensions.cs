/*
 * Returns the value of the first UPN claim in a Windows identity, or null if the identity carries
 * no such claim.
 */
using System.Linq;
using System.Security.Principal;

namespace MelvoRa.Msx.Directory.AD.Extensions
{
  public static class WindowsIdentityExtensions
  {
    private const string UpnConstClaim = "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/upn";

    public static string GetUserPrincipalName(this WindowsIdentity windowsIdentity)
    {
      return windowsIdentity.Claims.FirstOrDefault(x => x.Type == UpnConstClaim)?.Value;
    }
  }
}
