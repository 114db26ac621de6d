namespace MelvoRa.Msx.Directory.AD
{
  internal static class DirectoryProperties
  {
    /// <summary>
    /// The base attributes every searcher loads; the factory adds further sets to these.
    /// </summary>
    public static readonly string[] DefaultSearchProperties =
    {
      "displayName", // Calculated display name of the user
      "name", // Common Name of the user
      "sn", // Last name of the user
      "givenName", // First name of the user
      "mail", // E-Mail
      "samAccountName", // user name to login (logon name before Win 2000)
      "userPrincipalName", // user name to login (Win 2000 way)
    };
  }
}
