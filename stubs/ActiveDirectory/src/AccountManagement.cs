// Stand-in for System.DirectoryServices.AccountManagement: domain and local machine accounts of the in-memory
// DirectoryStore (see DirectoryStore.cs); credentials are checked against the accounts' userPassword.
using System.DirectoryServices;
using System.Linq;

namespace System.DirectoryServices.AccountManagement
{
  public enum ContextType { Machine = 0, Domain = 1, ApplicationDirectory = 2 }

  [Flags]
  public enum ContextOptions { Negotiate = 1, SecureSocketLayer = 4 }

  public enum IdentityType { Sid = 4 }

  public class PrincipalException : SystemException
  {
    public PrincipalException(string message) : base(message) { }
  }

  public class PrincipalContext : IDisposable
  {
    public PrincipalContext(ContextType contextType, string name) : this(contextType, name, null, ContextOptions.Negotiate, null, null) { }
    public PrincipalContext(ContextType contextType, string name, string username, string password) : this(contextType, name, null, ContextOptions.Negotiate, username, password) { }

    /// <summary>
    /// Container, options and credentials are ignored here; the real PrincipalContext uses them to
    /// connect.
    /// </summary>
    public PrincipalContext(ContextType contextType, string name, string container, ContextOptions options, string username, string password)
    {
      ContextType = contextType;
      if (contextType == ContextType.Domain)
      {
        try
        {
          DirectoryStore.Current.CheckServer(name);
        }
        catch (Runtime.InteropServices.COMException e)
        {
          throw new PrincipalException(e.Message);
        }
      }
    }

    public ContextType ContextType { get; }

    internal DirectoryObject Find(string identity) => DirectoryStore.Current.FindAccount(identity, ContextType == ContextType.Machine);

    public bool ValidateCredentials(string userName, string password)
    {
      var account = Find(userName);
      // Compares against the stored userPassword text; the real method binds to the server with
      // the credentials.
      return account != null && account.First("userPassword") == password;
    }

    public void Dispose() { }
  }

  public abstract class Principal : IDisposable
  {
    internal DirectoryObject Object;

    public string Name => Object.First("name");
    public string SamAccountName => Object.First("sAMAccountName");
    public string DistinguishedName => Object.Dn;

    public object GetUnderlyingObject() => new DirectoryEntry("LDAP://" + Object.Dn, Object);

    public void Dispose() { }
  }

  public class UserPrincipal : Principal
  {
    public string UserPrincipalName => Object.First("userPrincipalName");

    public static UserPrincipal FindByIdentity(PrincipalContext context, string identityValue)
    {
      var found = context.Find(identityValue);
      return found == null ? null : new UserPrincipal { Object = found };
    }

    /// <summary>
    /// The identity type is ignored here; the real method reads the value only as the given type.
    /// </summary>
    public static UserPrincipal FindByIdentity(PrincipalContext context, IdentityType identityType, string identityValue) =>
      FindByIdentity(context, identityValue);
  }
}
