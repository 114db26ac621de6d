/*
 * Gets a principal's identifier by taking its underlying DirectoryEntry and applying that type's
 * SID-then-GUID GetIdentifier rule.
 */
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;

namespace MelvoRa.Extensions.Directory {
    public static class PrincipalExtentions {
        public static string GetIdentifier(Principal principal) {
            return (principal.GetUnderlyingObject() as DirectoryEntry).GetIdentifier();
        }
    }
}
