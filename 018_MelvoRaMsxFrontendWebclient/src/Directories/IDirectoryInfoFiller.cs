/*
 * Interfaces for directory access built from init parameters. One factory makes an
 * IAccessDirectory from them, and a filler writes into a caller-supplied IDirectoryInfo. Another
 * factory builds DirectoryInitParameters by default, by tenant, by tenant id with token type, or
 * for master. The services manager gives a search directory, additional parameters for an optional
 * user, and async, cancellable lookups of contacts, groups, users and personal e-mail addresses.
 */
using MelvoRa.Msx.Directory;
using Root = ObjAccess.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Directories
{
  public interface IAccessDirectoryFactory
  {
    IAccessDirectory GetDirectory(IDirectoryInitParameters directoryInitParameters);
  }

  public interface IDirectoryInfoFillerService
  {
    /// <summary>
    /// Both fill methods take the same arguments and return nothing; their results land in
    /// directoryInfo.
    /// </summary>
    void FillDirectoryInfo(IDirectoryInitParameters directoryInitParameters, IDirectoryInfo directoryInfo);

    void FillDirectoryInfoEx(IDirectoryInitParameters directoryInitParameters, IDirectoryInfo directoryInfo);
  }

  public interface IDirectoryInitParametersFactory
  {
    DirectoryInitParameters CreateInstance();

    DirectoryInitParameters ByTenant(TNT.Tenant tenant);

    DirectoryInitParameters ByTenantId(string tenantId, Root.TokenType tokenType);

    DirectoryInitParameters ForMaster();
  }

  public interface IDirectoryServicesManager
  {
    IAccessDirectory GetSearchDirectory();
    IAdditionalParameters GetAdditionalParameters(Authentication.User user = null);
    System.Threading.Tasks.Task<MelvoRa.Gemini.Poco.SellenorList<ObjAccess.Poco.DirectoryItem>> GetContacts(string prefix, bool mailEnabledOnly, System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// Groups add an includeDynamic flag, and members by identifier add includeContacts.
    /// </summary>
    System.Threading.Tasks.Task<MelvoRa.Gemini.Poco.SellenorList<ObjAccess.Poco.DirectoryItem>> GetGroups(string prefix, bool includeDynamic, bool mailEnabledOnly, System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<string>> GetPersonalEmailAddresses(System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<MelvoRa.Gemini.Poco.SellenorList<ObjAccess.Poco.DirectoryItem>> GetUsersInGroupByIdentifier(string identifier, bool mailEnabledOnly, bool includeContacts, System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<MelvoRa.Gemini.Poco.SellenorList<ObjAccess.Poco.DirectoryItem>> GetUsers(string prefix, bool mailEnabledOnly, System.Threading.CancellationToken cancellationToken = default);
  }
}
