using System.Collections.Generic;
using System.Linq;
using ObjAccess;

namespace MelvoRa.Msx.Directory.AD.Extensions
{
  internal static class DirectoryUserExtensions
  {
    /// <summary>
    /// Removes duplicates of directory items.
    /// </summary>
    /// <returns>the directory items without duplicates.</returns>
    /// <remarks>Used with IEquatable to determine if objects are the same.</remarks>
    public static IEnumerable<T> DistinctByDirectoryIdentifier<T>(this IEnumerable<T> directoryItems)
      where T : DirectoryItem
    {
      // Keeps the first item for each DirectoryIdentifier, in the original order.
      return directoryItems.Distinct(new DirectoryIdentifierComparer<T>());
    }

    /// <summary>
    /// Sorts in place and returns the same list, for chaining.
    /// </summary>
    public static List<T> SortByDisplayName<T>(this List<T> directoryItems)
      where T : DirectoryItem
    {
      directoryItems.Sort(new ObjAccess.Poco.DirectoryItem.Comparer<T>());
      return directoryItems;
    }
  }
}
