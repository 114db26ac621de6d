// Stand-in for an Active Directory domain controller: the directory is held in memory, read from an LDIF file
// (environment variable ACTIVE_DIRECTORY_LDIF, else ActiveDirectory.ldf beside this assembly). It answers only
// for the servers 127.0.0.1 / localhost, its own domain name, or serverless paths; passwords are the entries'
// userPassword values. Local machine accounts are the entries whose DN holds no DC= part.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;

namespace System.DirectoryServices
{
  internal sealed class DirectoryObject
  {
    public string Dn;
    public readonly Dictionary<string, List<object>> Attributes = new Dictionary<string, List<object>>(StringComparer.OrdinalIgnoreCase);

    public List<object> Get(string name) => Attributes.TryGetValue(name, out var v) ? v : new List<object>();
    public string First(string name) => Get(name).FirstOrDefault() as string;
  }

  internal sealed class DirectoryStore
  {
    private static readonly string[] SidAttributes = { "objectSid", "msExchMasterAccountSid" };
    private static readonly string[] BinaryAttributes = { "objectSid", "msExchMasterAccountSid", "objectGUID", "msExchMailboxGuid" };
    private static readonly string[] IntegerAttributes = { "primaryGroupID", "userAccountControl", "groupType" };
    private static DirectoryStore _current;

    public readonly List<DirectoryObject> Objects = new List<DirectoryObject>();
    public string NamingContext = string.Empty;
    public string DomainName = string.Empty;
    private string _file;
    private DateTime _stamp;

    /// <summary>The store of the configured file, read again when the file changes.</summary>
    public static DirectoryStore Current
    {
      get
      {
        var file = Environment.GetEnvironmentVariable("ACTIVE_DIRECTORY_LDIF");
        if (string.IsNullOrEmpty(file))
          file = Path.Combine(Path.GetDirectoryName(new Uri(typeof(DirectoryStore).Assembly.CodeBase).LocalPath), "ActiveDirectory.ldf"); // not the shadow copy
        var stamp = File.Exists(file) ? File.GetLastWriteTimeUtc(file) : DateTime.MinValue;
        var store = _current;
        if (store == null || store._file != file || store._stamp != stamp)
          _current = store = Load(file, stamp);
        return store;
      }
    }

    private static DirectoryStore Load(string file, DateTime stamp)
    {
      var store = new DirectoryStore { _file = file, _stamp = stamp };
      if (stamp == DateTime.MinValue)
        return store;
      DirectoryObject current = null;
      string line = null;
      foreach (var raw in File.ReadAllLines(file).Concat(new[] { string.Empty }))
      {
        if (raw.StartsWith(" ") && line != null) { line += raw.Substring(1); continue; }
        if (line != null) current = store.AddLine(current, line);
        line = raw.StartsWith("#") ? null : raw;
        if (raw.Length == 0) { line = null; current = null; }
      }
      foreach (var o in store.Objects)
      {
        o.Attributes["distinguishedName"] = new List<object> { o.Dn };
        if (!o.Attributes.ContainsKey("name")) o.Attributes["name"] = new List<object> { RdnValue(o.Dn) };
        if (!o.Attributes.ContainsKey("cn")) o.Attributes["cn"] = new List<object> { RdnValue(o.Dn) };
        // memberOf is the back link of the groups' member attribute, as in AD
        var memberOf = store.Objects.Where(g => g.Get("member").Any(m => DnEquals((string)m, o.Dn))).Select(g => (object)g.Dn).ToList();
        if (memberOf.Count > 0) o.Attributes["memberOf"] = memberOf;
      }
      var top = store.Objects.Where(o => o.Dn.StartsWith("DC=", StringComparison.OrdinalIgnoreCase)).OrderBy(o => o.Dn.Length).FirstOrDefault();
      if (top != null)
      {
        store.NamingContext = top.Dn;
        store.DomainName = string.Join(".", top.Dn.Split(',').Select(RdnValue));
      }
      return store;
    }

