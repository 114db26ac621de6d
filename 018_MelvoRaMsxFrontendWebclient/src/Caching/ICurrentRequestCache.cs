/*
 * Stores and loads cache items by name. Loading reports success as a bool and accepts reference
 * types only.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Caching
{
    public interface ICurrentRequestCache
    {
        bool LoadCacheItem<T>(string name, out T item) where T : class;
        void StoreCacheItem<T>(string name, T item);
    }
}
