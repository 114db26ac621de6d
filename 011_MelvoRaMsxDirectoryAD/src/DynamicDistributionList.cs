/*
 * Holds the filter and base DN of an Exchange dynamic distribution list, read from either a
 * DirectoryEntry or a SearchResult.
 */
using System.DirectoryServices;
using System.IO;
using MelvoRa.Extensions.Directory;

namespace MelvoRa.Msx.Directory.AD
{
  /// <summary>
  /// Provides Meta data for dynamic Distribution Lists
  /// </summary>
  internal class DynamicDistributionList
  {
    internal const string Schema = "msExchDynamicDistributionList";
    internal const string FilterAttribute = "msExchDynamicDLFilter";
    internal const string BaseDNAttribute = "msExchDynamicDLBaseDN";

    /// <summary>
    /// Takes the first value of each attribute, so both attributes must hold at least one value.
    /// </summary>
    internal DynamicDistributionList(DirectoryEntry de)
    {
      Filter = (string)de.Properties[FilterAttribute][0];
      BaseDN = (string)de.Properties[BaseDNAttribute][0];
    }

    internal DynamicDistributionList(SearchResult searchResult)
    {
      Filter = searchResult.GetMsExchDynamicDlFilter();
      BaseDN = searchResult.GetMsExchDynamicDlBaseDN();
    }

    internal string Filter { get; }
    internal string BaseDN { get; }

    /// <summary>
    /// DirectorySearcherFactory adds these names to each searcher's PropertiesToLoad, so search
    /// results carry both attributes.
    /// </summary>
    public static readonly string[] RequiredActiveDirectoryProperties = { FilterAttribute, BaseDNAttribute, };
  }
}
