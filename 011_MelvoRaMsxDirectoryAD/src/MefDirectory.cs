/*
 * MEF-exported Active Directory implementation of IDirectory. Init builds a Configuration for the
 * main directory and, when an account forest is enabled, a second one for that forest. It then
 * wires these into the parent objects to which the base delegate forwards search, login, text
 * resolution, token validation and identity validation. Init must run before FillDirectoryInfoEx,
 * because only Init sets _config.
 */
using System.ComponentModel.Composition;
using System.Net.NetworkInformation;
using ObjAccess;

namespace MelvoRa.Msx.Directory.AD
{
  /// <summary>
  /// This class is the directory implementation for the ACC gemini.
  /// </summary>
  [Export(typeof(IDirectory))]
  public class MefDirectory : DirectoryDelegate
  {
    /// <inheritdoc />
    public override string DirectoryTypeName
    {
      get { return "ad"; }
    }

    /// <inheritdoc />
    public override string DisplayName
    {
      get { return "Active Directory"; }
    }


    /// <inheritdoc />
    public override void FillDirectoryInfoEx(IDirectoryInfo info)
    {
      base.FillDirectoryInfoEx(info);

      // The cast throws if the host passes an info object that is not IDirectoryInfoADEx.
      IDirectoryInfoADEx infoAd = (IDirectoryInfoADEx)info;
      infoAd.ADRootUsers = _config.DirectorySearchRootUsers;
      infoAd.ADRootGroups = _config.DirectorySearchRootGroups;
    }

    /// <inheritdoc />
    public override void Startup(DirectoryStartupParameters p)
    {
      // The timing logger is installed before base startup runs, so timings taken from then on
      // reach the host's logger.
      MethodTimeLogger.SetLogger(p.MethodTimeLogger);
      base.Startup(p);
    }

    /// <inheritdoc />
    public override IDirectory Init(IDirectoryInitParameters p)
    {
      if (!(p is IDirectoryInitParametersAD par))
      {
        string msg = "Given initialization parameter is not of type " + typeof(IDirectoryInitParametersAD).FullName;
        Logging.Fatal(DisplayName, msg);
        throw new ExceptionInvalid(DisplayName, msg + "! Throwing exception.");
      }

      // The same local domain name is used for both the main directory and the account-forest
      // configuration.
      string domain = GetDomainName();
      _config = Configuration.Create(domain, par.ADServers, par.LdapOverSsl, par.ADUser, par.ADPassword, par.ADRootGroup, par.ADRootUser, par.ADFilterUser, par.ADGroupSearchDepth);
      var _searchParent = new ActiveDirectory(_config);
      ActiveDirectory _loginParent = null;
      if (par.UseADAccountForest)
      {
        _configAccountForest = Configuration.Create(domain, par.ADAccountForestServers, par.LdapOverSsl, par.ADAccountForestUser, par.ADAccountForestPassword, par.ADAccountForestRootGroup, par.ADAccountForestRootUser, par.ADAccountForestFilterUser, par.ADAccountForestGroupSearchDepth);
        _loginParent = new ActiveDirectory(_config, _configAccountForest);
      }

      // With an account forest, search, login and identity validation use the combined directory
      // object, while text resolution and token validation always use the main-directory one.
      SearchParent = _loginParent ?? _searchParent;
      LoginParent = _loginParent ?? _searchParent;
      TextResolverParent = _searchParent;
      TokenValidatorParent = _searchParent;
      IdentityValidatorParent = _loginParent ?? _searchParent;

      return this;
    }

    /// <summary>
    /// Gets the current domain the computer is in.
    /// </summary>
    /// <returns>The name of the current domain.</returns>
    private static string GetDomainName()
    {
      //DomainName is the fully qualified dnsdomain you are looking at.  Which can be local/work/whatever.  
      string domainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;
      return domainName;
    }

    private Configuration _config;
    private Configuration _configAccountForest;
  }
}
