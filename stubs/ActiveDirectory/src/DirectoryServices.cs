// Stand-in for System.DirectoryServices (Active Directory over LDAP): entries, searches and their results come
// from the in-memory DirectoryStore; binary attributes (objectSid, objectGUID) are byte[] as AD returns them.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace System.DirectoryServices
{
  [Flags]
  public enum AuthenticationTypes { Secure = 1, Encryption = 2, Signing = 64, Sealing = 128 }

  public class PropertyValueCollection : List<object>
  {
    public object Value => Count == 0 ? null : Count == 1 ? this[0] : ToArray();
  }

  public class PropertyCollection
  {
    private readonly DirectoryEntry _entry;
    internal PropertyCollection(DirectoryEntry entry) { _entry = entry; }

    public ICollection PropertyNames => _entry.Bound.Attributes.Keys.Where(k => !k.Equals("userPassword", StringComparison.OrdinalIgnoreCase)).ToList();

    public PropertyValueCollection this[string propertyName]
    {
      // Returns a fresh copy of the values, so changes to it are lost; the real indexer gives a
      // live collection that CommitChanges writes back.
      get
      {
        var values = new PropertyValueCollection();
        values.AddRange(_entry.Bound.Get(propertyName));
        return values;
      }
    }
  }

  public class DirectoryEntry : IDisposable
  {
    private readonly string _username;
    private readonly string _password;
    private DirectoryObject _bound;

    public DirectoryEntry(string path) : this(path, null, null, AuthenticationTypes.Secure) { }
    public DirectoryEntry(string path, string username, string password) : this(path, username, password, AuthenticationTypes.Secure) { }
    /// <summary>
    /// The authentication type is ignored here; the real DirectoryEntry uses it when binding.
    /// </summary>
    public DirectoryEntry(string path, string username, string password, AuthenticationTypes authenticationType)
    {
      Path = path;
      _username = username;
      _password = password;
    }

    internal DirectoryEntry(string path, DirectoryObject bound) { Path = path; _bound = bound; }

    public string Path { get; }
    public PropertyCollection Properties => new PropertyCollection(this);
    public string SchemaClassName => Bound.Get("objectClass").LastOrDefault() as string;

    /// <summary>The server part and the DN of an "LDAP://server/DN" path ("LDAP://DN" and "LDAP://server" too).</summary>
    internal void SplitPath(out string server, out string dn)
    {
      var rest = (Path ?? string.Empty).StartsWith("LDAP://", StringComparison.OrdinalIgnoreCase) ? Path.Substring(7) : Path ?? string.Empty;
      int slash = rest.IndexOf('/');
      server = slash >= 0 ? rest.Substring(0, slash) : rest.Contains("=") || rest.Equals("rootDSE", StringComparison.OrdinalIgnoreCase) ? string.Empty : rest;
      dn = slash >= 0 ? rest.Substring(slash + 1) : server.Length == 0 ? rest : string.Empty;
    }

    /// <summary>Binds to the server and reads the object; throws COMException as AD does when that fails.</summary>
    internal DirectoryObject Bound
    {
      get
      {
        if (_bound != null) return _bound;
        var store = DirectoryStore.Current;
        SplitPath(out string server, out string dn);
        store.CheckServer(server);
        store.Bind(_username, _password);
        if (dn.Length == 0 || dn.Equals("rootDSE", StringComparison.OrdinalIgnoreCase))
        {
          _bound = new DirectoryObject { Dn = string.Empty };
          _bound.Attributes["rootDomainNamingContext"] = new List<object> { store.NamingContext };
          _bound.Attributes["defaultNamingContext"] = new List<object> { store.NamingContext };
          return _bound;
        }
        _bound = store.Objects.FirstOrDefault(o => DirectoryStore.DnEquals(o.Dn, dn))
          ?? throw new Runtime.InteropServices.COMException("There is no such object on the server.", unchecked((int)0x80072030));
        return _bound;
      }
    }

    public string Username => _username;
    internal string Password => _password;

    public void RefreshCache() { _bound = null; _ = Bound; }

    /// <summary>
    /// Dispose does nothing here; the real one releases the underlying ADSI object.
    /// </summary>
    public void Dispose() { }
  }

  public class ResultPropertyValueCollection : ReadOnlyCollectionBase
  {
    internal ResultPropertyValueCollection(IEnumerable<object> values) { InnerList.AddRange(values.ToList()); }
    public object this[int index] => InnerList[index];
  }

  public class ResultPropertyCollection
  {
    private readonly Dictionary<string, List<object>> _values;
    internal ResultPropertyCollection(Dictionary<string, List<object>> values) { _values = values; }
    public ResultPropertyValueCollection this[string name] => new ResultPropertyValueCollection(_values.TryGetValue(name, out var v) ? v : new List<object>());
    public ICollection PropertyNames => _values.Keys.ToList();
  }

  public class SearchResult
  {
    private readonly DirectoryObject _object;
    private readonly DirectorySearcher _searcher;

    internal SearchResult(DirectoryObject found, DirectorySearcher searcher, string server)
    {
      _object = found;
      _searcher = searcher;
      Path = "LDAP://" + (server.Length > 0 ? server + "/" : string.Empty) + found.Dn;
      var loaded = new Dictionary<string, List<object>>(StringComparer.OrdinalIgnoreCase);
      foreach (var a in found.Attributes)
        if (searcher.PropertiesToLoad.Count == 0 || searcher.PropertiesToLoad.Cast<string>().Any(p => p.Equals(a.Key, StringComparison.OrdinalIgnoreCase)))
          if (!a.Key.Equals("userPassword", StringComparison.OrdinalIgnoreCase))
            loaded[a.Key] = a.Value;
      loaded["adspath"] = new List<object> { Path };
      Properties = new ResultPropertyCollection(loaded);
    }

    public string Path { get; }
    public ResultPropertyCollection Properties { get; }

    public DirectoryEntry GetDirectoryEntry() => new DirectoryEntry(Path, _searcher.SearchRoot.Username, _searcher.SearchRoot.Password);
  }

  public class SearchResultCollection : ReadOnlyCollectionBase, IDisposable
  {
    internal SearchResultCollection(IEnumerable<SearchResult> results) { InnerList.AddRange(results.ToList()); }
    public void Dispose() { }
  }

  public class DirectorySearcher : IDisposable
  {
    public DirectorySearcher(DirectoryEntry searchRoot) { SearchRoot = searchRoot; }

    public DirectoryEntry SearchRoot { get; set; }
    public string Filter { get; set; } = "(objectClass=*)";
    /// <summary>
    /// PageSize and ClientTimeout are only stored here; the real searcher uses them for paged
    /// results and a client-side time limit.
    /// </summary>
    public int PageSize { get; set; }
    public TimeSpan ClientTimeout { get; set; }
    public StringCollection PropertiesToLoad { get; } = new StringCollection();

    public SearchResultCollection FindAll()
    {
      var root = SearchRoot.Bound; // binds, or throws as an unreachable server does
      SearchRoot.SplitPath(out string server, out _);
      return new SearchResultCollection(DirectoryStore.Current.Search(root.Dn, Filter).Select(o => new SearchResult(o, this, server)));
    }

    public SearchResult FindOne() => FindAll().Cast<SearchResult>().FirstOrDefault();

    public void Dispose() { }
  }
}
