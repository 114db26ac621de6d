/*
 * Extension methods on a request cache that store a flag enabling config-load caching and that
 * store or fetch a SellenorDBContext under a key built from an identifier. The flag and the
 * configs share the same cache, kept under EntityProcessorRequestCacheOptions.OptionsCacheKey and
 * under keys from CreateConfigCacheKey. SetConfig and TryLoadConfig do not read the flag
 * themselves. Each method throws ArgumentNullException for a null cache.
 */
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Caching
{
    public static class ICurrentRequestCacheExtensions
    {
        public static void EnableConfigLoadCache(this ICurrentRequestCache cache)
        {
            if (cache == null)
                    throw new System.ArgumentNullException(nameof(cache));
			cache.StoreCacheItem(
                EntityProcessorRequestCacheOptions.OptionsCacheKey,
                new EntityProcessorRequestCacheOptions
                {
                    UseLoadCache = true
            });
        }

        public static bool IsConfigLoadCacheEnabled(this ICurrentRequestCache cache)
        {
            if (cache == null)
                throw new System.ArgumentNullException(nameof(cache));

            // False when no options item is stored under the key, or when the stored one has
            // UseLoadCache false.
            return cache.LoadCacheItem<EntityProcessorRequestCacheOptions>(EntityProcessorRequestCacheOptions.OptionsCacheKey, out var options)
                   && options.UseLoadCache;
        }
        
        public static void SetConfig(this ICurrentRequestCache cache, string identifier, SellenorDBContext config)
        {
            if (cache == null)
                throw new System.ArgumentNullException(nameof(cache));
			// Identifier "X" maps to key "CACHE_CONFIG_X"; a null identifier yields
			// "CACHE_CONFIG_".
			var key = EntityProcessorRequestCacheOptions.CreateConfigCacheKey(identifier);

            cache.StoreCacheItem(key, config);
        }

        public static bool TryLoadConfig(this ICurrentRequestCache cache, string identifier, out SellenorDBContext config)
        {
            if (cache == null)
                throw new System.ArgumentNullException(nameof(cache));
			var key = EntityProcessorRequestCacheOptions.CreateConfigCacheKey(identifier);

            if (cache.LoadCacheItem(key, out SellenorDBContext cached))
            {
                config = cached;
                return true;
            }

            // An out parameter must be assigned on a miss, so null goes with the false result.
            config = null;
            return false;
        }
    }
}
