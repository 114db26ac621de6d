using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using TC.Extensions;

namespace TC.Poco
{
  /// <summary>
  /// Helper class to manipulate address list patterns
  /// </summary>
  public class AddressListConverter
  {
    /// <summary>
    /// Never null: every constructor fills it, using an empty list for null input.
    /// </summary>
    private readonly List<AddressListPatternItem> _addresses;

    /// <summary>
    /// Records are written separated by \n. Reading also accepts \r\n.
    /// </summary>
    private const string SplitChar = "\n";

    /// <summary>
    /// Creates a converter from an IEnumerable of plain email addresses
    /// </summary>
    /// <param name="addresses">List of plain email addresses</param>
    /// <returns>The new converter</returns>
    public static AddressListConverter FromList(IEnumerable<string> addresses)
    {
      return new AddressListConverter(addresses);
    }

    /// <summary>
    /// Get the list of address patterns as list of strings with the email
    /// addresses 
    /// </summary>
    /// <returns>List of address strings</returns>
    public List<string> AsStringList()
    {
      return new List<string>(_addresses.Select(addr => addr.EMailAddress));
    }

    /// <summary>
    /// Creates a converter from an IEnumerable of address list pattern items
    /// </summary>
    /// <param name="addresses">List of address list pattern items</param>
    /// <returns>The new converter</returns>
    public static AddressListConverter FromList(IEnumerable<AddressListPatternItem> addresses)
    {
      return new AddressListConverter(addresses);
    }

    /// <summary>
    /// Creates a converter from an string containing an address list pattern ALP
    /// </summary>
    /// <param name="addresslistPatterns">An address list pattern as serialized into a string</param>
    /// <returns>The new converter</returns>
    public static AddressListConverter FromString(string addresslistPatterns)
    {
      return new AddressListConverter(addresslistPatterns);
    }

    /// <summary>
    /// Returns the list of address patterns as address list pattern string ALP serialized into a string
    /// </summary>
    /// <returns>The address list pattern string</returns>
    public string AsAddressListString()
    {
      return ConcatPatterns(_addresses);
    }

    /// <summary>
    /// Create an address list pattern record from an email address
    /// </summary>
    /// <param name="email">The email address</param>
    /// <returns>The address list pattern</returns>
    public static string CreatePattern(string email)
    {
      return "04;" + email + ";;;" + email;
    }

    /// <summary>
    /// Extract an email address from an address list pattern as serialized into a string
    /// </summary>
    /// <param name="entry">The address list pattern record</param>
    /// <returns>The email address</returns>
    public static string ExtractEmailAddress(string entry)
    {
      // A record without any semicolon yields null.
      string[] itemFields = entry.Split(new[] { ";" }, StringSplitOptions.None);
      if (itemFields.Length < 2)
      {
        return null;
      }
      return itemFields[1];
    }

    public List<AddressListPatternItem> AsItemList()
    {
      // Returns a new list, so adding or removing entries does not affect the converter. The items
      // themselves are shared.
      return _addresses.ToList();
    }

    /// <summary>
    /// Extract an address list pattern from an address list pattern string as serialized into a string
    /// </summary>
    /// <param name="entry">The address list pattern record</param>
    /// <returns>The address list pattern</returns>
    private AddressListPatternItem ExtractItem(string entry)
    {
      string[] itemFields = entry.Split(new[] { ";" }, StringSplitOptions.None);
      // Records with fewer than four fields yield null and are skipped by SplitPatterns.
      if (itemFields.Length < 4)
      {
        return null;
      }
      // Four-field records have no display name field, so the address is used instead. In
      // five-field records an empty name becomes null.
      string displayName = (itemFields.Length < 5)
        ? itemFields[1]
        : String.IsNullOrEmpty(itemFields[4]) ? null : itemFields[4];
      // Int64.Parse throws on a non-numeric type field, and that fails the whole string.
      AddressListPatternItem item = new AddressListPatternItem
      {
        ListItemType = Int64.Parse(itemFields[0]),
        EMailAddress = String.IsNullOrEmpty(itemFields[1]) ? null : itemFields[1],
        DistiguishedName = String.IsNullOrEmpty(itemFields[2]) ? null : itemFields[2],
        ObjectGUID = String.IsNullOrEmpty(itemFields[3]) ? null : itemFields[3],
        DisplayName = displayName
      };
      // The stored GUID is in N format, optionally in braces, and is exposed in D format. A
      // missing or unparsable GUID becomes an empty string, not null.
      item.ObjectGUID = ConvertGUID_N2D(item.ObjectGUID);
      return item;
    }

