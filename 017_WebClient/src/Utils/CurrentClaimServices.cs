using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Collections.Generic;
using System.Web;

namespace WebClient.Utils
{
  /// <summary>
  /// based on objects stores in a HTTP global collection
  /// </summary>
  public static class CurrentClaimServices
  {
    /// <summary>
    /// Load a cacheItem
    /// </summary>
    /// <param name="name">Cache item name</param>
    /// <param name="item">Cache item - maybe null</param>
    /// <typeparam name="T">Cache item type</typeparam>
    /// <returns>True, if item was found</returns>
    public static bool LoadCacheItem<T>(string name, out T item) where T : class
    {
      // Outside a request there is no context, so the lookup reports a miss and never throws.
      IDictionary items=HttpContext.Current?.Items;
      if (items == null || !items.Contains(name))
      {
        item = null;
        return false;
      }

      // A stored key of another type yields null but still returns true, so a hit does not promise
      // a non-null item.
      item = items[name] as T;
      return true;
    }

    /// <summary>
    /// Store a cacheItem
    /// </summary>
    /// <param name="name">Cache item name</param>
    /// <param name="item">Cache item</param>
    /// <typeparam name="T">Cache item type</typeparam>
    public static void StoreCacheItem<T>(string name, T item)
    {
      // With no current request the store is skipped without notice, and a later load reports a
      // miss.
      if (HttpContext.Current == null) return;
      
      HttpContext.Current.Items[name] = item;
    }



  }//End of class
}
