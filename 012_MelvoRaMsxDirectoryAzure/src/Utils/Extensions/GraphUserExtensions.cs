using Microsoft.Graph.Models;
using System.Collections.Generic;
using System.Linq;
#pragma warning disable SA1402 // File may only contain a single type
#pragma warning disable SA1649 // File name must match first type name

namespace MelvoRa.Msx.Directory.Azure.Utils.Extensions
{
    using User = Microsoft.Graph.Models.User;

    /// <summary>
    /// Extension methods of <see cref="User"/>.
    /// </summary>
    public static class GraphUserExtensions
    {
        /// <summary>
        /// Returns E-Mail addresses of user.
        /// </summary>
        /// <param name="user">User.</param>
        /// <returns>E-Mail addresses.</returns>
        public static IEnumerable<string> GetAllEMailAddresses(this User user)
        {
            // Union removes duplicates with case-sensitive string comparison. For example, "A@x"
            // from the proxy addresses and "a@x" from OtherMails both stay.
            var proxyAddresses = user.GetSmtpProxyAddreses();
            if (user.OtherMails != null)
            {
                return proxyAddresses.Union(user.OtherMails);
            }

            return proxyAddresses;
        }

        /// <summary>
        /// Returns all proxy addresses that start with smtp (case insensitive).
        /// </summary>
        /// <param name="user">User.</param>
        /// <returns>All smtp proxy addresses of user.</returns>
        public static IEnumerable<string> GetSmtpProxyAddreses(this User user)
        {
            if (user.ProxyAddresses == null)
            {
                return Enumerable.Empty<string>();
            }

            // The prefix test ignores case, so "SMTP:" (primary) and "smtp:" (secondary) both
            // match. The prefix length is then cut off, so "SMTP:a@x" becomes "a@x".
            return user.ProxyAddresses
                .Where(s => s.StartsWith(ProxyAddressPrefixes.Smtp, System.StringComparison.InvariantCultureIgnoreCase))
                .Select(s => s.Substring(ProxyAddressPrefixes.Smtp.Length));
        }

        internal static class ProxyAddressPrefixes
        {
            public const string Smtp = "smtp:";
        }
    }
}
