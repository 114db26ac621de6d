/*
 * Runs an administration task that upgrades the stored server, tenant and master configurations
 * whose UpdateNeeded flag is true. It first updates the web client configuration and revalidates
 * licenses in one transaction. Then LockedConfigurations loads every selected configuration, and
 * each one in turn goes through an update handler, is recorded as a success or failure object, and
 * is unlocked; the task's related objects and progress are refreshed after each. Afterwards the
 * security contexts of all loaded tenants, servers and master configs are updated, the records are
 * stored as JSON task data, and the task is marked failed if any configuration failed. In dry-run
 * mode the transaction is not executed, change logs and security-context updates are skipped, and
 * the handler gets false as its first update argument.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.ConfigUpdate;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Tasks;
using static TC.Root;
using MelvoRa.Msx.Frontend.Webclient.MasterConfigs;
using MelvoRa.Msx.Frontend.Webclient.Servers;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using static ObjAccess.Root;
using Autofac;
using MelvoRa.Gemini.Dependencies;
using MelvoRa.Msx.Application;
using static MelvoRa.Msx.Application.ConfigINI;

namespace MelvoRa.Msx.Frontend.Webclient.Administration.Tasks
{
  /// <summary>
  /// Task runner for the "Update configurations" task; its constructor filters the input once, and
  /// RunTask does all the work inside the task's lifetime scope.
  /// </summary>
  public class UpdateConfigurationsTask : TaskRunner
  {
    /// <summary>
    /// Holds only the entries flagged for update; RunTask and LockedConfigurations see nothing
    /// else.
    /// </summary>
    private readonly UpdatableConfigs _configurations;
    private readonly bool             _dryRun;

    /// <summary>
    /// The base parameters report progress every 3 seconds, and their initial related objects come
    /// from the same UpdateNeeded filter used for _configurations, so both hold the same set of
    /// identifiers.
    /// </summary>
    public UpdateConfigurationsTask(UpdatableConfigs configs, string redirectUri, bool verbose, int waitTime, bool dryrun, 
                                    ITasksService tasksService, User runAsUser)
      : base(new Parameters("Update configurations", DBSchema.Root.TaskType.TNT_UpdateConfig, redirectUri, runAsUser)
             {
                 Verbose           = verbose, 
                 WaitTimeSeconds   = waitTime, 
                 UpdatePeriod      = SellenorDuration.FromSeconds(3), 
                 InitialRelatedObjects = CreateInitialRelatedObjects(configs)
             }, 
             tasksService)
    {
      // A null UpdateNeeded counts as not needed: entries with null or false are dropped, and only
      // true passes. The version is carried over from the input.
      _configurations = new UpdatableConfigs(configs.Version)
      {
        MasterConfigs = configs.MasterConfigs.Where(mc => mc.UpdateNeeded.HasValue && mc.UpdateNeeded.Value).ToList(),
        Servers       = configs.Servers.Where(s => s.UpdateNeeded.HasValue && s.UpdateNeeded.Value).ToList(),
        Tenants       = configs.Tenants.Where(t => t.UpdateNeeded.HasValue && t.UpdateNeeded.Value).ToList(),
      };
      _dryRun = dryrun;
    }


    /// <summary>
    /// Steps run in a fixed order: tnt configuration and licenses, then the per-configuration
    /// updates, then the security-context refresh, then storing the task data and the final failure
    /// status.
    /// </summary>
    protected override void RunTask(Report report, TaskParameter taskParameter, ITasksService tasksService, IChangeLogService changeLogService, 
                                    ILifetimeScope taskLifetimeScope)
    {
        // All services come from the task's lifetime scope, so they live only as long as this task
        // run.
        var tenantMaintenanceServices = taskLifetimeScope.Resolve<ITenantMaintenanceServices>();
        var tenantService             = taskLifetimeScope.Resolve<ITenantService>();
        var configUpdateService       = taskLifetimeScope.Resolve<IConfigUpdateService>();
        var configurationWebClient    = taskLifetimeScope.Resolve<IOptionsMonitor<WebClientConfiguration>>().CurrentValue;
        var transactionFactory        = taskLifetimeScope.Resolve<ITransactionFactory>();
        
      // Runs before any configuration is loaded, so the configuration updates below see the
      // updated web client configuration.
      UpdateTntConfiguration(report, transactionFactory, tenantMaintenanceServices);

      // Success and failure records are created in this context and never saved; they only leave
      // the task through Serialize at the end.
      var localContext = SellenorDBDatabase.CreateMemoryContext();
      
      var tntUpdatedConfigs = new SellenorDBCollection<TNT.UpdatedConfiguration>();

      report.Add("Started updating configurations...");

      var reportDelegate = new ReportDelegate(report, "# ");
      var failureCount = 0;
      // Starts as the full set of identifiers and loses one identifier for each configuration that
      // is unlocked, so the task always lists the configurations not yet handled.
      var relatedObjects = InitialRelatedObjects;

      // The using block makes sure Dispose unlocks every configuration still in the list if the
      // loop leaves early through an exception.
      using (var lockedConfiguration = new LockedConfigurations(_configurations, Username, reportDelegate, tenantMaintenanceServices, tenantService,
                                                                configurationWebClient))
      {
        // Iterates over a copy because Unlock removes the current entry from Configurations;
        // enumerating the live list would throw once it is modified.
        foreach (var config in lockedConfiguration.Configurations.ToList())
        {
          report.Add($"Started updating configuration for {config.Type} '{config.Keeper.DisplayName}' ({config.Representation.Identifier})...");

          // Read outside the try, so an exception here is not counted as a failure; it leaves the
          // loop, and Dispose unlocks whatever remains.
          var version = configUpdateService.GetVersion(config.Context);

          try
          {
            var handler = configUpdateService.CreateUpdateHandler();
            var tgtVersionString = handler.GetUpdateToVersion();

            report.Add("- current version: " + Application.Version.AsString(version) + ", target version: " + tgtVersionString);

            // Builds the reference configuration from the template that matches the
            // configuration's type and disposes it after the update; an unknown type throws and is
            // recorded as a failure.
            using (var configData = config.GetReferenceConfig())
            {
              handler.SetProductTypeGROUP_MSX();
              // Process is set only for tenant configurations and is null for servers and master
              // configs.
              handler.InitByConfigs(config.Keeper, configData, config.Process);

              var result = handler.PerformUpdateCheck();
              // NoUpdateNecessary from the update check means nothing to do; the configuration is skipped
              // without a success or failure record, but the code after the try block still
              // unlocks it.
              if (UpdateHandler.NoUpdateNecessary == result)
              {
                report.Add($"Configuration of '{config.Keeper.DisplayName}' is already up to date");
                continue;
              }
              // Any result other than zero or NoUpdateNecessary is turned into an exception, so
              // the catch below records it like any other failure.
              if (0 != result)
              {
                throw new TasksService.ExceptionTaskBadConfiguration($"Update check failed with return value {result}");
              }

              // Updates from the stored version, formatted as a string, to the handler's target
              // version; the first argument is false in dry-run mode.
              handler.DoUpdateFromTo(!_dryRun, Application.Version.AsString(version), tgtVersionString, false);
              
              // Each line of the handler's report is added with the " * " prefix, setting it apart
              // from the task's own lines.
              new ReportDelegate( report, " * ").Add(handler.GetUpdateReport());
              
              TNT.UpdatedConfigurationSuccess success = CreateReportObjectForSuccess( localContext, config );
              tntUpdatedConfigs.Add(success );
              
              // The change log entry names PreviousVersion, which is the version given in the
              // input, not the version read from the context.
              if (!_dryRun)
              {
                changeLogService.AddGeneralChange(ChangeType.Update, "Configuration was updated from version " + config.PreviousVersion,
                                                  null, config.Representation, null);
              }
            }

            report.Add($"Updating configuration for {config.Type} '{config.Keeper.DisplayName}' done.");
          }
          catch (Exception ex)
          {
            // A failure is logged and recorded, and the loop goes on with the next configuration;
            // only the counter decides the final task status.
            report.Add($"Updating configuration for {config.Type} '{config.Keeper.DisplayName}' FAILED: { ex.Message }");
            report.AddVerbose(ex.StackTrace);

            TNT.UpdatedConfigurationFailed failed = CreateReportObjectForFailed( localContext, config, ex );
            tntUpdatedConfigs.Add(failed);
            
            ++failureCount;
          }


          // Reached after both success and failure; a continue in the try skips the logging line,
          // but not this line. Unlocking removes the configuration's identifier from
          // relatedObjects, which is then pushed to the tasks service.
          lockedConfiguration.Unlock(config, ref relatedObjects);
          SetRelatedObjects(relatedObjects, tasksService);
          UpdateTaskData(report, tasksService);
        }
      }

      // Update other security contexts to get new merged ones
      var alltenants = taskLifetimeScope.Resolve<IControllerServices<TNT.Poco.Tenant, TNT.Tenant>>().GetAll(parameters =>
      {
        // Tenants are loaded with the Provision access right, so only those reachable under that
        // right are refreshed.
        parameters.AccessRight = ObjAccess.AR_TNT_Tenant.MemberSchema.Provision;
      });
      report.Add($"{alltenants.Count} tenant(s) loaded.");
      alltenants.Entities.ForEach(t =>
      {
        // In dry-run mode each item returns at once, so the loaded count is still reported but
        // nothing is changed or logged.
        if (_dryRun) return;
        tenantMaintenanceServices.UpdateSecurityContext(t.Identifier, TokenType.Tenant);
        changeLogService.AddGeneralChange(ChangeType.Update, "Security context was updated", t.Identifier, new TokenRepresentationByTenant(t.Identifier), null);
        report.Add($"Updating security context for tenant '{t.DisplayName}' ({t.Identifier}) done.");
        UpdateTaskData(report, tasksService);
      });

      var dependencyManager = taskLifetimeScope.Resolve<ITenantDependencyManager>();
      var allServers = taskLifetimeScope.Resolve<IControllerServices<TNT.Poco.Server, TNT.Server>>().GetAll(parameters =>
      {
        // Servers are loaded with the Edit access right and a bulk loader holding the server
        // dependencies from the tenant dependency manager.
        parameters.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;
        parameters.Bulk        = new BulkLoaderDatabase
                        {
                          Dependencies =
                          {
                            [TNT.Server.ClassSchema] = dependencyManager.ForSchema<TNT.Server>()
                          }
                        };
      });
        
      report.Add($"{allServers.Count} server(s) loaded.");
      allServers.Entities.ForEach(s =>
      {
        if (_dryRun) return;
        tenantMaintenanceServices.UpdateSecurityContext(s.Config.Identifier, TokenType.Server);
        changeLogService.AddGeneralChange(ChangeType.Update, "Security context was updated", s.Config.Identifier, new TokenRepresentationByServer(s.Config.Identifier), null);
        report.Add($"Updating security context for server '{s.DisplayName}' ({s.Config.Identifier}) done.");
        UpdateTaskData(report, tasksService);
      });
                                    
      var allMasterConfigs = taskLifetimeScope.Resolve<IControllerServices<TNT.Poco.MasterConfig, TNT.MasterConfig>>().GetAll(parameters =>
      {
        // Master configs are also loaded with the tenant Provision access right.
        parameters.AccessRight = ObjAccess.AR_TNT_Tenant.MemberSchema.Provision;
      });
      report.Add($"{allMasterConfigs.Count} master config(s) loaded.");
      allMasterConfigs.Entities.ForEach(mc =>
      {
        if (_dryRun) return;
        tenantMaintenanceServices.UpdateSecurityContext(mc.Identifier, TokenType.Master);
        changeLogService.AddGeneralChange(ChangeType.Update, "Security context was updated", mc.Identifier, new TokenRepresentationByMasterConfig(mc.Identifier), null);
        report.Add($"Updating security context for configuration '{mc.DisplayName}' ({mc.Identifier}) done.");
        UpdateTaskData(report, tasksService);
      });

      // Store data
      FinishTaskData(Serialize(tntUpdatedConfigs), report, tasksService);
      // Added after FinishTaskData has stored the records, so this line depends on how the report
      // keeps entries added later.
      report.Add("Finished updating configurations.");

      if (failureCount != 0)
      {
        // The plural only changes the noun: 1 gives "1 configuration were NOT updated", and 3
        // gives "3 configurations were NOT updated".
        tasksService.SetFailed(TaskIdentifier,  $"{failureCount} configuration{ ( failureCount != 1 ? "s" : "" ) } were NOT updated");
      }
    }

    /// <summary>
    /// Builds the failure record in the given context; the error text is the exception message with
    /// "Update failed: " in front.
    /// </summary>
    private static TNT.UpdatedConfigurationFailed CreateReportObjectForFailed(SellenorDBContext localContext, LockedConfigurations.LockedConfiguration cfg, Exception ex)
    {
      var res = Contexts.CreateInstance<TNT.UpdatedConfigurationFailed>( localContext );
      
      res.DisplayName     = cfg.Keeper.DisplayName;
      res.Identifier      = cfg.Representation.Identifier;
      res.ErrorMessage    = "Update failed: " + ex.Message;
      res.Type            = cfg.Type;
      
      return res;
    }

    /// <summary>
    /// Builds the success record, stamped with the current time as its update date.
    /// </summary>
    private static TNT.UpdatedConfigurationSuccess CreateReportObjectForSuccess(SellenorDBContext localContext, LockedConfigurations.LockedConfiguration cfg)
    {
      var res = Contexts.CreateInstance<TNT.UpdatedConfigurationSuccess>( localContext );
      
      res.DisplayName     = cfg.Keeper.DisplayName;
      res.Identifier      = cfg.Representation.Identifier;
      res.UpdateDate      = SellenorDateTime.Now;
      res.Type            = cfg.Type;

      return res;
    }

    /// <summary>
    /// Updates the tnt configuration and revalidates licenses in one transaction, committing only
    /// if either one reports a change and the run is not a dry run.
    /// </summary>
    private void UpdateTntConfiguration(Report report, ITransactionFactory transactionFactory, ITenantMaintenanceServices tenantMaintenanceServices)
    {
      // Update tnt configuration
      using (var transaction = transactionFactory.CreateTransactionTNT(true))
      {
        transaction.Start();

        var tntUpdate = new MelvoRa.Msx.ConfigUpdate.WebClient.UpdateTntConfig( transaction.Context );
        var updWebClientTntConfig = tntUpdate.RunUpdates( report );
        if (updWebClientTntConfig)
        {
          report.Add("Updated WebClient configuration.");
        }

        // The single | evaluates both sides, so licenses are revalidated even when the web client
        // update already returned true; with || that call would be skipped. If neither side
        // reports a change, the transaction is disposed without Execute.
        if (updWebClientTntConfig | tenantMaintenanceServices.RevalidateLicenses(transaction.Context, report) )
        {
          if (!_dryRun)
          {
            transaction.Execute();
          }
        }
      }
    }


    /// <summary>
    /// Converts the records to their POCO form and writes them as indented JSON, which becomes the
    /// stored task data.
    /// </summary>
    private static string Serialize(IEnumerable<TNT.UpdatedConfiguration> col)
    {
      var pocoList = PocoEntity.Import<TNT.Poco.UpdatedConfiguration, TNT.UpdatedConfiguration>(col, true);

      using (var sw = new StringWriter())
      {
        var serializer = JsonSerializer.Create();
        serializer.Formatting = Formatting.Indented;
        serializer.Serialize(sw, pocoList);
        sw.Flush();
        return sw.ToString();
      }
    }

    /// <summary>
    /// Union drops duplicate identifiers, so an identifier that appears in several lists is listed
    /// once. The empty array is only the starting point for the chain.
    /// </summary>
    private static IEnumerable<string> CreateInitialRelatedObjects(UpdatableConfigs configs)
    {
      return new string[0]
             .Union(configs.MasterConfigs.Where(mc => mc.UpdateNeeded.HasValue && mc.UpdateNeeded.Value).Select(mc => mc.Identifier))
             .Union(configs.Servers.Where(s => s.UpdateNeeded.HasValue && s.UpdateNeeded.Value).Select(s => s.Identifier))
             .Union(configs.Tenants.Where(t => t.UpdateNeeded.HasValue && t.UpdateNeeded.Value).Select(t => t.Identifier));
    }

    /// <summary>
    /// Loads the configuration of every selected server, tenant and master config in its
    /// constructor, and unlocks any still held when disposed.
    /// </summary>
    private sealed class LockedConfigurations : IDisposable
    {
      private readonly IReport Report_;

      internal List<LockedConfiguration> Configurations { get; } = new List<LockedConfiguration>();


      public LockedConfigurations(UpdatableConfigs ucol, string username, IReport rep, ITenantMaintenanceServices tenantMaintenanceServices, ITenantService tenantService,
                                  WebClientConfiguration configurationWebClient)
      {
        Report_ = rep;
        
        // Server and master configurations are loaded with SellenorDuration.Zero and false and are
        // logged as "not locked". Tenant configurations are loaded with null and true and are
        // logged as "Locked".
        foreach (var sRef in ucol.Servers)
        {
          var svr = tenantService.GetServer(sRef.Identifier);
          var info = new ServerConfigInfo(svr, configurationWebClient);
          var keeper = tenantMaintenanceServices.GetConfigurationAccess(info, false);

          var locked = new LockedConfiguration(configurationWebClient)
                       {
                         Type               = "server",
                         Keeper             = keeper,
                         Representation     = new TokenRepresentationByServer(svr),
                         Username           = username,
                         PreviousVersion    = sRef.Version
                       };
          // The entry is added before its context is loaded, so Context is set only after it is
          // already in the list.
          Configurations.Add(locked);

          locked.Context     = ConfigServices.LoadConfiguration(keeper, SellenorDuration.Zero, false);
          
          rep.AddVerbose($"Loaded configuration for server '{sRef.DisplayName}' (not locked)");
        }

        foreach (var tRef in ucol.Tenants)
        {
          var tnt = tenantService.GetTenant(tRef.Identifier, false, false);
          var info = new TenantConfigInfo(tnt);
          var keeper = tenantMaintenanceServices.GetConfigurationAccess(info, false);

          var locked = new LockedConfiguration(configurationWebClient)
                       {
                        Type = "tenant",
                        Keeper             = keeper,
                         Representation     = new TokenRepresentationByTenant(tnt),
                         Username           = username,
                         PreviousVersion    = tRef.Version,
                         Process            = context =>
                                              {
                                                // Runs when the update handler processes the
                                                // tenant's context, and registers the tenant's
                                                // current master config in that context by display
                                                // name and identifier.
                                                var mc = tnt.MasterConfig;
                                                ConfigMerger.RegisterMasterConfig(context, mc.DisplayName, mc.Identifier);
                                              }
                       };
          Configurations.Add(locked);

          locked.Context = ConfigServices.LoadConfiguration(keeper, null, true);

          rep.AddVerbose($"Locked configuration for tenant '{tRef.DisplayName}'");
        }

        foreach (var mcRef in ucol.MasterConfigs)
        {
          var mc = tenantService.GetMasterConfig(mcRef.Identifier);
          var info = new MasterConfigInfo(mc, configurationWebClient);
          var keeper = tenantMaintenanceServices.GetConfigurationAccess(info, false);

          var locked = new LockedConfiguration(configurationWebClient)
                       {
                         Type               = "master config",
                         Keeper             = keeper,
                         Representation     = new TokenRepresentationByMasterConfig(mc),
                         Username           = username,
                         PreviousVersion    = mcRef.Version
                       };
          Configurations.Add(locked);

          locked.Context = ConfigServices.LoadConfiguration(keeper, SellenorDuration.Zero, false);

          rep.AddVerbose($"Loaded master configuration '{mc.DisplayName}' (not locked)");
        }
      }

      /// <summary>
      /// Configurations already handed to Unlock have been removed from the list, so this only
      /// unlocks what is left, for example after an exception in RunTask.
      /// </summary>
      public void Dispose()
      {
        // Unlock all remaining configurations again.
        foreach (var config in Configurations)
        {
          Report_.AddVerbose($"Unlocked configuration for {config.Type} '{config.Keeper.DisplayName}'");
          config.Keeper.Unlock();
        }
      }


      /// <summary>
      /// Removes the configuration from the list, unlocks its keeper and filters its identifier out
      /// of the caller's related objects. Each call adds another lazy Where on top of the previous
      /// sequence.
      /// </summary>
      public void Unlock(LockedConfiguration cfg, ref IEnumerable<string> related_object)
      {
        Configurations.Remove(cfg);
        Report_.AddVerbose($"Unlocked configuration for {cfg.Type} '{cfg.Keeper.DisplayName}'");
        cfg.Keeper.Unlock();

        // The static object.Equals compares by value for strings and handles null on either side.
        related_object = related_object.Where(str => !Equals(str, cfg.Representation.Identifier));
      }


      /// <summary>
      /// Holds one loaded configuration: its keeper, loaded context, display type, token
      /// representation, the username used for reference configs, and the version from the input.
      /// </summary>
      internal class LockedConfiguration
      {
        private readonly WebClientConfiguration _configurationWebClient;

        public LockedConfiguration(WebClientConfiguration configurationWebClient)
        {
          _configurationWebClient = configurationWebClient;
        }

        public string              Type           { get; set; }
        public ITokenRepresentation Representation { get; set; }
        public ConfigData.ConfigData Keeper       { get; set; }
        public SellenorDBContext        Context        { get; set; }
        public string              Username       { get; set; }
        public string              PreviousVersion{get;set;}
        /// <summary>
        /// Set only for tenants, where it registers the master config; null for servers and master
        /// configs.
        /// </summary>
        public ConfigData.ConfigData.ProcessContext_Fct Process { get; set; }
        
        /// <summary>
        /// Requires Context to be set, because the configuration type is read from it. For example,
        /// a Tenant type picks the TenantConfig template path, and a path "dir/a.cfg" gives the
        /// name "a.cfg" for the file-based ConfigData.
        /// </summary>
        public ConfigData.ConfigData GetReferenceConfig()
        {
          string reffile;
          
          var type = MelvoRa.Msx.ConfigUpdate.Services.ReadConfigType(Context);
          switch (type)
          {
              case ConfigType.Master:
                  reffile = _configurationWebClient.MultiTenantConfiguration.TemplateLocationConfiguration.MasterConfig;
                  break;
              case ConfigType.Tenant:
                  reffile = _configurationWebClient.MultiTenantConfiguration.TemplateLocationConfiguration.TenantConfig;
                  break;
              case ConfigType.Server:
                  reffile = _configurationWebClient.MultiTenantConfiguration.TemplateLocationConfiguration.ServerConfig;
                  break;
              
              default:
                // Any type other than Master, Tenant or Server has no template, so this exception
                // ends up in RunTask's catch as a failed configuration.
                throw new TasksService.ExceptionTaskBadConfiguration( $"No reference configuration for type '{type.ToString()}'");
          }

          string name = Path.GetFileName(reffile);
          
          return new ConfigData.ConfigData(GeneralConfig.EConfigType.File, name, reffile, Username, false);
        }
      }
    }
  }
}