    /// <summary>
    /// Helper method to convert an address list pattern from string serialization 
    /// into plain strings, one for each address list pattern item
    /// </summary>
    /// <param name="patterns">The address list pattern string</param>
    /// <returns></returns>
    public static List<string> AsRawList(string patterns)
    {
      // Empty lines are dropped, and a null string gives an empty list.
      return new List<string>(SplitPatternString(patterns));
    }

    /// <summary>
    /// Helper method to convert an address list pattern from the list of plain string form
    /// into the address list pattern strintg serialization
    /// </summary>
    /// <param name="lst">List of address list pattern strings</param>
    /// <returns>The address list pattern</returns>
    public static string FromRawList(IEnumerable<string> lst)
    {
      // Entries are always joined with \n, whatever line endings they were read with.
      return string.Join(SplitChar, lst);
    }

    private static string ConvertGUID_N2D(string guidStr)
    {
      if (String.IsNullOrEmpty(guidStr))
      {
        return String.Empty;
      }
      Guid guid;
      // remove surrounding braces
      string tempStr = guidStr.Length == 34 ? guidStr.Substring(1, 32) : guidStr;
      // 34 characters are taken as 32 hex digits in braces, the form ConvertGUID_D2N writes.
      if (!Guid.TryParseExact(tempStr, "N", out guid))
      {
        // non-valid GUID format
        return String.Empty;
      }
      return String.Format("{0:D}", guid);
    }

    private static string ConvertGUID_D2N(string guidStr)
    {
      Guid guid;

      // convert argument of invalid format to empty string
      if (String.IsNullOrWhiteSpace(guidStr) || !Guid.TryParseExact(guidStr, "D", out guid))
      {
        return String.Empty;
      }

      // For example, 12345678-9abc-def0-1234-56789abcdef0 becomes
      // {123456789ABCDEF0123456789ABCDEF0}.
      return String.Format("{0}{1:N}{2}", "{", guid, "}").ToUpperInvariant();
    }

    private AddressListConverter(IEnumerable<string> addresses)
    {
      // Each address becomes a type 4 item that also uses the address as its display name.
      _addresses = addresses != null
        ? new List<AddressListPatternItem>(addresses.Select(email => AddressListPatternItem.FromEmailAddress(email)))
        : new List<AddressListPatternItem>();
    }

    private AddressListConverter(IEnumerable<AddressListPatternItem> addresses)
    {
      // The sequence is copied, but the items are shared with the caller.
      _addresses = addresses != null
        ? new List<AddressListPatternItem>(addresses)
        : new List<AddressListPatternItem>();
    }

    private AddressListConverter(string addresslistPatterns)
    {
      _addresses = SplitPatterns(addresslistPatterns);
    }

    private static IEnumerable<string> SplitPatternString(string patterns)
    {
      if (patterns == null)
      {
        return new List<string>();
      }
      // Either line ending is accepted, and blank lines are skipped.
      return patterns.Split(new[] { SplitChar, "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
    }

    private List<AddressListPatternItem> SplitPatterns(string patterns)
    {
      var result = new List<AddressListPatternItem>();

      if (patterns == null)
      {
        return result;
      }

      foreach (var entry in SplitPatternString(patterns))
      {
        AddressListPatternItem item = ExtractItem(entry);
        // Records with fewer than four fields are skipped rather than failing the whole list.
        if (item != null)
        {
          result.Add(item);
        }
      }
      return result;
    }

    private string CreatePattern(AddressListPatternItem item)
    {
      // ListItemType must have a value, or .Value throws. It is written with two digits, so 4
      // becomes 04. Null fields become empty, so every record has five fields.
      return String.Join(";", new[]
        {
                    item.ListItemType.Value.ToString("D2"),
                    item.EMailAddress ?? String.Empty,
                    item.DistiguishedName ?? String.Empty,
                    ConvertGUID_D2N(item.ObjectGUID) ?? String.Empty,
                    item.DisplayName ?? String.Empty
                });
    }

    private string ConcatPatterns(IEnumerable<AddressListPatternItem> addresses)
    {
      // An empty list gives an empty string, which reads back as no items.
      IEnumerable<string> patterns = addresses.Select(CreatePattern);
      return string.Join(SplitChar, patterns);
    }
  }
}