    private DirectoryObject AddLine(DirectoryObject current, string line)
    {
      int colon = line.IndexOf(':');
      if (colon <= 0) return current;
      string name = line.Substring(0, colon);
      bool base64 = line.Length > colon + 1 && line[colon + 1] == ':';
      string text = line.Substring(colon + (base64 ? 2 : 1)).Trim();
      if (name.Equals("dn", StringComparison.OrdinalIgnoreCase))
      {
        current = new DirectoryObject { Dn = base64 ? Encoding.UTF8.GetString(Convert.FromBase64String(text)) : text };
        Objects.Add(current);
        return current;
      }
      if (current == null) return null;
      object value;
      if (BinaryAttributes.Contains(name, StringComparer.OrdinalIgnoreCase))
        value = base64 ? Convert.FromBase64String(text) : SidAttributes.Contains(name, StringComparer.OrdinalIgnoreCase) ? SidBytes(text) : new Guid(text).ToByteArray();
      else if (IntegerAttributes.Contains(name, StringComparer.OrdinalIgnoreCase))
        value = int.Parse(text);
      else
        value = base64 ? Encoding.UTF8.GetString(Convert.FromBase64String(text)) : text;
      if (!current.Attributes.TryGetValue(name, out var values))
        current.Attributes[name] = values = new List<object>();
      values.Add(value);
      return current;
    }

    internal static byte[] SidBytes(string sid)
    {
      var s = new SecurityIdentifier(sid);
      var bytes = new byte[s.BinaryLength];
      s.GetBinaryForm(bytes, 0);
      return bytes;
    }

    internal static string RdnValue(string dn)
    {
      var first = dn.Split(',')[0];
      return first.Substring(first.IndexOf('=') + 1);
    }

    internal static bool DnEquals(string a, string b) => string.Equals(a?.Replace(", ", ","), b?.Replace(", ", ","), StringComparison.OrdinalIgnoreCase);

    internal static bool IsUnder(string dn, string root) =>
      string.IsNullOrEmpty(root) || DnEquals(dn, root) || dn.EndsWith("," + root, StringComparison.OrdinalIgnoreCase);

    /// <summary>Refuses other servers as an unreachable domain controller does.</summary>
    public void CheckServer(string server)
    {
      if (string.IsNullOrEmpty(server)) return;
      var host = server.Split(':')[0];
      if (host == "127.0.0.1" || host.Equals("localhost", StringComparison.OrdinalIgnoreCase)
          || host.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase)
          || (DomainName.Length > 0 && host.Equals(DomainName, StringComparison.OrdinalIgnoreCase)))
        return;
      throw new COMException("The server is not operational.", unchecked((int)0x8007203A));
    }

    /// <summary>The account for a login name: sAMAccountName, userPrincipalName, DOMAIN\name, DN or SID.</summary>
    public DirectoryObject FindAccount(string identity, bool machine)
    {
      if (string.IsNullOrEmpty(identity)) return null;
      var name = identity.Contains("\\") ? identity.Substring(identity.IndexOf('\\') + 1) : identity;
      // The part before a backslash is dropped without being compared to the domain, so any domain
      // prefix finds the account. A real domain controller does not accept a name prefixed with a
      // domain it does not know.
      return Objects.Where(o => IsMachineAccount(o) == machine && o.Get("objectClass").Cast<string>().Any(c => c.Equals("user", StringComparison.OrdinalIgnoreCase)))
        .FirstOrDefault(o => string.Equals(o.First("sAMAccountName"), name, StringComparison.OrdinalIgnoreCase)
          || string.Equals(o.First("userPrincipalName"), identity, StringComparison.OrdinalIgnoreCase)
          || DnEquals(o.Dn, identity)
          || (identity.StartsWith("S-1-", StringComparison.OrdinalIgnoreCase) && o.Get("objectSid").OfType<byte[]>().Any(b => b.SequenceEqual(SidBytes(identity)))));
    }

    internal static bool IsMachineAccount(DirectoryObject o) => o.Dn.IndexOf("DC=", StringComparison.OrdinalIgnoreCase) < 0;

    /// <summary>Checks a bind: no user name binds as the calling process, otherwise the password must match.</summary>
    public void Bind(string username, string password)
    {
      // An empty user name passes here with no check at all, whereas AD then authenticates with
      // the calling process's own credentials.
      if (string.IsNullOrEmpty(username)) return;
      var account = FindAccount(username, false);
      if (account == null || account.First("userPassword") != password)
        throw new COMException("The user name or password is incorrect.", unchecked((int)0x8007052E));
    }

