/*
 * Turns a user's distinguished name into extra LDAP search roots, one for each domain-component
 * suffix under every configured prefix.
 */
using System;
using System.Linq;

namespace MelvoRa.Msx.Directory.AD
{
  /// <inheritdoc />
  internal class AdditionalParameters : IAdditionalParameters
  {
    public AdditionalParameters(Configuration cfg, User user)
    {
      if (string.IsNullOrWhiteSpace(user?.DistinguishedName))
      {
        AlternativeADRoots = Array.Empty<string>();
        return;
      }

      string[] domainComponents = user.DistinguishedName
        .Split(new[] { ","}, StringSplitOptions.None)
        .Where(s => s.StartsWith("dc=", StringComparison.InvariantCultureIgnoreCase))
        .ToArray();

      AlternativeADRoots = cfg.LdapPrefixList.SelectMany(prefix => domainComponents.Select((t, i) =>
              prefix + string.Join(",", domainComponents, i, domainComponents.Length - i)))
        .ToArray();
    }

    public string[] AlternativeADRoots { get; }
  }
}
