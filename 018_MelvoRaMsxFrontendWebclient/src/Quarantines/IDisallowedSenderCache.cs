using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines
{
    /// <summary>
    /// Holds a single list of sender strings. TryGet returns false when nothing is cached, and Set
    /// stores the whole list at once.
    /// </summary>
    public interface IDisallowedSenderCache
    {
        /// <summary>
        /// Tries to get the cached item
        /// </summary>
        /// <param name="cachedItem">The cached item</param>
        bool TryGet(out List<string> cachedItem);
        
        /// <summary>
        /// Sets the cached item
        /// </summary>
        /// <param name="cachedItem">The cached item</param>
        void Set(List<string> cachedItem);
    }
}