    /// <summary>A subtree search below root.</summary>
    public IEnumerable<DirectoryObject> Search(string root, string filter)
    {
      var f = filter == null ? null : LdapFilter.Parse(filter);
      return Objects.Where(o => IsUnder(o.Dn, root) && (f == null || f(o)));
    }
  }

  /// <summary>LDAP search filters (RFC 4515) as AD reads them, including "(!attr=value)" without inner parentheses.</summary>
  internal static class LdapFilter
  {
    public static Func<DirectoryObject, bool> Parse(string filter)
    {
      int pos = 0;
      return ParseFilter(filter.Trim(), ref pos);
    }

    private static Func<DirectoryObject, bool> ParseFilter(string s, ref int pos)
    {
      if (s[pos] != '(') throw new ArgumentException("The search filter is invalid: " + s);
      pos++;
      Func<DirectoryObject, bool> result;
      char c = s[pos];
      if (c == '(')
      {
        result = ParseFilter(s, ref pos);
      }
      else if (c == '&' || c == '|')
      {
        pos++;
        var parts = new List<Func<DirectoryObject, bool>>();
        while (s[pos] == '(') parts.Add(ParseFilter(s, ref pos));
        result = c == '&' ? (Func<DirectoryObject, bool>)(o => parts.All(p => p(o))) : o => parts.Any(p => p(o));
      }
      else if (c == '!')
      {
        pos++;
        var inner = s[pos] == '(' ? ParseFilter(s, ref pos) : ParseItem(s, ref pos);
        result = o => !inner(o);
      }
      else
      {
        result = ParseItem(s, ref pos);
      }
      if (pos >= s.Length || s[pos] != ')') throw new ArgumentException("The search filter is invalid: " + s);
      pos++;
      return result;
    }

    private static Func<DirectoryObject, bool> ParseItem(string s, ref int pos)
    {
      int end = s.IndexOf(')', pos);
      string item = s.Substring(pos, end - pos);
      pos = end;
      int eq = item.IndexOf('=');
      string attr = item.Substring(0, eq).TrimEnd('>', '<', '~');
      // An extensible match such as "attr:rule:=value" keeps the text up to the colon as the
      // attribute name. No attribute has such a name, so the item matches no object here, while AD
      // evaluates the matching rule.
      char op = eq > 0 ? item[eq - 1] : '=';
      string value = item.Substring(eq + 1);
      if (value == "*")
        return o => o.Get(attr).Count > 0;
      return o => o.Get(attr).Any(v => Matches(v, attr, value, op));
    }

    private static bool Matches(object v, string attr, string value, char op)
    {
      if (v is byte[] bytes)
        return (value.StartsWith("S-1-", StringComparison.OrdinalIgnoreCase) ? DirectoryStore.SidBytes(value) : Unescape(value)).SequenceEqual(bytes);
      if (v is int number)
      {
        int wanted = int.Parse(value);
        return op == '>' ? number >= wanted : op == '<' ? number <= wanted : number == wanted;
      }
      string text = (string)v;
      string[] pieces = value.Split('*').Select(p => Encoding.UTF8.GetString(Unescape(p))).ToArray();
      if (pieces.Length == 1)
      {
        if (attr.Equals("member", StringComparison.OrdinalIgnoreCase) || attr.Equals("distinguishedName", StringComparison.OrdinalIgnoreCase))
          return DirectoryStore.DnEquals(text, pieces[0]);
        int cmp = string.Compare(text, pieces[0], StringComparison.OrdinalIgnoreCase);
        return op == '>' ? cmp >= 0 : op == '<' ? cmp <= 0 : cmp == 0;
      }
      // substring match: initial*any*final
      if (!text.StartsWith(pieces[0], StringComparison.OrdinalIgnoreCase)) return false;
      int at = pieces[0].Length;
      for (int i = 1; i < pieces.Length - 1; i++)
      {
        int found = text.IndexOf(pieces[i], at, StringComparison.OrdinalIgnoreCase);
        if (found < 0) return false;
        at = found + pieces[i].Length;
      }
      return text.Length - at >= pieces[pieces.Length - 1].Length && text.EndsWith(pieces[pieces.Length - 1], StringComparison.OrdinalIgnoreCase);
    }

    private static byte[] Unescape(string value)
    {
      var bytes = new List<byte>();
      for (int i = 0; i < value.Length; i++)
      {
        if (value[i] == '\\' && i + 2 < value.Length)
        {
          bytes.Add(Convert.ToByte(value.Substring(i + 1, 2), 16));
          i += 2;
        }
        else
          bytes.AddRange(Encoding.UTF8.GetBytes(value[i].ToString()));
      }
      return bytes.ToArray();
    }
  }
}
