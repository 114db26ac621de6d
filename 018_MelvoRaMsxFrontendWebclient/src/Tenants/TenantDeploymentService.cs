/*
 * Deploys and undeploys tenants on one server by editing that server's stored configuration and
 * then pushing it to the server over remoting. Each deploy or undeploy loads the configuration
 * into a context, then adds, updates or deletes TenantProvisioned records together with their
 * database, directory, relay and address list entities, and saves once at the end. Every record
 * touched for a selected tenant is also copied into a separate in-memory context, which is
 * serialized and sent after the full configuration along with the update type. The quarantine
 * methods work on each tenant's own database instead, rewriting the server name stored on its
 * LocItem entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using MelvoRa.Msx.Frontend.Webclient.Servers;
using MethodTimer;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants
{
	public class TenantDeploymentService : ITenantDeploymentService
	{
		private readonly IRemotingClientFactory _remotingClientFactory;
		private readonly ITenantService _tenantService;
		private readonly ILogger<TenantDeploymentService> _logger;
		private readonly WebClientConfiguration _webClientConfiguration;
		private readonly ITenantMaintenanceServices _tenantMaintenanceServices;

		public TenantDeploymentService(ILogger<TenantDeploymentService> logger,
			IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
			ITenantMaintenanceServices tenantMaintenanceServices, IRemotingClientFactory remotingClientFactory, ITenantService tenantService)
		{
			_logger = logger;
			// CurrentValue is read once here, so this instance keeps the configuration that was
			// current when it was constructed.
			_webClientConfiguration = webClientConfiguration.CurrentValue;
			_tenantMaintenanceServices = tenantMaintenanceServices;
			_remotingClientFactory = remotingClientFactory;
			_tenantService = tenantService;
		}

		/// <summary>
		/// An empty tenantIds means every tenant state on the server is considered; unprovisioned
		/// tenants are then skipped silently, while with explicit ids they are marked state 99 and
		/// reported in Failed. Per-tenant errors do not stop the loop, and the configuration is
		/// saved even when some tenants fail.
		/// </summary>
		[Time]
		public DeploymentResult DeployTenantsToServer(TNT.Server server, IEnumerable<long> tenantIds)
		{
			DeploymentResult result = new DeploymentResult();
			// Collects copies of each added tenant's records; SendConfigurationToServer serializes
			// this context for the TenantProvisionedUpdate call.
			SellenorDBContext tenantProvisionedCtx = SellenorDBDatabase.CreateMemoryContext();

			using (ConfigData.ConfigData configAccess = GetConfigurationAccess(server))
			{
				SellenorDBContext context = ConfigServices.LoadConfiguration(configAccess, SellenorDuration.Zero, true);

				List<long> selectedTenantIds = tenantIds.ToList();
				foreach (var tenantState in server.TenantStates)
				{
					// Example: with ids [5] and tenant states for tenants 5 and 7, only tenant 5
					// is processed; with ids [] both are.
					if (selectedTenantIds.Count == 0 || selectedTenantIds.Contains(tenantState.Tenant_RefID))
					{
						// Only tenants whose State is 1 are deployed; the failure message below
						// calls any other state not provisioned.
						if (tenantState.Tenant.State != 1)
						{
							if (selectedTenantIds.Count != 0)
							{
								tenantState.State = 99;
								tenantState.FailReason = $"Tenant '{tenantState.Tenant.DisplayName}' is not provisioned";

								result.Failed[tenantState.ObjectID] = tenantState;
								_logger.LogWarning("[{ServerName}] Tenant '{TenantName}' is not provisioned", server.DisplayName, tenantState.Tenant.DisplayName);
							}

							continue;
						}

						try
						{
							AddToServerConfig(tenantState.Tenant, server, context, tenantProvisionedCtx);
						}
						catch (Exception e)
						{
							_logger.LogError(e, "Could not add tenant '{TenantDisplayName}' to server, '{ServerName}': {ExceptionMessage}",
								tenantState.Tenant.DisplayName, server.DisplayName, e.Message);

							tenantState.State = 99;
							tenantState.FailReason = e.Message;

							result.Failed[tenantState.ObjectID] = tenantState;
							continue;
						}

						result.Successful.Add(tenantState.Tenant);
					}
				}

				_logger.LogInformation("Removing unknown tenants from server '{ServerName}'...", server.DisplayName);
				// Runs after all adds, on the same context, so records for tenants no longer
				// provisioned are deleted before the single save.
				RemoveUnknownTenants(context);

				_logger.LogInformation("Saving configuration for server '{ServerName}'", server.DisplayName);
				ConfigServices.SaveConfiguration(context, configAccess, SellenorDuration.Zero, false, false);

				_logger.LogInformation("Configuration for server '{ServerName}' saved.", server.DisplayName);
			}

			// Nothing is sent when every processed tenant failed. If nothing was processed at all
			// (Failed and Successful both empty), the configuration is still sent.
			if (result.Failed.Count != 0 && result.Successful.Count == 0)
			{
				return result;
			}

			try
			{
				_logger.LogInformation("Sending server configuration to server '{ServerName}'...", server.DisplayName);
				SendConfigurationToServer(server, tenantProvisionedCtx, TC.Root.UpdateTenantType.Deploy);
				_logger.LogInformation("Server configuration sent to server '{ServerName}'.", server.DisplayName);
			}
			catch (Exception e)
			{
				_logger.LogError(e, "Sending configuration to server '{ServerName}' failed: {ExceptionMessage}", server.DisplayName, e.Message);
				// A send failure marks every tenant state of the server, selected or not, as state
				// 99 and puts it in Failed; Successful is left as it was.
				foreach (var tenantState in server.TenantStates)
				{
					tenantState.State = 99;
					tenantState.FailReason = $"Sending configuration to server '{server.DisplayName}' failed: {e.Message}";

					result.Failed[tenantState.ObjectID] = tenantState;
				}
			}

			return result;
		}

		/// <summary>
		/// Unlike deploy, there is no provisioned-state check: each selected tenant is removed, and
		/// on success it is recorded in tenants with this server's name. A send failure is rethrown
		/// unless ignoreFailingSendconfig is set, in which case it only goes to the report.
		/// </summary>
		public DeploymentResult UndeployTenantsFromServer(TNT.Server server, IEnumerable<long> tenantIds, bool ignoreFailingSendconfig, TenantsToMove tenants, IReport report)
		{
			DeploymentResult result = new DeploymentResult();
			SellenorDBContext tenantProvisionedCtx = SellenorDBDatabase.CreateMemoryContext();

			using (ConfigData.ConfigData configAccess = GetConfigurationAccess(server))
			{
				SellenorDBContext context = ConfigServices.LoadConfiguration(configAccess, SellenorDuration.Zero, true);
				
				List<long> selectedTenantIds = tenantIds.ToList();
				foreach (var tenantState in server.TenantStates)
				{
					string prefix = "[" + tenantState.Tenant.DisplayName + "]";
					ReportDelegate itemReport = new ReportDelegate(report, prefix + " ");

					if (selectedTenantIds.Count != 0 && !selectedTenantIds.Contains(tenantState.Tenant_RefID))
					{
						_logger.LogDebug("{Prefix} Tenant is NOT selected to be removed from server '{ServerName}'", prefix, server.DisplayName);
						itemReport.AddVerbose("Tenant is NOT selected to be removed from server '" + server.DisplayName + "'");
						continue;
					}

					try
					{
						RemoveFromServerConfig(tenantState.Tenant, server, context, tenantProvisionedCtx);
					}
					catch(Exception e)
					{
						_logger.LogError(e, "Could not remove tenant '{TenantDisplayName}' from server '{ServerName}': {ExceptionMessage}",
							tenantState.Tenant.DisplayName, server.DisplayName, e.Message);

						tenantState.State = 99;
						tenantState.FailReason = e.Message;

						result.Failed[tenantState.ObjectID] = tenantState;
						itemReport.Add("Could not remove tenant from server '" + server.DisplayName + "': " + e.Message);
						continue;
					}

					result.Successful.Add(tenantState.Tenant);
					// Fills the caller's TenantsToMove, the same type MoveTenantQuarantineEntries
					// walks to repoint quarantine entries away from this server.
					tenants.Add(tenantState.Tenant, server.ServerName);
				}

				ConfigServices.SaveConfiguration(context, configAccess, SellenorDuration.Zero, false, false);
			}

			// Same rule as deploy: skip sending only when there were failures and no success.
			if (result.Failed.Count != 0 && result.Successful.Count == 0)
			{
				return result;
			}

			try
			{
				SendConfigurationToServer(server, tenantProvisionedCtx, TC.Root.UpdateTenantType.Undeploy);
			}
			catch (Exception e)
			{
				if (!ignoreFailingSendconfig)
				{
					throw;
				}

				report.Add("Could not send configuration to server '" + server.DisplayName + "': " + e.Message);
			}

			return result;
		}

		/// <summary>
		/// For each tenant, assigns quarantine entries that have no server name to this server. A
		/// failure for one tenant is reported and the loop continues with the next.
		/// </summary>
		public void MoveVacantTenantQuarantineEntries(IEnumerable<TNT.Tenant> tenants, TNT.Server server, IReport report)
		{
			string replaceName = server.ServerName;

			foreach (TNT.Tenant t in tenants)
			{
				SellenorDBSelector entriesToReplace = new SellenorDBSelector(true);
				// Matches LocItem entries whose ServerName is empty, such as those blanked by
				// MoveTenantQuarantineEntries when no other active server was left.
				entriesToReplace.AddNode(SellenorDBFilter.F(TC.LocItem.MemberSchema.ServerName, string.Empty, SellenorDBFilter.Compare.EQ, false));


				ReportDelegate itemReport = new ReportDelegate(report, "'" + t.DisplayName + "' ");
				try
				{
					int count = ReplaceServerNames(t.Identifier, entriesToReplace, replaceName, itemReport);
					if (count > 0)
					{
						// The count picks the word form: 1 gives "entry", 3 gives "entries".
						itemReport.Add($"Successfully updated {count} quarantine entr{(count > 1 ? "ies" : "y")} to server {replaceName}.");
					}
					else
					{
						itemReport.AddVerbose($"No quarantine entries found to update to server {replaceName}.");
					}
				}
				catch (Exception e)
				{
					itemReport.Add($"Could not update quarantine entries to server {replaceName}: {e.Message}");
				}
			}
		}

		/// <summary>
		/// Deletes every TenantProvisioned record and its four linked entities from the stored
		/// configuration, then saves. No memory context is passed, so nothing is copied and nothing
		/// is sent to the server.
		/// </summary>
		public void RemoveAllTenantsFromServerConfig(TNT.Server server, IReport report)
		{
			using (ConfigData.ConfigData configAccess1 = GetConfigurationAccess(server))
			{
				SellenorDBContext context = ConfigServices.LoadConfiguration(configAccess1, SellenorDuration.Zero, true);

				context.LoadEntities(out SellenorDBCollection<TC.TenantProvisioned> all);

				foreach (TC.TenantProvisioned tp in all)
				{
					RemoveTenantProvisionedEtAl(context, tp);
				}

				ConfigServices.SaveConfiguration(context, configAccess1, SellenorDuration.Zero, false, false);
			}
		}

		/// <summary>
		/// For each tenant, moves quarantine entries that point at any of its removed servers to
		/// the first server still in state 1 that is not among the removed ones. If there is no
		/// such server, the entries get an empty server name.
		/// </summary>
		public void MoveTenantQuarantineEntries(TenantsToMove tenants, IReport report)
		{
			foreach (ServersPerTenant tenantToMove in tenants)
			{
				TNT.Tenant tenant = tenantToMove.Tenant;
				// Example: a tenant active on A and B and removed from A gets "B"; removed from
				// both, it gets an empty string.
				string replaceName = tenant.ServerStates
						.Where(st => st.State == 1)
						.Select(st => st.Server)
						.FirstOrDefault(s => !tenantToMove.ServerNames.Contains(s.ServerName))
						?.ServerName ?? string.Empty;

				string pls = tenantToMove.ServerNames.Count == 1 ? string.Empty : "s";

				// OR binding: an entry matches if its ServerName equals any one of the removed
				// server names.
				SellenorDBSelector entriesToReplace = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
				entriesToReplace.AddNodes(tenantToMove.ServerNames.Select(str => SellenorDBFilter.F(TC.LocItem.MemberSchema.ServerName, str, SellenorDBFilter.Compare.EQ, false)));

				ReportDelegate itemReport = new ReportDelegate(report, "'" + tenant.DisplayName + "' ");

				try
				{
					int count = ReplaceServerNames(tenant.Identifier, entriesToReplace, replaceName, itemReport);
					if (count > 0)
					{
						if (!string.IsNullOrEmpty(replaceName))
						{
							itemReport.Add($"Successfully updated {count} quarantine entr{(count > 1 ? "ies" : "y")} for removed server{pls} {string.Join(", ", tenantToMove.ServerNames)} to server {replaceName}.");
						}
						else
						{
							itemReport.Add($"Successfully invalidated {count} quarantine entr{(count > 1 ? "ies" : "y")} for removed server{pls} {string.Join(", ", tenantToMove.ServerNames)}.");
						}
					}
					else
					{
						itemReport.AddVerbose($"No quarantine entries found to update for removed server{pls} {string.Join(", ", tenantToMove.ServerNames)}.");
					}
				}
				catch (Exception e)
				{
					string pls2 = tenantToMove.ServerNames.Count == 1 ? string.Empty : "s";
					itemReport.Add($"Could not update quarantine entries for removed server{pls2} {string.Join(", ", tenantToMove.ServerNames)}: {e.Message}");
				}
			}
		}

		/// <summary>
		/// Returns a disposable configuration handle; callers wrap it in using so it is released
		/// after the save.
		/// </summary>
		private ConfigData.ConfigData GetConfigurationAccess(TNT.Server s)
		{
			ServerConfigInfo info = new ServerConfigInfo(s, _webClientConfiguration);
			return _tenantMaintenanceServices.GetConfigurationAccess(info, false);
		}

		/// <summary>
		/// Sends in two steps. First the full configuration XML goes through PutConfiguration; a
		/// failure there is logged and rethrown so the caller marks the deployment failed. Then the
		/// memory context of tenant records goes out with the update type as an int; a failure in
		/// that step is only logged as a warning.
		/// </summary>
		private void SendConfigurationToServer(TNT.Server s, SellenorDBContext tenantProvisionedCtx, TC.Root.UpdateTenantType utt)
		{
			var remotingClient = _remotingClientFactory.CreateRemotingClient(s.ServerName, null, false);
			try
			{
				ServerConfigInfo info = new ServerConfigInfo(s, _webClientConfiguration);
				string configXml = _tenantMaintenanceServices.GetConfiguration(info);
				remotingClient.PutConfiguration(configXml, true);
			}
			catch (Exception e)
			{
				_logger.LogError(e, "Could not send configuration to server '{ServerDisplayName}': {ExceptionMessage}", s.DisplayName, e.Message);
				throw;
			}

			try
			{
				// The crypt engine is keyed with the remoting all-access password from the web
				// client configuration.
				string tenantJson = SellenorDBSerializerXML.SerializeToString(tenantProvisionedCtx, new SellenorDBSerializerXML.Options() { CryptEngine = new SellenorDBCryptPassword(_webClientConfiguration.RemotingConfiguration.AllAccessPassword) });
				remotingClient.TenantProvisionedUpdate(tenantJson, (int)utt);
			}
			catch (Exception e)
			{
				_logger.LogWarning(e, "Could not send TenantProvisioned data to server '{ServerDisplayName}': {ExceptionMessage}", s.DisplayName, e.Message);
			}
		}

		/// <summary>
		/// Prunes unknown tenants first, then deletes every record with this tenant's identifier
		/// and copies each one into tenantProvisionedCtx so the server learns what was removed.
		/// With no match it returns without copying anything, and the caller still counts the
		/// tenant as successful.
		/// </summary>
		private void RemoveFromServerConfig(TNT.Tenant tenant, TNT.Server server, SellenorDBContext context, SellenorDBContext tenantProvisionedCtx)
		{
			_logger.LogDebug("Removing tenant '{TenantDisplayName}' from server '{ServerDisplayName}'...", tenant.DisplayName, server.DisplayName);


			RemoveUnknownTenants(context);

			SellenorDBSelector selector = new SellenorDBSelector(true);
			selector.AddNode(SellenorDBFilter.F(TC.TenantProvisioned.MemberSchema.Identifier, tenant.Identifier, SellenorDBFilter.Compare.EQ, false));

			context.LoadEntities(out SellenorDBCollection<TC.TenantProvisioned> existingTProvs, selector);

			if (existingTProvs.Count == 0)
			{
				return;
			}

			// Several records for one identifier are logged as an error, but all of them are
			// removed.
			if (existingTProvs.Count > 1)
			{
				string tpIds = string.Join(", ", existingTProvs.Select(e => e.ObjectID));
				_logger.LogError("Removing {RemovedCount} TC.TenantProvisioned instances ({InstanceIds}) for tenant '{TenantDisplayName}' from server '{ServerDisplayName}'", existingTProvs.Count, tpIds, tenant.DisplayName, server.DisplayName);
			}

			foreach (TC.TenantProvisioned tp in existingTProvs)
			{
				RemoveTenantProvisionedEtAl(context, tp, tenantProvisionedCtx);
			}

			_logger.LogInformation("Removed tenant '{TenantDisplayName}' from server '{ServerDisplayName}'", tenant.DisplayName, server.DisplayName);
		}

		/// <summary>
		/// Builds an AND of "Identifier is not t" for every provisioned tenant, so the loaded
		/// records are those matching none of them. Pruned records are not copied into any send
		/// context.
		/// </summary>
		private void RemoveUnknownTenants(SellenorDBContext context)
		{
			IList<TNT.Tenant> provisionedTenants = _tenantService.GetProvisionedTenants();

			SellenorDBSelector selector = new SellenorDBSelector(SellenorDBFilter.Binding.AND);
			selector.AddNodes(provisionedTenants.Select(t => SellenorDBFilter.F(TC.TenantProvisioned.MemberSchema.Identifier, t.Identifier, SellenorDBFilter.Compare.NE, false)));

			context.LoadEntities(out SellenorDBCollection<TC.TenantProvisioned> existingTProvs, selector);

			foreach (TC.TenantProvisioned tp in existingTProvs)
			{
				RemoveTenantProvisionedEtAl(context, tp);
			}
		}
		
		/// <summary>
		/// When a send context is given, copies the record and its four linked entities into it and
		/// points each copy's Tenant at the copied record, so the serialized graph stays connected.
		/// It then deletes the four linked entities and finally the record itself.
		/// </summary>
		private static void RemoveTenantProvisionedEtAl(SellenorDBContext ctx, TC.TenantProvisioned tp, SellenorDBContext tenantProvisionedCtx = null)
		{
			if (tenantProvisionedCtx != null)
			{
				TC.TenantProvisioned tprov = tenantProvisionedCtx.CopyToContext(tp);

				TC.DBConnection dBConnection = tenantProvisionedCtx.CopyToContext(tp.Database);
				dBConnection.Tenant = tprov;

				TC.DirectoryConnection directory = tenantProvisionedCtx.CopyToContext(tp.Directory);
				directory.Tenant = tprov;

				TC.SMTPConnection smtpConnection = tenantProvisionedCtx.CopyToContext(tp.Relay);
				smtpConnection.Tenant = tprov;

				TC.AddressList addressList = tenantProvisionedCtx.CopyToContext(tp.AssignedDomains);
				addressList.Tenant = tprov;
			}

			ctx.DeleteEntity(tp.Database);
			ctx.DeleteEntity(tp.Directory);
			ctx.DeleteEntity(tp.Relay);
			ctx.DeleteEntity(tp.AssignedDomains);
			ctx.DeleteEntity(tp);
		}

		
		/// <summary>
		/// Opens the tenant's own database through its connection and loads the matching LocItem
		/// entries inside a ReadCommitted transaction. Each entry gets the new name, and the
		/// transaction is committed only if the context reports changes. The result is the number
		/// of matched entries, not the number actually changed, and the database is closed in
		/// finally even on error.
		/// </summary>
		private int ReplaceServerNames(string tenantIdentifier, SellenorDBSelector entriesToReplace, string replaceName, IReport report)
		{
			SellenorDBDatabaseDB db = SellenorDBDatabaseDBServices.CreateDB(DatabaseServices.GetConfigByConnection(_tenantService.GetTenant(tenantIdentifier, false, false).Database.GetDatabaseConnection()));
			db.DisplayName = "Tenant replace server names";

			// Registers the TC schema on this database so LocItem entities can be loaded from it.
			TC.Root.RegisterSchema(db.SchemaSet);

			db.Open();

			try
			{
				using (SellenorDBDatabaseDB.ITransaction trans = db.CreateTransaction(System.Data.IsolationLevel.ReadCommitted))
				{
					SellenorDBContext ctx = db.CreateContext();

					ctx.LoadEntities(out SellenorDBCollection<TC.LocItem> entries, entriesToReplace);

					foreach (TC.LocItem loc in entries)
					{
						loc.ServerName = replaceName;
					}

					if (ctx.HasChangedEntities())
					{
						ctx.UpdateChangedEntities(false);
						trans.Commit();
					}

					return entries.Count;
				}
			}
			finally
			{
				db.Close();
			}
		}

		/// <summary>
		/// Looks up records by tenant identifier. Exactly one match is updated in place; zero or
		/// several lead to deletion of any matches and a freshly created record with a new empty
		/// address list. The assigned domains are then rewritten, and the record plus its four
		/// linked entities are copied into the send context.
		/// </summary>
		[Time]
		private void AddToServerConfig(TNT.Tenant tenant, TNT.Server server, SellenorDBContext context, SellenorDBContext tenantProvisionedCtx)
		{
			_logger.LogDebug("Adding tenant '{TenantDisplayName}' to server '{ServerDisplayName}'...", tenant.DisplayName, server.DisplayName);
			
			SellenorDBSelector selector = new SellenorDBSelector(true);
			selector.AddNode(SellenorDBFilter.F(TC.TenantProvisioned.MemberSchema.Identifier, tenant.Identifier, SellenorDBFilter.Compare.EQ, false));

			context.LoadEntities(out SellenorDBCollection<TC.TenantProvisioned> existingTProvs, selector);

			// With zero matches this loop does nothing; with two or more, every duplicate and its
			// linked entities are deleted.
			if (existingTProvs.Count != 1)
			{
				foreach (TC.TenantProvisioned tp in existingTProvs)
				{
					RemoveTenantProvisionedEtAl(context, tp);
				}
			}

			TC.TenantProvisioned tenantProvisioned;
			// Also true after duplicates were deleted, so the tenant is then recreated from
			// scratch.
			if (existingTProvs.Count != 1)
			{
				tenantProvisioned = _tenantService.CreateTenantData(context, tenant, false, out var dbConnection, out var toolServer);

				TC.AddressList addressList = context.CreateInstance<TC.AddressList>();
				context.UpdateEntity(addressList);

				tenantProvisioned.AssignedDomains = addressList;
			}
			else
			{
				tenantProvisioned = existingTProvs[0];

				_tenantService.UpdateTenantData(context, tenantProvisioned, tenant, false, out var dbConnection, out var toolServer, out bool noAssignedDomainsChanges);
			}

			using (new SellenorDBEntity.KeepValueIfUnchanged(tenantProvisioned.AssignedDomains))
			{
				// Example: domains ["x", "y"] become "04;x;;;x\r\n04;y;;;y", one pattern line per
				// domain.
				tenantProvisioned.AssignedDomains.Patterns = string.Join("\r\n", tenant.AssignedDomains.Select(str => "04;" + str + ";;;" + str));
			}

			context.UpdateChangedEntities(true);

			_logger.LogInformation("Added tenant '{TenantDisplayName}' to server '{ServerDisplayName}'", tenant.DisplayName, server.DisplayName);

			// Copies and relinks the same way RemoveTenantProvisionedEtAl does, so the server
			// receives the deployed record with its connections.
			TC.TenantProvisioned tenantProvCtx = tenantProvisionedCtx.CopyToContext(tenantProvisioned);

			TC.DBConnection dBConnectionCtx = tenantProvisionedCtx.CopyToContext(tenantProvisioned.Database);
			dBConnectionCtx.Tenant = tenantProvCtx;

			TC.DirectoryConnection directoryCtx = tenantProvisionedCtx.CopyToContext(tenantProvisioned.Directory);
			directoryCtx.Tenant = tenantProvCtx;

			TC.SMTPConnection smtpConnectionCtx = tenantProvisionedCtx.CopyToContext(tenantProvisioned.Relay);
			smtpConnectionCtx.Tenant = tenantProvCtx;

			TC.AddressList addressListCtx = tenantProvisionedCtx.CopyToContext(tenantProvisioned.AssignedDomains);
			addressListCtx.Tenant = tenantProvCtx;
		}
	}
}
