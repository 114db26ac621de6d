using System;
using System.Collections;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;

namespace MelvoRa.Msx.Directory.AD
{
  internal sealed class DirectorySearcherEnumerator : IEnumerator<DirectorySearcher>, IEnumerable<DirectorySearcher>
  {
    /// <summary>
    /// Yields one searcher per search root for the same search string, with alternative roots tried
    /// before the collector's own roots.
    /// </summary>
    public DirectorySearcherEnumerator(Collectors.AbstractCollector collector, string searchString, AdditionalParameters p)
    {
      this._collector = collector;
      this._searchString = searchString;
      // if more searchroots needed on the same searchstring, add them to the list before the search is started
      if (p != null && p.AlternativeADRoots != null && !collector.DirectorySearchRootExplicitlySet)
      {
        // Alternative roots already among the configured roots are left out; all others are kept.
        IEnumerable<string> rootsToAdd = p.AlternativeADRoots.Where(str=> !collector.DirectorySearchRoot.Exists(searchRoot=>string.Equals(str,searchRoot, StringComparison.OrdinalIgnoreCase)));
        _searchRoots.AddRange(rootsToAdd);
      }
      _searchRoots.AddRange(collector.DirectorySearchRoot);
    }

    /// <summary>
    /// The object is both enumerable and enumerator, so it can be enumerated only once unless Reset
    /// is called.
    /// </summary>
    public IEnumerator<DirectorySearcher> GetEnumerator()
    {
      return this;
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return this;
    }

    /// <summary>
    /// Gets an element from the collection using the internal variables
    /// </summary>
    /// <remarks>Were implemented in the minor function, because the current-get is needed anyway</remarks>
    public DirectorySearcher Current
    {
      get
      {
        // Before MoveNext, or after the end, Current returns null instead of throwing.
        if (_current >= _searchRoots.Count)
        {
          return null;
        }
        // Each read builds a new searcher, and this generic path does not record it for Dispose.
        return _collector.GetSearcherBySearchRoot(_searchString, _searchRoots[_current]);
      }
    }

    /// <summary>
    /// Gets an element from the collection using the internal variables
    /// </summary>
    /// <remarks>Looks a bit weird, but the C# operation of foreach work like this - after movenext Current is called</remarks>
    object IEnumerator.Current
    {
      get
      {
        if (_current >= _searchRoots.Count)
        {
          return null;
        }
        // Only searchers obtained through the non-generic Current are tracked and disposed.
        DirectorySearcher d = _collector.GetSearcherBySearchRoot(_searchString, _searchRoots[_current]);
        this._usedSearchers.Add(d);
        return d;
      }
    }

    /// <summary>
    /// This is the counter for the internally used for-loop
    /// </summary>
    private int _current = -1;
    private readonly Collectors.AbstractCollector _collector;
    private readonly List<string> _searchRoots = new List<string>();
    private readonly string _searchString;
    private readonly IList<DirectorySearcher> _usedSearchers = new List<DirectorySearcher>();

    /// <summary>
    /// Updates the internal counter
    /// </summary>
    public bool MoveNext()
    {
      // Starting from -1, the first MoveNext selects the first root.
      this._current++;
      return (this._current < _searchRoots.Count);
    }

    /// <summary>
    /// Resets the internal counter
    /// </summary>
    public void Reset()
    {
      this._current = -1;
    }

    /// <summary>
    /// Disposes only the searchers that were tracked; the collector is not disposed here.
    /// </summary>
    public void Dispose()
    {
      foreach (DirectorySearcher ds in _usedSearchers)
        ds.Dispose();
    }
  }
}
