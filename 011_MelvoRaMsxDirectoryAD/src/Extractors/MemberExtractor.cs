using System.Collections.Generic;
using System.DirectoryServices;
using ObjAccess;

namespace MelvoRa.Msx.Directory.AD.Extractors
{
  /// <summary>
  /// Gets the Distinguished Names of the members of the searchResult.
  /// </summary>
  /// <remarks>The search result in AD must contain the property value of the Members property for this to work.</remarks>
  internal class MemberExtractor : IDistinguishedNamesExtractor
  {
    /// <summary>
    /// Only values that were loaded are returned, so ranged or truncated member lists stay
    /// incomplete.
    /// </summary>
    public IEnumerable<string> GetDistinguishedNames(SearchResult searchResult)
    {
      // The set removes repeated DNs.
      var result = new HashSet<string>();

      int memberCount = searchResult.Properties["member"].Count;

      for (var i = 0; i < memberCount; i++)
      {
        string memberDn = (string)searchResult.Properties["member"][i];
        result.Add(memberDn);
      }
      return result;
    }
  }
}
