/*
 * Caches items in HttpContext.Current.Items for the current request only. Without a context, loads
 * return false and stores are dropped, and a stored value of another type loads as null but still
 * returns true.
 */
using System.Diagnostics.CodeAnalysis;
using System.Web;
using MelvoRa.Msx.Frontend.Webclient.Caching;
using WebClient.Configuration;

namespace WebClient.Utils
{
  public class CurrentClaimsRequestCache : ICurrentRequestCache
  {
    /// <inheritdoc />
    public bool LoadCacheItem<T>(string name, out T item) where T : class
    {
      return CurrentClaimServices.LoadCacheItem(name, out item);
    }

    /// <inheritdoc />
    public void StoreCacheItem<T>(string name, T item)
    {
      CurrentClaimServices.StoreCacheItem(name, item);
    }
  }// end of class
}
