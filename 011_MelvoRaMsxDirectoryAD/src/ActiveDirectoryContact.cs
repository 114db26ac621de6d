using System.DirectoryServices;

namespace MelvoRa.Msx.Directory.AD
{
  /// <summary>
  /// Represents a contact from ActiveDirectory.
  /// A contact can be used for the distribution list.
  /// </summary>
  public class ActiveDirectoryContact : UserFromPrincipal
  {
    /// <inheritdoc />
    public ActiveDirectoryContact() { }

    /// <summary>
    /// Contacts are built from a directory entry or a search result only; unlike users, no login
    /// name or UPN is read.
    /// </summary>
    internal ActiveDirectoryContact(string username, DirectoryEntry directoryEntry)
      : base(username, directoryEntry) { }

    /// <summary>
    /// Same as the entry overload, but reads the properties already loaded by the searcher instead
    /// of binding again.
    /// </summary>
    internal ActiveDirectoryContact(string username, SearchResult directoryEntry)
      : base(username, directoryEntry) { }
  }
}
