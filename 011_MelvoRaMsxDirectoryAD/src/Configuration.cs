using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Runtime.InteropServices;
using ObjAccess;
using MelvoRa.Extensions.Directory;

namespace MelvoRa.Msx.Directory.AD
{
  /// <summary>
  /// This class is used to manage the information about the local active directory.
  /// It gives other classes the chance to get these information.
  /// </summary>
  [System.Diagnostics.DebuggerDisplay("{" + nameof(DebuggerDisplayString) + "}")]
  internal class Configuration
  {
    /// <summary>
    /// One search root per LDAP prefix, filled in by Create in the same order as LdapPrefixList.
    /// </summary>
    internal List<string> DirectorySearchRootUsers { get; private set; } = new List<string>();
    internal List<string> DirectorySearchRootGroups { get; private set; } = new List<string>();
    internal List<string> LdapPrefixList { get; private set; } = new List<string> { "LDAP://" };

    private const string LdapProtocol = "LDAP://";
    private const string LdapsPort = "636";

    /// <summary>
    /// Plain LDAP relies on Kerberos/NTLM signing and sealing to protect the traffic.
    /// </summary>
    private const AuthenticationTypes LdapAuthenticationTypes =
      AuthenticationTypes.Secure | AuthenticationTypes.Signing | AuthenticationTypes.Sealing;

    /// <summary>
    /// LDAPS relies on TLS, so Encryption is used in place of Signing and Sealing.
    /// </summary>
    private const AuthenticationTypes LdapsAuthenticationTypes =
      AuthenticationTypes.Secure | AuthenticationTypes.Encryption;

    /// <summary>
    /// Default constructor for the configuration.
    /// The permissions for the active directory have to be set in the configuration files.
    /// See the wiki for more information.
    /// </summary>
    protected Configuration(string domain, List<string> servers, bool ldapOverSsl, string user, string password, string rootGroup, string rootUser, string filterUser, int groupSearchDepth)
    {
      ADDomain = domain;
      LdapOverSsl = ldapOverSsl;
      if (LdapOverSsl)
      {
        // With LDAPS the domain carries the port, e.g. "corp.com" becomes "corp.com:636".
        ADDomain += $":{LdapsPort}";
      }

      ADServers = servers ?? new List<string>();
      ADUser = user;
      ADPassword = password;
      ADRootGroup = rootGroup;
      ADRootUser = rootUser;
      ADFilterUser = filterUser;
      ADGroupSearchDepth = groupSearchDepth;

      if (servers != null && servers.Count > 0)
      {
        LdapPrefixList = (from x in servers select CreateLdapPrefix(x, ldapOverSsl)).ToList();
      }
      else if (ldapOverSsl)
      {
        LdapPrefixList = new List<string> { CreateLdapPrefix(domain, ldapOverSsl) };
      }
    }

    /// <summary>
    /// Gets the name of the active directory domain.
    /// </summary>
    public string ADDomain { get; private set; }

    /// <summary>
    /// Gets the server names of the active directory server.
    /// </summary>
    public List<string> ADServers { get; private set; }

    /// <summary>
    /// Gets the username of the active directory user which is allowed to access the directory.
    /// </summary>
    /// <value>
    /// Format: {user}
    /// </value>
    public string ADUser { get; private set; }

    /// <summary>
    /// Gets the password of the active directory user.
    /// </summary>
    public string ADPassword { get; private set; }

    /// <summary>
    /// Gets the group search-depth of the active directory user ident group.
    /// "-1" for unrestricted.
    /// </summary>
    public int ADGroupSearchDepth { get; private set; }

    /// <summary>
    /// Gets the filter for the ActiveDirectory user ident group.
    /// </summary>
    public string ADFilterGroup { get; }

    /// <summary>
    /// Gets the filter for the ActiveDirectory user ident group.
    /// </summary>
    public string ADFilterUser { get; private set; }

    public string ADRootGroup { get; private set; }

    public string ADRootUser { get; private set; }

