/*
 * Collects the distinguished names of all groups an AD object belongs to: the memberOf values plus
 * its primary group. The primary group is resolved by building its objectSID search filter and
 * running a SingleGroupCollector. Results are cached per SID, so each primary group is searched
 * for only once per extractor instance.
 */
using System.Collections.Generic;
using System.DirectoryServices;
using System.Text;
using MelvoRa.Extensions.Directory;
using MelvoRa.Msx.Directory.AD.Collectors;
using ObjAccess;

namespace MelvoRa.Msx.Directory.AD.Extractors
{
  internal class GroupNameExtractor : IDistinguishedNamesExtractor
  {
    public GroupNameExtractor(Configuration cfg, AdditionalParameters p)
    {
      _configuration = cfg;
      _parameters = p;
    }

    public IEnumerable<string> GetDistinguishedNames(SearchResult searchResult)
    {
      // The HashSet drops a primary group that is also listed in memberOf.
      var result = new HashSet<string>();
      string primaryGroupDn = GetPrimaryGroup(searchResult);
      if (primaryGroupDn != null)
        result.Add(primaryGroupDn);
      foreach (string memberOfDn in searchResult.Properties["memberOf"])
        result.Add(memberOfDn);
      return result;
    }

    private string GetPrimaryGroup(SearchResult searchResult)
    {
      if (!searchResult.HasProperty("primaryGroupID"))
        return null;

      // The domain SID prefix is built from the first result that has primaryGroupID and is reused
      // for every later result handled by this instance.
      if (_domainRid == null)
      {
        var sidBytes = searchResult.GetObjectSid();
        var builder = new StringBuilder();
        // Each byte except the last four is written as an escaped two-digit hex pair, the form an
        // LDAP filter accepts for binary values.
        for (uint i = 0; i < sidBytes.Length - 4; i++)
        {
          builder.AppendFormat(@"\{0:x2}", sidBytes[i]);
        }
        _domainRid = builder.ToString();
      }

      int primaryGroupToken = searchResult.GetPrimaryGroupID();
      var primaryGroupIdBuilder = new StringBuilder();
      // The group ID is appended as four little-endian bytes; for example, 258 (0x0102) becomes
      // \02\01\00\00.
      for (uint i = 0; i < 4; i++)
      {
        primaryGroupIdBuilder.AppendFormat(@"\{0:x2}", primaryGroupToken & 0xFF);
        primaryGroupToken >>= 8;
      }

      string objectSid = $"{_domainRid}{primaryGroupIdBuilder}";

      if (_groupId2GroupDn.ContainsKey(objectSid))
        return _groupId2GroupDn[objectSid];

      string search = $"(objectSID={objectSid})";

      var p = new SingleGroupCollector(_configuration);
      p.CollectEntriesBySearchString(search, _parameters);

      // A group that is not found is not cached, so the next lookup for the same SID searches
      // again.
      if (p.Group == null)
        return null;

      _groupId2GroupDn[objectSid] = p.DistinguishedName;
      return p.DistinguishedName;
    }

    private string _domainRid;
    private readonly Configuration _configuration;
    private readonly AdditionalParameters _parameters;
    private readonly Dictionary<string, string> _groupId2GroupDn = new Dictionary<string, string>();
  }
}
