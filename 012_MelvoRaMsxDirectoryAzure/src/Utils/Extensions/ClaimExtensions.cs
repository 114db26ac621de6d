/*
 * Finds the first claim of type "appctx" in a sequence of claims, giving null when none matches.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;

namespace MelvoRa.Msx.Directory.Azure.Utils.Extensions
{
    internal static class ClaimExtensions
    {
        public static Claim GetApplicationContextClaim(this IEnumerable<Claim> claims)
        {
            return claims.FirstOrDefault(claim => claim.Type == "appctx");
        }
    }
}