    internal bool DirectorySearchRootUserExplicitlySet => !string.IsNullOrWhiteSpace(ADRootUser);
    internal bool DirectorySearchRootGroupExplicitlySet => !string.IsNullOrWhiteSpace(ADRootGroup);
    /// <summary>
    /// The rootDSE is queried only when neither root is configured. If just one is set, the other
    /// root falls back to the bare prefix with an empty naming context.
    /// </summary>
    private bool IsReadingRootDomainNamingContextRequired => !DirectorySearchRootUserExplicitlySet
                                                             && !DirectorySearchRootGroupExplicitlySet;

    /// <summary>
    /// Gets the indication that this directory uses LDAPS
    /// </summary>
    public bool LdapOverSsl { get; private set; }

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string DebuggerDisplayString =>
      $"AD Config: {(string.IsNullOrEmpty(ADUser) ? string.Empty : $"User {ADUser}")}{(ADServers.Count > 0 ? $"@{ADServers[0]} (server)" : $"@{ADDomain} (domain)")}";

    /// <summary>
    /// The result always ends in "/" when a server is given, so a DN or "rootDSE" can be appended
    /// directly.
    /// </summary>
    private static string CreateLdapPrefix(string serverAddress, bool ldapOverSsl)
    {
      if (ldapOverSsl)
      {
        if (!String.IsNullOrWhiteSpace(serverAddress))
        {
          return $"{LdapProtocol}{serverAddress}:{LdapsPort}/";
        }

        return $"{LdapProtocol}";
      }

      if (!String.IsNullOrWhiteSpace(serverAddress))
      {
        return $"{LdapProtocol}{serverAddress}/";
      }

      return $"{LdapProtocol}";
    }

    /// <summary>
    /// Builds the configuration and one user and group search root per prefix. The order of the
    /// root lists follows LdapPrefixList.
    /// </summary>
    public static Configuration Create(string domain, List<string> servers, bool ldapOverSsl, string user, string password, string rootGroup, string rootUser, string filterUser, int groupSearchDepth)
    {
      Configuration result = new Configuration(domain, servers, ldapOverSsl, user, password, rootGroup, rootUser, filterUser, groupSearchDepth);
      foreach (string ldapPrefix in result.LdapPrefixList)
      {
        string rootDomainNamingContext = string.Empty;

        if (result.IsReadingRootDomainNamingContextRequired)
        {
          string path = $"{ldapPrefix}rootDSE";
          Logging.Debug(domain: "ADACC", message: $"Reading 'RootDomainNamingContext' from '{path}'.");
          try
          {
            AuthenticationTypes authType = ldapOverSsl
              ? LdapsAuthenticationTypes
              : LdapAuthenticationTypes;
            using (DirectoryEntry de = new DirectoryEntry(path, result.ADUser, result.ADPassword, authType))
            {
              // RefreshCache forces the bind, so an unreachable server fails here and is caught
              // below.
              de.RefreshCache();
              rootDomainNamingContext = de.GetRootDomainNamingContext();
            }
          }
          catch (COMException exc)
          {
            Logging.Warn(domain: "ADACC", message: $"Failed reading 'RootDomainNamingContext' from '{path}'. Server may not available. Error message: {exc.Message}");
            // Unreachable servers are skipped and get no search root; if every server fails, both
            // root lists stay empty.
            continue;
          }
        }

        string userLdapPrefix = result.DirectorySearchRootUserExplicitlySet
          ? $"{ldapPrefix}{result.ADRootUser}"
          : $"{ldapPrefix}{rootDomainNamingContext}";

        result.DirectorySearchRootUsers.Add(userLdapPrefix);

        string groupLdapPrefix = result.DirectorySearchRootGroupExplicitlySet
          ? $"{ldapPrefix}{result.ADRootGroup}"
          : $"{ldapPrefix}{rootDomainNamingContext}";

        result.DirectorySearchRootGroups.Add(groupLdapPrefix);
      }

      return result;
    }
  }
}
