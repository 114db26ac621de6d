/*
 * Fills the common User fields from AD data: display name, unique id, distinguished name, GUID,
 * mail addresses, phone numbers and title. A UserPrincipal is reduced to its underlying
 * DirectoryEntry, which is read through PropertyCollection lookups and a few extension helpers. A
 * SearchResult is read only through extension helpers. ActiveDirectoryUser and
 * ActiveDirectoryContact build on these constructors.
 */
using System;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using MelvoRa.Extensions.Directory;
using ObjAccess;

namespace MelvoRa.Msx.Directory.AD
{
  public class UserFromPrincipal : User
  {
    /// <inheritdoc />
    public UserFromPrincipal()
    { }

    /// <summary>
    /// The principal's underlying object is cast to DirectoryEntry, so both sources share a single
    /// reading path.
    /// </summary>
    internal UserFromPrincipal(string username, UserPrincipal userPrincipal)
      : this(username, (DirectoryEntry)userPrincipal.GetUnderlyingObject())
    { }

    internal UserFromPrincipal(string username, DirectoryEntry directoryEntry)
      : base(username)
    {
      PropertyCollection properties = directoryEntry.Properties;

      this.DisplayName = directoryEntry.GetDisplayName();
      this.UniqueId = directoryEntry.GetIdentifier();
      // DistinguishedName is set only when the attribute exists; AdditionalParameters yields no
      // extra roots when it is blank.
      if (properties["distinguishedName"].Count > 0)
        this.DistinguishedName = (string)properties["distinguishedName"][0];

      if (properties["objectGUID"].Count > 0)
      {
        // The 16 raw GUID bytes are formatted in "D" form and upper-cased, for example
        // 0F8FAD5B-D9CB-469F-A165-70867728950E.
        byte[] objectGuid = (byte[])properties["objectGUID"][0];
        var guid = new Guid(objectGuid);
        this.LegacyIdentifier = guid.ToString("D").ToUpperInvariant();
      }

      // A missing mail attribute gives a null Email, while missing phone, mobile and title values
      // become empty strings.
      this.Email = GetEmailAddress(properties);
      this.AltEmail = directoryEntry.GetAlternativeEmailAddresses().ToArray();
      this.Telephone = GetTelephoneNumber(properties);
      this.MobilePhone = GetMobile(properties);
      this.Title = GetTitle(properties);
    }

    internal UserFromPrincipal(string username, SearchResult directoryEntry)
      : base(username)
    {
      this.DisplayName = directoryEntry.GetDisplayName();
      this.UniqueId = directoryEntry.GetIdentifier();
      this.DistinguishedName = directoryEntry.GetDistinguishedName();
      // On this path the GUID text comes from the GetObjectGuidAsString helper, not from the
      // formatting above.
      this.LegacyIdentifier = directoryEntry.GetObjectGuidAsString();

      this.Email = directoryEntry.GetMail();
      this.AltEmail = directoryEntry.GetAlternativeEmailAddresses().ToArray();
      this.Telephone = directoryEntry.GetTelephoneNumber();
      this.MobilePhone = directoryEntry.GetMobile();
      this.Title = directoryEntry.GetTitle();
    }

    #region Get... Helper

    private static string GetEmailAddress(PropertyCollection properties)
    {
      if (properties["mail"].Count > 0)
        return (string)properties["mail"][0];
      
      return null;
    }

    private static string GetTelephoneNumber(PropertyCollection properties)
    {
      // Value is null for an empty attribute and an array when there are several values, so in
      // both cases the result is an empty string.
      return (properties["telephoneNumber"]?.Value as string) ?? string.Empty;
    }

    private static string GetMobile(PropertyCollection properties)
    {
      return (properties["mobile"]?.Value as string) ?? string.Empty;
    }

    private static string GetTitle(PropertyCollection properties)
    {
      return (properties["title"]?.Value as string) ?? string.Empty;
    }

    #endregion Get... Helper
  }
}
