/*
 * Deletes quarantined .gmtl files for one file system location when none of that location's items
 * still refers to them by name. Initialize loads the server configuration XML, builds an in-memory
 * context from it and resolves the -id argument to a FileSystemLocation. Run relies on the fields
 * Initialize sets, so it must only follow a successful Initialize. Run scans the location's
 * quarantine folder recursively and fetches the location's content through a remoting client built
 * from the server context. It then loads the location's items and deletes each file whose name no
 * item's MailFile contains.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using MelvoRa.Cymerel;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using static MelvoRa.Gemini.ObjectAccess.SellenorDBIdManagerClassID;
using MelvoRa.Mail.Msx.Remoting;
using MelvoRa.Msx.Application;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Oem;
using TC;
using Client = MelvoRa.Mail.Msx.Remoting.Client;

namespace MelvoRa.Msx.Tools.AdminConsole.Tools
{
  internal class CleanGmtlFilesModule : IModule
  {
    /// <summary>
    /// Taken from -id, which defaults to -1. It is used as the numeric entity ID when the location
    /// is looked up and as a string LocationKey when items are filtered.
    /// </summary>
    private int _id;
    private ConfigINI _configIni;
    private FileSystemLocation _fileSystemLocation;
    private SellenorDBContext _serverConfigCtx;

    public string Name => "CleanQuarantine";

    /// <summary>
    /// Returns 0 only when the configuration loads and the id resolves to a FileSystemLocation.
    /// Otherwise it returns -1, and _fileSystemLocation may stay null, so Run must not be called.
    /// </summary>
    public int Initialize(string[] args)
    {
      Mail.Msx.Remoting.Services.InitTLS(false);
      var cmdLine = GetCommandLine(args);
      _id = cmdLine.GetIntParameter("-id");

      _configIni = new ConfigINI(null);
      var configData = new ConfigData.ConfigData(_configIni, $"DbHelper[{ConfigServices.GetServerName(_configIni, false)}]");
      // The load timeout is a seconds value from the INI. A failed load returns before any context
      // exists.
      if (!configData.Load(out var configXml, false, SellenorDuration.FromSeconds(_configIni.DataCollector.LoadConfigTimeout), out var currentCatalog))
      {
        return -1;
      }

      _serverConfigCtx = CreateContextFromXmlContent(configXml);
      _fileSystemLocation = GetLocationById(_serverConfigCtx, _id);
      // Returns -1 both for an unknown id (including the default -1) and for an id whose entity is
      // another location type.
      return _fileSystemLocation != null ? 0 : -1;
    }

    public int Run()
    {
      // The DataFolder value is concatenated directly, so it needs a trailing separator; for
      // example, "D:\Data\" and Path "Loc1" give "D:\Data\Quarantine\Loc1\".
      var baseFolder = $"{_configIni.DataFolder}Quarantine\\{_fileSystemLocation.Path}\\";

      // Validate existence of folder.
      if (!System.IO.Directory.Exists(baseFolder))
      {
        // Nothing to clean.
        return -1;
      }

      // Get files in quarantine.
      var filesInQuarantine = System.IO.Directory.GetFiles(baseFolder, "*.gmtl", SearchOption.AllDirectories);
      // An empty quarantine returns -1, the same code as a missing folder, so callers cannot tell
      // the two cases apart.
      if (filesInQuarantine.Length == 0)
      {
        // Nothing to clean.
        return -1;
      }

      // The location's items come from a second context built from content fetched over remoting,
      // not from the server configuration context.
      var locationConfig = CreateContextFromXmlContent(CreateClient(_configIni, _serverConfigCtx)
          .GetLocationContent(_id.ToString()));

      // Get locations.
      var selector = new SellenorDBSelector(true);
      selector.AddNode(SellenorDBFilter.F(LocItem.MemberSchema.LocationKey,
          _id.ToString()));
      locationConfig.LoadEntities(out SellenorDBCollection<LocItem> locItems, selector);

      // Compare files which are not still in locations.
      var abandonedFiles = filesInQuarantine
          .Where(f => !CheckIfLocationsContainGmtlFile(f, locItems));

      // ToArray runs the lazy Where query once, so every match check finishes before the first
      // file is deleted.
      DeleteAbandonedGmtlFiles(abandonedFiles.ToArray());
      return 0;
    }

    public void Terminate()
    {
    }

    /// <summary>
    /// The match is a case-insensitive substring test on the bare file name. For example, "a.gmtl"
    /// matches a MailFile of "X\A.GMTL", and so does any MailFile that contains the name anywhere.
    /// </summary>
    private static bool CheckIfLocationsContainGmtlFile(
        string gmtlFile,
        IReadOnlyCollection<LocItem> locItems)
    {
      var locItem = Path.GetFileName(gmtlFile);
      return locItems.Any(i => i.MailFile.Contains(locItem, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// The user agent doubles as the credential user name. The password is the AllAccessPassword of
    /// the context's ToolDomain, and the URL is derived from its ToolServer.
    /// </summary>
    private static Client CreateClient(ConfigINI config,
        SellenorDBContext context)
    {
      var userAgent = $"{Strings.ProductShortName} DB Helper @ {ConfigServices.GetServerName(config, false)}";
      var userToken = context.GetSingleInstance<ToolDomain>();
      var server = context.GetSingleInstance<ToolServer>();
      var client = new ClientImpl
      {
        Url = ConfigServices.CreateRemotingClientUrl(server, config, "DbHelper"),
        UserAgent = userAgent,
        TimeoutSeconds = Convert.ToInt32(config.DataCollector.RemotingTimeoutSeconds),
        Credentials = new NetworkCredential(userAgent, userToken.AllAccessPassword)
      };

      return client;
    }

    private static SellenorDBContext CreateContextFromXmlContent(string xmlContent)
    {
      var database = new SellenorDBDatabaseXML(xmlContent, null)
      {
        CryptEngine = new SellenorDBCrypt()
      };

      // Register all relevant schema information. There is no guarantee that
      // The table creator has done this for us, since it may be used in
      // a pure C# context.
      Root.RegisterSchema(database.SchemaSet);

      // Opening the database will initialize internal variables
      // (e.g. table lists).
      database.Open();

      // Now the database is ready for production use.
      var ctx = database.CreateContext();
      ctx.IdManagerProvider =
          new Provider(ctx);

      // Assure that all intial data is present. This is necessary when
      // the database has been generated before any data was available.
      ctx.CacheAllSchemata(true);

      // The schemata were cached just before this, so the returned context still serves entity
      // loads after the database is closed.
      database.Close();

      return ctx;
    }

    private static void DeleteAbandonedGmtlFiles(string[] gmtlFiles)
    {
      foreach (var file in gmtlFiles)
      {
        // An exception here stops the loop and leaves the remaining files in place.
        File.Delete(file);
      }
    }

    private static CommandLine GetCommandLine(string[] args)
    {
      var cmdLine = new CommandLine();
      cmdLine.DefineIntParameter("-id", "ID of the FileSystemLocation to clean quarantine for", -1);
      cmdLine.Init(args);
      return cmdLine;
    }

    private static FileSystemLocation GetLocationById(SellenorDBContext ctx, int locationId)
    {
      var selector = new SellenorDBSelector(true);
      selector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID,
          locationId));
      ctx.LoadEntities(out SellenorDBCollection<LocationBase> locations, selector);
      if (locations.Count == 0)
      {
        return null;
      }

      var entityParameter = locations.First();

      // Only the first match is examined, and any LocationBase that is not a FileSystemLocation
      // yields null.
      return !(entityParameter is FileSystemLocation location) ? null : location;
    }
  }
}
