using System;
using System.DirectoryServices;

namespace MelvoRa.Msx.Directory.AD
{
  internal static class DirectorySearcherFactory
  {
    /// <summary>
    /// No filter is set; the caller adds it. Binding happens lazily when the search runs.
    /// </summary>
    public static DirectorySearcher CreateDirectorySearcherWithoutFilter(string searchRoot, string username, string password)
    {
      AuthenticationTypes authTypes = GetAuthenticationTypesForSearchRoot(searchRoot);

      // A PageSize above zero turns on paged results, so more than the server's size limit can be
      // returned. The timeout stops a hung server from blocking forever.
      DirectorySearcher searcher = new DirectorySearcher(new DirectoryEntry(searchRoot, username, password, authTypes))
      {
        PageSize = 1000,
        ClientTimeout = TimeSpan.FromSeconds(30) // wait until exceed, default is "infinite", which can lead to a program-hang
      };
      searcher.PropertiesToLoad.AddRange(DirectoryProperties.DefaultSearchProperties);
      searcher.PropertiesToLoad.AddRange(additionalPropsToLoad);

      // note: Inclusion and unification of sets must not be necessary 
      // because the service protects itself against the type too other things
      searcher.PropertiesToLoad.AddRange(ObjAccess.Poco.DirectoryItem.RequiredActiveDirectoryProperties);
      // Needed so dynamic distribution lists can be read from a search result without a second
      // bind.
      searcher.PropertiesToLoad.AddRange(DynamicDistributionList.RequiredActiveDirectoryProperties);
  
      return searcher;
    }

    private static AuthenticationTypes GetAuthenticationTypesForSearchRoot(string searchRoot)
    {
      // The SSL choice is made from the root string itself: any ":636" means LDAPS, matching the
      // port Configuration appends.
      if (searchRoot.Contains(":636", StringComparison.Ordinal))
      {
        return AuthenticationTypes.Secure | AuthenticationTypes.Encryption;
      }

      return AuthenticationTypes.Secure | AuthenticationTypes.Signing |
             AuthenticationTypes.Sealing;
    }

    private static readonly string[] additionalPropsToLoad =
    {
      "proxyAddresses", // Address of this user
      "member", // Member of this distribution list
      "memberOf", // Distribution lists this user is member of
      "primaryGroupID", // Primary distribution list this user is member of
      "cn", // for User and DistributionList, need to filter WELLKNOWN_GROUP_PREFIX in IsGlobalDistributionGroup
      "objectClass", // For DirectoryItem.SyncObject
      "objectGUID", // For DirectoryItem.SyncObject
      "msExchMasterAccountSid", // For Exchange Administrative Group needed as other identifier type
    };
  }
}
