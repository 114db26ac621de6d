/*
 * Caches file system locations by key: callers can preload a batch of keys or fetch a single
 * location, which is loaded if it is not yet held.
 */
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors;

public interface ILocationCache
{
	void PreloadLocationsIfNeeded(IEnumerable<string> locationKeys);
	TC.FileSystemLocation GetOrLoadLocation(string locationKey);
}
