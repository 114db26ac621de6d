/*
 * Builds a directory user and adds the logon name and user principal name to the data that the
 * base class reads. There are three sources: an account-management UserPrincipal, a
 * DirectoryEntry, or a SearchResult.
 */
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using MelvoRa.Extensions.Directory;

namespace MelvoRa.Msx.Directory.AD
{
  public class ActiveDirectoryUser : UserFromPrincipal
  {
    /// <inheritdoc />
    public ActiveDirectoryUser() { }

    internal ActiveDirectoryUser(string username, UserPrincipal userPrincipal) 
      : base(username, userPrincipal)
    {
      // Both values are copied from the principal as they are, so they may be null if the
      // principal has none.
      LoginName = userPrincipal.SamAccountName; 
      UPN = userPrincipal.UserPrincipalName;
    }

    internal ActiveDirectoryUser(string username, DirectoryEntry directoryEntry)
      : base(username, directoryEntry)
    {
      PropertyCollection properties = directoryEntry.Properties;

      // Only the first value is taken, and only when the attribute exists, so a missing attribute
      // leaves LoginName null.
      if (properties["sAMAccountName"].Count > 0)
        LoginName = ((string)properties["sAMAccountName"][0]);

      if (properties["userPrincipalName"].Count > 0)
        UPN = ((string)properties["userPrincipalName"][0]);
    }

    internal ActiveDirectoryUser(string username, SearchResult searchResult)
      : base(username, searchResult)
    {
      string samAccountNamePropertyValue = searchResult.GetSamAccountName();
      // Blank or whitespace values are ignored, so LoginName and UPN stay null instead of holding
      // empty text.
      if (!string.IsNullOrWhiteSpace(samAccountNamePropertyValue))
        LoginName = samAccountNamePropertyValue;

      string userPrincipalNamePropertyValue = searchResult.GetUserPrincipalName();
      if (!string.IsNullOrWhiteSpace(userPrincipalNamePropertyValue))
        UPN = userPrincipalNamePropertyValue;
    }

    public string LoginName { get; }

    public string UPN { get; }
  }
}
