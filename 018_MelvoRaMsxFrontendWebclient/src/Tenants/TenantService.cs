/*
 * Resolves which tenant a login or token belongs to, and builds each tenant's stored configuration
 * and keeps it in step with its tenant record. Login and token lookups read tenant records through
 * the reader service or a read-only transaction, then probe each candidate tenant's directory or
 * token validator in turn. Provisioning code first builds detached entities from the tenant record
 * by passing a null context. It then either adds them to a configuration context or copies only
 * their changed members onto the entities already there. UploadTenantData ties these together: it
 * creates a configuration from a template file, or reloads and updates the stored one, saves the
 * serialized XML, and invalidates cached database settings when the database connection changed.
 */
using MelvoRa.Gemini.Serializer.Db;
using ObjAccess;
using static ObjAccess.Root;
using System;
using Exception = System.Exception;
using User = MelvoRa.Msx.Directory.User;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using MelvoRa.Gemini;
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Cymerel;
using System.Diagnostics.CodeAnalysis;
using System.Security.Claims;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Gemini.Tenant.Extensions;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants
{
	/// <summary>
	/// The class holds no mutable state of its own; every method works on its arguments, the
	/// injected services and the configuration snapshot taken at construction.
	/// </summary>
	public class TenantService : ITenantService
	{
		private readonly ITransactionFactory _transactionFactory;
		private readonly IDirectoryInitParametersFactory _directoryInitParametersFactory;
		private readonly IMultiTenantDatabaseConfigurationInvalidator _configurationInvalidator;
		private readonly ITenantReaderService _tenantReaderService;
		private readonly IExternalUrlService _externalUrlService;
		private readonly ILogger<TenantService> _logger;

		/// <summary>
		/// Snapshot of CurrentValue taken once in the constructor, so settings changed later are
		/// not seen by this instance.
		/// </summary>
		private readonly WebClientConfiguration _webClientConfiguration;
		private readonly ITenantDatabaseConnectionTemplateGenerator _databaseConnectionTemplateGenerator;


		public TenantService
		(
			ILogger<TenantService> logger,
			IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
			ITenantDatabaseConnectionTemplateGenerator databaseConnectionTemplateGenerator,
			ITransactionFactory transactionFactory,
			IDirectoryInitParametersFactory directoryInitParametersFactory,
			IMultiTenantDatabaseConfigurationInvalidator configurationInvalidator,
			ITenantReaderService tenantReaderService,
			IExternalUrlService externalUrlService
		)
		{
			_logger = logger;
			_webClientConfiguration = webClientConfiguration.CurrentValue;
			_databaseConnectionTemplateGenerator = databaseConnectionTemplateGenerator;
			_transactionFactory = transactionFactory;
			_directoryInitParametersFactory = directoryInitParametersFactory;
			_configurationInvalidator = configurationInvalidator;
			_tenantReaderService = tenantReaderService;
			_externalUrlService = externalUrlService;
		}

		public bool IsMasterTenantId(string tenantId)
		{
			// Exact, case-sensitive match: only '*' or the fixed identifier in exactly this casing
			// counts as master.
			return tenantId == "*" || tenantId == "4D17CC4A-9E75-4DFE-82E6-9FB284155279";
		}

		public void SeparateTenantId(string combinedId, out string tenantId, out string geminiId)
		{
			// Throwing wrapper over TrySeparateTenantId for callers that treat an ID without
			// exactly one '#' as a bad request.
			if (!TrySeparateTenantId(combinedId, out tenantId, out geminiId))
				throw new ExceptionBadRequest($"Object with ID '{combinedId}' does not contain tenant ID");
		}

		/// <summary>
		/// Splits on every '#', so the ID must contain exactly one. 'T1#G7' gives tenantId 'T1' and
		/// geminiId 'G7', '#G7' gives an empty tenantId and true, and 'T1' or 'T1#G7#X' give false
		/// with both outputs null. A null combinedId throws.
		/// </summary>
		public bool TrySeparateTenantId(string combinedId, out string tenantId, out string geminiId)
		{
			string[] idSplit = combinedId.Split(new[] { "#" }, StringSplitOptions.None);

			if (idSplit.Length != 2)
			{
				tenantId = null;
				geminiId = null;
				return false;
			}

			tenantId = idSplit[0];
			geminiId = idSplit[1];
			return true;
		}

		public TNT.Poco.DatabaseConnection GetDatabaseConnectionTemplate(TNT.Root.DatabaseType databaseType)
		{
			return _databaseConnectionTemplateGenerator.Generate(databaseType);
		}

		public TNT.Tenant GetTenant(string tenantId, bool provisionedOrRevokedOnly, bool checkForLogid = false)
		{
			return _tenantReaderService.GetTenant(tenantId, provisionedOrRevokedOnly, checkForLogid);
		}

		public IList<TNT.Tenant> GetProvisionedTenants()
		{
			return _tenantReaderService.GetProvisionedTenants();
		}

		public TNT.Tenant GetTenantForLogin(string username)
		{
			// Single-tenant installations never resolve a login tenant, so null here means no
			// tenant rather than a failure.
			if (!_webClientConfiguration.MultiTenant)
				return null;
			
			// Throws a bad request when the login has no '@'.
			string domain = GetDomainFromUsername(username);

			SellenorDBCollection<TNT.Tenant> loginTenants = GetLoginTenantsForDomain(domain);

			// With no candidate the user has no tenant. With exactly one, the consent check below
			// may decide without looking into the directory. Two or more always go through the
			// directory search.
			switch (loginTenants.Count)
			{
				case 0:
					{
						return null;
					}

				case 1:
					{
						var loginTenant = loginTenants[0];

						// The null-conditional chain yields null when the tenant has no Azure
						// directory, so only an explicit true enters the consent branch.
						var useConsent = loginTenant?.DirectoryAzure?.UseConsent;
						if (useConsent == true)
						{	// if new azure app is set as consent app, trigger consent process to those tenants which registered previous one
							if (string.IsNullOrWhiteSpace(loginTenant.DirectoryAzure.LastConsentedId)
								|| !string.Equals(loginTenant.DirectoryAzure.LastConsentedId, _webClientConfiguration.DirectoryConfiguration.EntraIdConfiguration.ConsentAppId))
							{	// app has changed
								// When the tenant's recorded consent does not match the configured
								// consent app, the tenant is returned only if it is provisioned
								// and has an applied master configuration, without looking the
								// user up in its directory; every other case ends in null.
								if (loginTenant.State == (long)TNT.Root.TenantState.Provisioned)
								{
									if (loginTenant.AppliedMasterConfig == null)
										_logger.LogInformation("User '{Username}' found tenant '{TenantDisplayName}' w/o applied master configuration", username, loginTenant.DisplayName);
									else
										return loginTenant;
								}
								else
								{
									_logger.LogInformation("User '{Username}' found unprovisioned tenant '{TenantDisplayName}'", username, loginTenant.DisplayName);
								}
								return null;
							}
						}
						// A consenting tenant whose consent is current, and any tenant without
						// consent, falls through to the directory search just like the
						// multi-candidate case.
						break;
					}
			}

			// restrict user to ADRootUsers as done with WebUI and Clerk
			_logger.LogDebug("User '{Username}' is restricted to ADRootUser and must be found in directory of tenant.", username);

			// The first tenant, in load order, whose directory knows the login wins; later
			// candidates are not checked.
			TNT.Tenant tenant = null;

			foreach (TNT.Tenant t in loginTenants)
			{
				// Any failure while building parameters or querying the directory only skips that
				// tenant, and the search moves on to the next candidate.
				try
				{
					var additionalParameters = _directoryInitParametersFactory.ByTenantId(t.Identifier, TokenType.Tenant);
					if (DirectoryServices.GetDirectory(additionalParameters).GetUserByLogin(username, null) == null)
						continue;
				}
				catch (Exception ex)
				{
					_logger.LogWarning("Accessing directory of tenant '{TenantDisplayName}' failed. Ignoring tenant.", t.DisplayName);
					_logger.LogDebug(ex.Message);

					continue;
				}

				tenant = t;
				_logger.LogInformation("Using tenant '{TenantDisplayName}' that has user '{Username}' in its directory.", tenant.DisplayName, username);
				break;
			}

			if (tenant == null)
			{
				_logger.LogInformation("User '{Username}' was not found in directory of {TenantCount} tenant(s)", username, loginTenants.Count);
				return null;
			}

			// The chosen tenant must still be provisioned and carry an applied master
			// configuration. Otherwise null is returned, even if a later candidate also has the
			// user.
			if (tenant.State == (long)TNT.Root.TenantState.Provisioned)
			{
				if (tenant.AppliedMasterConfig == null)
					_logger.LogInformation("User '{Username}' found tenant '{TenantDisplayName}' w/o applied master configuration", username, tenant.DisplayName);
				else
					return tenant;
			}
			else
			{
				_logger.LogInformation("User '{Username}' found unprovisioned tenant '{TenantDisplayName}'", username, tenant.DisplayName);
			}

			return null;
		}

		public Token ValidateToken(string token, out string reason)
		{
			// Master is tried first; the provisioned tenants are tried only when the master
			// validator yields no user.
			var masterAdParams = _directoryInitParametersFactory.ForMaster();
			var masterValidator = DirectoryServices.GetTokenValidator(masterAdParams);

			User user;
			try
			{
				user = masterValidator.TryGetUserByToken(token, out reason);
			}
			catch (Exception ex)
			{
				// Takes the deepest message up to two levels down: for an exception that wraps one
				// which wraps a third, the third's message is reported.
				reason = ex.InnerException?.InnerException?.Message ?? ex.InnerException?.Message ?? ex.Message;
				user = null;
			}

			if (user != null)
			{   // login as master user
				_logger.LogInformation("Token is meant for MASTER user '{UserDisplayName}'", user.DisplayName);
				// The master's full validation result is returned as is, even when null; tenants
				// are not tried once a master user has been found.
				return masterValidator.ValidateToken(token, out reason);
			}

			// check for not master user
			_logger.LogDebug("Token rejected by MASTER: {TokenRejectedReason}", reason);
			var tenants = GetProvisionedTenants();

			// Reads the tid claim without validating the token. A token that is not a well-formed
			// JWT makes ReadJwtToken throw, and that exception leaves this method.
			string tenantIdClaim = GetTenantIdFromToken(token);
			var matchingTenant = tenants.FirstOrDefault(t =>
				t.DirectoryAzure != null &&
				t.DirectoryAzure.TenantId == tenantIdClaim
			);
			// A tenant matched by its Azure tenant ID is the only one tried. Its result, null or
			// not, is returned without falling back to the other tenants.
			if (matchingTenant != null)
			{
				_logger.LogDebug("Tenant '{TenantDisplayName}' with Azure Tenant ID {AzureTenantId} found.", matchingTenant.DisplayName, tenantIdClaim);
				return AcquireToken(token, out reason, matchingTenant);
			}

			_logger.LogDebug("Tenant with Azure Tenant ID {AzureTenantId} not found. Try to validate for each tenant.", tenantIdClaim);
			// Without a match, every provisioned tenant is tried in order and the first non-null
			// result wins. If all fail, reason ends as the fixed message below.
			foreach (var tenant in tenants)
			{
				var validationResult = AcquireToken(token, out reason, tenant);
				if (validationResult != null)
					return validationResult;
			}

			reason = "Token not valid for any provisioned tenant or MASTER";
			return null;
		}

		public TC.TenantProvisioned CreateTenantData
		(
			SellenorDBContext context,
			TNT.Tenant tenant,
			bool isTenantConfig,
			out TC.DBConnection databaseConnection,
			out TC.ToolServer dedicatedServer
		)
		{
			// Entities are created in dependency order, because the connection, directory and
			// relay entities must exist before CreateTenantProvisioned links them. Each one is
			// registered on the context with UpdateEntity.
			databaseConnection = CreateDbConnection(context, tenant);
			context.UpdateEntity(databaseConnection);

			if (isTenantConfig)
			{
				// A dedicated server entity is created only for tenant configurations, and only
				// when the tenant names a dedicated server; otherwise the out value is null.
				dedicatedServer = CreateDedicatedServer(context, tenant);
				if (dedicatedServer != null)
				{
					context.UpdateEntity(dedicatedServer);
				}
			}
			else
			{
				dedicatedServer = null;
			}

			var directoryConnection = CreateDirectoryConnection(context, tenant);
			context.UpdateEntity(directoryConnection);

			// Null when the tenant has no relay, and then the provisioned entity is linked to no
			// relay.
			var smtpConnection = CreateSmtpRelayConnection(context, tenant);
			if (smtpConnection != null)
			{
				context.UpdateEntity(smtpConnection);
			}

			var tenantProvisioned = CreateTenantProvisioned(context, tenant, databaseConnection, directoryConnection, smtpConnection);
			context.UpdateEntity(tenantProvisioned);
			return tenantProvisioned;
		}

		public void UpdateTenantData
		(
			SellenorDBContext context,
			TC.TenantProvisioned existing,
			TNT.Tenant tenant,
			bool isTenantConfig,
			out TC.DBConnection databaseConnection,
			out TC.ToolServer dedicatedServer,
			out bool invalidateDb
		)
		{
			// Set only when copying the new database settings changed the existing connection
			// entity. Callers use it to invalidate cached database configuration.
			invalidateDb = false;

			// Clones are created with a null context, so they stay detached. Only the members
			// their Create helper set, minus the modification date, are copied onto the existing
			// entities.
			var dbClone = CreateDbConnection(null, tenant);
			if (existing.Database != null)
			{
				using (new SellenorDBEntity.KeepValueIfUnchanged(existing.Database))
				{
					SellenorReflection.CopyData(existing.Database, dbClone, GetChangedElements(dbClone));
				}
				// IsChanged is read after the copy, so a change made by the copy sets
				// invalidateDb.
				if (existing.Database.IsChanged)
					invalidateDb = true;
			}
			else
			{
				// With no connection yet, the detached clone is copied into the context and
				// becomes the tenant's connection; this path never sets invalidateDb.
				existing.Database = context.CopyToContext(dbClone);
			}
			databaseConnection = existing.Database;

			if (isTenantConfig)
			{
				// Deployed servers are matched to the stored ToolServer entities by Name. Matches
				// are updated, new servers are added and unmatched stored servers are deleted.
				var servers = SyncLeftToRight(CreateAssignedServers(null, tenant), context, TC.ToolServer.MemberSchema.Name).ToList();			
				AddUserRequestMailboxToAssignedServers(context, servers, tenant);

				var dedicatedServerOfTenant = GetDedicatedServer(tenant);
				if (dedicatedServerOfTenant != null)
				{
					// The dedicated server is looked up among the synced servers by
					// case-insensitive name. If it is not deployed, it is not in the list and the
					// result is null.
					dedicatedServer = servers.Find(s => string.Equals(s.Name, dedicatedServerOfTenant.ServerName, StringComparison.InvariantCultureIgnoreCase));
				}
				else
				{
					dedicatedServer = null;
				}
			}
			else
			{
				dedicatedServer = null;
			}

			var directoryClone = CreateDirectoryConnection(null, tenant);
			// The directory entity is updated in place only when its schema is unchanged, that is,
			// when it is still an AD or still an LDIF connection. A switch of directory type
			// deletes the old entity and adds the clone.
			if (existing.Directory != null && directoryClone.Schema == existing.Directory.Schema)
			{
				using (new SellenorDBEntity.KeepValueIfUnchanged(existing.Directory))
				{
					SellenorReflection.CopyData(existing.Directory, directoryClone, GetChangedElements(directoryClone));
				}
			}
			else
			{
				context.DeleteEntity(existing.Directory);
				existing.Directory = context.CopyToContext(directoryClone);
			}

			var smtpClone = CreateSmtpRelayConnection(null, tenant);
			// Only an existing relay that is still configured is updated in place; every other
			// combination goes through the replace branch below.
			if (existing.Relay != null && smtpClone != null)
			{   // update
				using (new SellenorDBEntity.KeepValueIfUnchanged(existing.Relay))
				{
					SellenorReflection.CopyData(existing.Relay, smtpClone, GetChangedElements(smtpClone));
				}
			}
			else
			{   // replace
				context.DeleteEntity(existing.Relay);
				existing.Relay = context.CopyToContext(smtpClone);
			}

			// Built last so that it links the entities the steps above settled on. Only its own
			// changed members are then copied onto the existing provisioned entity.
			var tenantClone = CreateTenantProvisioned(null, tenant, existing.Database, existing.Directory, existing.Relay);
			using (new SellenorDBEntity.KeepValueIfUnchanged(existing))
			{
				SellenorReflection.CopyData(existing, tenantClone, GetChangedElements(tenantClone));
			}
		}

		public void AddTenantData
		(
			SellenorDBContext context,
			TNT.Tenant tenant,
			out TC.DBConnection databaseConnection,
			out TC.ToolServer dedicatedServer
		)
		{
			// Always builds a tenant configuration, so a dedicated server entity is created when
			// the tenant has one.
			var provisioned = CreateTenantData
			(
				context,
				tenant,
				true,
				out databaseConnection,
				out dedicatedServer
			);
			var toolDomain = context.GetSingleInstance<TC.ToolDomain>();
			provisioned.AssignedDomains = toolDomain.Internal;   // WELA-2520 assign all URT domains initially
		}

		public void UpdateTenant
		(
			TNT.Tenant tenant,
			SellenorDBContext context,
			Action mergeFunction,
			bool resetAddresses,
			out bool invalidateDb
		)
		{
			// The context must hold the provisioned-tenant entity. Its data is refreshed first,
			// and the optional merge callback runs before the tool domain and related entities are
			// repointed to the resulting database connection and dedicated server.
			var existing = context.GetSingleInstance<TC.TenantProvisioned>();
			UpdateTenantData
			(
				context,
				existing,
				tenant,
				true,
				out var databaseConnection,
				out var dedicatedServer,
				out invalidateDb
			);
			mergeFunction?.Invoke();
			UpdateTenantConfig(context, tenant, databaseConnection, dedicatedServer, resetAddresses);
		}

		public void UpdateTenantConfig
		(
			SellenorDBContext context,
			TNT.Tenant tenant,
			TC.DBConnection db,
			TC.ToolServer dedicatedServer,
			bool resetAddresses
		)
		{
			// Points the tool domain and every entity that references a database at the tenant's
			// connection entity. It also sets address patterns, history limits, the web client URL
			// and EWS access from the tenant record.
			var toolDomain = context.GetSingleInstance<TC.ToolDomain>();
			using (new SellenorDBEntity.KeepValueIfUnchanged(toolDomain))   // keep assigned domains for tenant
			{
				toolDomain.AllAccessPassword = tenant.AllAccessPassword;

				// Address lists are rewritten only on reset; otherwise their stored patterns stay
				// as they are.
				if (resetAddresses)
				{
					using (new SellenorDBEntity.KeepValueIfUnchanged(toolDomain.Internal))
					{
						// Each address becomes one pattern line built as '04;' + address + ';;;' +
						// address, so 'dom' gives '04;dom;;;dom'. The lines are joined with CRLF.
						toolDomain.Internal.Patterns = string.Join("\r\n", tenant.AssignedDomains.Select(str => "04;" + str + ";;;" + str));
					}
					using (new SellenorDBEntity.KeepValueIfUnchanged(toolDomain.Administrators))
					{
						toolDomain.Administrators.Patterns = string.Join("\r\n", tenant.Administrators.Select(str => "04;" + str + ";;;" + str));
					}
					using (new SellenorDBEntity.KeepValueIfUnchanged(toolDomain.Notifier))
					{
						// Notifier and reply each hold a single pattern of the same form, with no
						// line separator.
						toolDomain.Notifier.Patterns = "04;" + tenant.NotificationSender + ";;;" + tenant.NotificationSender;
					}
					using (new SellenorDBEntity.KeepValueIfUnchanged(toolDomain.Reply))
					{
						toolDomain.Reply.Patterns = "04;" + tenant.NotificationReplyTo + ";;;" + tenant.NotificationReplyTo;
					}
				}
			
				toolDomain.ProcHistMaxCount = tenant.ProcHistMaxCount;
				toolDomain.ProcHistMaxHours = tenant.ProcHistMaxHours;

				// The URL is refreshed on every update, whether or not addresses are reset.
				toolDomain.WebClientUrl = _externalUrlService.GetExternalUrl();

			
				if (toolDomain?.UQCollector != null)
					using (new SellenorDBEntity.KeepValueIfUnchanged(toolDomain.UQCollector))
						toolDomain.UQCollector.Database = db;
				if (toolDomain?.AQCollector != null)
					using (new SellenorDBEntity.KeepValueIfUnchanged(toolDomain.AQCollector))
						toolDomain.AQCollector.Database = db;
				if (toolDomain?.RQCollector != null)
					using (new SellenorDBEntity.KeepValueIfUnchanged(toolDomain.RQCollector))
						toolDomain.RQCollector.Database = db;
				toolDomain.StatisticsDB = db;
				toolDomain.WhitelistDB = db;
				toolDomain.ClerkConfiguration = db;
				toolDomain.Licensing = db;

				// Picks the summary server: the first entry with a non-zero MasterID if there is
				// one, else the first entry. With MasterIDs [0, 5], the entry with 5 is used and
				// the entry with 0 is deleted below. With [0, 0], the first is used and nothing is
				// deleted.
				context.LoadEntities(out SellenorDBCollection<TC.GlobalSummary> summaries);
				var masterAndClone = summaries.FirstOrDefault(it => it.MasterID != 0);
				var clone = masterAndClone ?? summaries.FirstOrDefault();
				if (clone != null)
				{
					using (new SellenorDBEntity.KeepValueIfUnchanged(clone))
					{
						// use it as master or clone
						toolDomain.GlobalSummaryServer = clone;
						// ResponsibleServer follows the dedicated server and becomes null when the
						// tenant has none.
						toolDomain.GlobalSummaryServer.ResponsibleServer = dedicatedServer;
					}
				}
				if (masterAndClone != null)
				{
					foreach (var toDelete in summaries.Where(it => it.MasterID == 0))
					{
						context.DeleteEntity(toDelete);
					}
				}
			}

			// EWS settings come from the AD directory when present, otherwise from the Azure
			// directory; with neither, the stored values stay. The Azure branch leaves the CAS
			// name and Exchange version untouched.
			var address = context.GetSingleInstance<TC.EwsConfiguration>();
			using (new SellenorDBEntity.KeepValueIfUnchanged(address))
			{
				if (tenant.DirectoryAD != null)
				{
					address.ScanUsername = tenant.DirectoryAD.EWSScanUsername;
					address.ScanPassword = tenant.DirectoryAD.EWSScanPassword;
					address.CASName = tenant.DirectoryAD.EWSCAS;
					address.CASExchangeVersion = tenant.DirectoryAD.EWSExchangeVersion;
					address.UpdateAutoReply = tenant.DirectoryAD.EwsUpdateAutoReply;
					address.UpdateAutoReplyTimer = tenant.DirectoryAD.EwsUpdateAutoReplyTimer;
					address.ConnectExchangeOnline = false;
				}
				else if (tenant.DirectoryAzure != null)
				{
					address.ScanUsername = tenant.DirectoryAzure.EWSUser;
					address.ScanPassword = tenant.DirectoryAzure.EWSPassword;
					address.UpdateAutoReply = tenant.DirectoryAzure.EwsUpdateAutoReply;
					address.UpdateAutoReplyTimer = tenant.DirectoryAzure.EwsUpdateAutoReplyTimer;
					address.ConnectExchangeOnline = true;
				}
			}

			// These run after the tool domain update, and the last one relinks every ToolServer to
			// this tool domain.
			UpdateAllFileSystemLocationDatabases(context, db);
			UpdateAllPasswordManagerDatabases(context, db);
			UpdateAllDlpDatabasesAndComputationServer(context, db, dedicatedServer);
			UpdateAllToolServerToolDomains(context, toolDomain);
		}

		private static void UpdateAllToolServerToolDomains(SellenorDBContext context, TC.ToolDomain toolDomain)
		{
			// Make sure every possibly existing ToolServer relates to the ToolDomain record.
			// This is needed for computing license numbers in the exports.
			context.LoadEntities(out SellenorDBCollection<TC.ToolServer> toolServers);
			foreach (var toolServer in toolServers)
			{
				using (new SellenorDBEntity.KeepValueIfUnchanged(toolServer))
				{
					toolServer.Domain = toolDomain;
				}
			}
		}

		private static void UpdateAllDlpDatabasesAndComputationServer(SellenorDBContext context, TC.DBConnection db, TC.ToolServer dedicatedServer)
		{
			// Every DLP collect configuration shares the tenant database and takes the dedicated
			// server, which may be null, as its computation server.
			context.LoadEntities(out SellenorDBCollection<TC.DLPCollectConfig> dlpCollectConfigs);
			foreach (var dlpCollectConfig in dlpCollectConfigs)
			{
				using (new SellenorDBEntity.KeepValueIfUnchanged(dlpCollectConfig))
				{
					dlpCollectConfig.Database = db;
					dlpCollectConfig.DLPComputationServer = dedicatedServer;
				}
			}
		}

		private static void UpdateAllPasswordManagerDatabases(SellenorDBContext context, TC.DBConnection db)
		{
			context.LoadEntities(out SellenorDBCollection<TC.PwdMgmt> pwdMgmts);
			foreach (var pwdMgmt in pwdMgmts)
			{
				using (new SellenorDBEntity.KeepValueIfUnchanged(pwdMgmt))
				{
					pwdMgmt.Database = db;
				}
			}
		}

		private static void UpdateAllFileSystemLocationDatabases(SellenorDBContext context, TC.DBConnection db)
		{
			context.LoadEntities(out SellenorDBCollection<TC.FileSystemLocation> locations);
			foreach (var location in locations)
			{
				using (new SellenorDBEntity.KeepValueIfUnchanged(location))
				{
					// An empty path is filled from the display name before the location is marked
					// global.
					if (string.IsNullOrEmpty(location.Path))
						location.Path = location.DisplayName;
					location.ExternalDB = db;
					location.MailDataDB = db;
					location.IsGlobal = true;
				}
			}
		}

		public void UploadTenantData(TNT.Tenant tenant, bool reset)
		{
			var multiTenantConfiguration = _webClientConfiguration.MultiTenantConfiguration;

			MelvoRa.Gemini.ToolConfiguration.DatabaseConnection databaseConnection = tenant.Database.GetDatabaseConnection();
			bool invalidateDb = false;
			// The tenant's configuration record is addressed by the tenant's database connection,
			// a display name derived from the tenant's, and the tenant identifier.
			using (ConfigData.ConfigData configData = ConfigData.ConfigData.CreateForTenant(databaseConnection, tenant.DisplayName + " Config", tenant.Identifier))
			{
				// A missing configuration, or any reset, is rebuilt from the template; otherwise
				// the stored configuration is loaded and updated.
				if (!configData.Exists(true) | reset)
				{
					// The template path must be configured and the file must exist; if either is
					// missing, the method throws before anything is saved.
					var templateFile = multiTenantConfiguration.TemplateLocationConfiguration.TenantConfig;
					if (string.IsNullOrWhiteSpace(templateFile))
						throw new ExceptionServerError("Tenant configuration template file is not configured");
					if (!File.Exists(templateFile))
						throw new ExceptionServerError($"Tenant configuration template file '{templateFile}' was not found");

					var templateData = File.ReadAllText(templateFile, Encoding.UTF8);
					var initialData = PrepareForUpload(tenant, templateData);

					if (!configData.Save(initialData, false, SellenorDuration.Zero, true, out var message))
						throw new ExceptionServerError($"Could not upload initial configuration for tenant '{tenant.DisplayName}'") { Details = message };
				}
				else
				{
					// The final true forces a reload, so the update works on the stored
					// configuration and not on a cached copy.
					// with the runtime members (the jobs' JobType), as the configuration-database path reads them
					var context = ConfigServices.LoadConfiguration(configData, SellenorDuration.Zero, true, new SellenorDBDatabaseXML.Options { IgnoreNonPersistant = false });	// force reload
					// The update path always resets addresses, and invalidateDb can become true
					// only here.
					UpdateTenant(tenant, context, null, true, out invalidateDb);
					// Nothing is saved when the update left every entity unchanged.
					if (context.HasChangedEntities())
					{
						context.UpdateChangedEntities();
						var data = SerializeToString(context);
						if (!configData.Save(data, false, SellenorDuration.Zero, true, out var message))
							throw new ExceptionServerError($"Could not update configuration for tenant '{tenant.DisplayName}'") { Details = message };
					}
				}
			}

			// Invalidation runs after the configuration record is disposed, and only when the
			// database connection entity changed.
			if (invalidateDb)
				_configurationInvalidator.Invalidate(tenant.Identifier);

			// On reset, the separate record with the '-clk' suffix is removed too. A failed
			// removal throws after the main configuration has already been saved.
			if (reset)
			{
				using (ConfigData.ConfigData configData = ConfigData.ConfigData.CreateForTenant(databaseConnection, tenant.DisplayName + " Config", tenant.Identifier, "-clk"))
				{
					if (!configData.Remove(SellenorDuration.Zero, out var message))	// remove existing configuration
						throw new ExceptionServerError($"Could not remove Clerk configuration for tenant '{tenant.DisplayName}'") { Details = message };
				}
			}
		}

		public TenantMatchResult CheckConfigContextForTenantMatch(SellenorDBContext context, string tenantId)
		{
			// Matches when the context holds a provisioned-tenant entity whose Identifier equals
			// tenantId. On a mismatch, the result carries the context's single provisioned-tenant
			// entity.
			SellenorDBFilter.SellenorDBFilterNode matchingTenantIdFilter = TC.TenantProvisioned.MemberSchema.Identifier.CreateFilter(tenantId, SellenorDBFilter.Compare.EQ);
			SellenorDBSelector selector = new(true);
			selector.AddNode(matchingTenantIdFilter);

			return context.TryGetSingleInstance<TC.TenantProvisioned>(out _, selector)
				? TenantMatchResult.CreateMatchResult()
				: TenantMatchResult.CreateMismatchResult(context.GetSingleInstance<TC.TenantProvisioned>());
		}

		private string PrepareForUpload(TNT.Tenant tenant, string data)
		{
			// The runtime members (the template jobs' JobType) are read and written back, as the configuration-database path does.
			SellenorDBDatabase database = new SellenorDBDatabaseXML(data, new SellenorDBDatabaseXML.Options { IgnoreNonPersistant = false })
			{
				CryptEngine = new SellenorDBCrypt()
			};
			// The configuration schema is registered on the database's schema set before Open. The
			// context gets its IdManagerProvider before any entity is created in it.
			TC.Root.RegisterSchema(database.SchemaSet);

			database.Open();
			var context = database.CreateContext();
			context.IdManagerProvider = new MelvoRa.Gemini.ToolConfiguration.SellenorDBIdManagerClassID.Provider(context);
			context.CacheAllSchemata(true);

			// The tool domain is rewritten with resetAddresses true, so a fresh configuration
			// always gets its address patterns from the tenant record.
			AddTenantData(context, tenant, out var databaseConnection, out var dedicatedServer);
			// A tenant's configuration is of type Tenant, tagged as 009's AddConfigType tags it (the template has no type tag).
			ConfigTagServices.AddConfigTag(context, TC.Root.ConfigTagKey.ConfigType, TC.Root.ConfigType.Tenant.ToString(), "ConfigType", (long)TC.Root.ConfigType.Tenant);
			UpdateTenantConfig(context, tenant, databaseConnection, dedicatedServer, true);
			context.UpdateChangedEntities(true);

			var result = SerializeToString(context);
			return result;
		}

		/// <summary>
		/// Keeps master IDs and non-persistent members and uses the same crypt engine type as the
		/// readers in this class, matching the options used when the configuration is read.
		/// </summary>
		private static string SerializeToString(SellenorDBContext context)
		{
			var options = new SellenorDBSerializerXML.Options
			{
				CryptEngine = new SellenorDBCrypt(),
				IgnoreMasterId = false,
				IgnoreNonPersistant = false
			};
			var result = SellenorDBSerializerXML.SerializeToString(context, options);
			return result;
		}

		private Token AcquireToken(string token, out string reason, TNT.Tenant tenant, bool retry = false)
		{
			reason = null;
			int tries = retry ? 3 : 1;   // attempts to login to and acquire from Azure may fail frequently, so a few retries can be required
			var tenantAdParams = _directoryInitParametersFactory.ByTenant(tenant);
			var tenantValidator = DirectoryServices.GetTokenValidator(tenantAdParams);
			User user = null;
			// Retries happen only on exceptions: a null user returned without an exception ends
			// the loop at once. Both call sites here use the default retry of false, so one
			// attempt is made; with retry true, up to 3 attempts run with 300 ms pauses.
			for (int trying = 0; trying < tries; ++trying)
			{
				try
				{
					user = tenantValidator.TryGetUserByToken(token, out reason);
				}
				catch (Exception ex)
				{
					// Only one level of inner exception is unwrapped here, unlike in the master
					// path of ValidateToken.
					reason = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
					_logger.LogWarning("User validation falied for tenant '{TenantDisplayName}': {ValidationFailedReason}", tenant.DisplayName, reason);
					if (retry)
						System.Threading.Tasks.Task.Delay(300).Wait();
					continue;
				}
				break;
			}
			if (user == null)
			{
				_logger.LogDebug("Token rejected by tenant '{TenantDisplayName}': {TokenRejectedReason}", tenant.DisplayName, reason);
				return null;
			}

			_logger.LogInformation("Token is meant for user '{UserDisplayName}' of tenant '{TenantDisplayName}'", user.DisplayName, tenant.DisplayName);
			// Full validation by the same tenant validator produces the returned token and
			// overwrites reason.
			var msxValidationResult = tenantValidator.ValidateToken(token, out reason);
			return msxValidationResult;
		}

		private static string GetTenantIdFromToken(string token)
		{
			var handler = new JwtSecurityTokenHandler();
			var jwt = handler.ReadJwtToken(token);

			// Null when the token has no tid claim; a null then matches only tenants whose Azure
			// tenant ID is also null.
			var tidClaim = jwt.Claims.FirstOrDefault(c => c.Type == "tid");
			return tidClaim?.Value;
		}

		public void RemoveDataForMasterConfig(string configId)
		{
			// All four removal entry points share one implementation, so master and server config
			// IDs are removed the same way.
			RemoveDataForIdentifiers(new string[] { configId });
		}

		public void RemoveDataForMasterConfigs(IEnumerable<string> identifiers)
		{
			RemoveDataForIdentifiers(identifiers);
		}

		public void RemoveDataForServerConfig(string configId)
		{
			RemoveDataForIdentifiers(new string[] { configId });
		}

		public void RemoveDataForServerConfigs(IEnumerable<string> identifiers)
		{
			RemoveDataForIdentifiers(identifiers);
		}

		public TNT.MasterConfig GetMasterConfig(string configId)
		{
			using (var readonlyContext = _transactionFactory.CreateReadonlyContextTNT())
			{
				var matchingIdsFilter = SellenorDBFilter.F(TNT.Config.MemberSchema.Identifier, configId);
				SellenorDBSelector selector = new(true);
				selector.AddNode(matchingIdsFilter);
				readonlyContext.Context.LoadEntities(out SellenorDBCollection<TNT.MasterConfig> masterConfigs, selector);

				// No match gives null; duplicates are logged and the first loaded entry is
				// returned.
				if (masterConfigs.Count == 0)
					return null;

				var result = masterConfigs[0];
				if (masterConfigs.Count > 1)
					_logger.LogWarning("Found {MasterConfigsCount} master configs with identifier '{ConfigId}'. Using object ID {MasterConfigObjectID}", masterConfigs.Count, configId, result.ObjectID);

				return result;
			}
		}

		public TNT.Server GetServer(string configId)
		{
			using (var readonlyContext = _transactionFactory.CreateReadonlyContextTNT())
			{
				var matchingIdsFilter = SellenorDBFilter.F(TNT.Config.MemberSchema.Identifier, configId);
				SellenorDBSelector selector = new(true);
				selector.AddNode(matchingIdsFilter);
				readonlyContext.Context.LoadEntities(out SellenorDBCollection<TNT.ServerConfig> serverConfigs, selector);

				if (serverConfigs.Count == 0)
					return null;
				
				var config = serverConfigs[0];
				if (serverConfigs.Count > 1)
					_logger.LogWarning("Found {ServerConfigsCount} server configs with identifier '{ConfigId}'. Using server of object ID {ServerConfigObjectID}", serverConfigs.Count, configId, config.ObjectID);

				// Returns the server linked to the first matching server configuration, not the
				// configuration itself.
				return config.Server;
			}
		}

		private static string GetDomainFromUsername(string username)
		{
			// Returns the text between the first and second '@': 'x@y' gives 'y' and 'a@b@c' gives
			// 'b'. A login without '@' throws a bad request.
			var splittedDomain = username.Split(new[] { "@" }, StringSplitOptions.None);
			if (splittedDomain.Length < 2)
				throw new ExceptionBadRequest($"Login '{username}' is invalid");

			return splittedDomain[1];
		}

		private SellenorDBCollection<TNT.Tenant> GetLoginTenantsForDomain(string domain)
		{
			// Loads every tenant record and keeps, in load order, those whose IsLoginDomain
			// accepts the domain. The read-only context is disposed before the list is returned.
			using (var readonlyContext = _transactionFactory.CreateReadonlyContextTNT())
			{
				readonlyContext.Context.LoadEntities(out SellenorDBCollection<TNT.Tenant> tenants);

				var loginTenants = new SellenorDBCollection<TNT.Tenant>();

				foreach (TNT.Tenant tenant in tenants)
				{
					if (tenant.IsLoginDomain(domain))
					{
						loginTenants.Add(tenant);
					}
				}

				return loginTenants;
			}
		}

		private MelvoRa.Gemini.ToolConfiguration.DatabaseConnection GetMasterDatabaseConnectionStringConfig()
		{
			// Prefers the configuration database connection and falls back to the web client
			// database when that connection string is missing or blank.
			var result = _webClientConfiguration.DatabaseConfiguration.DatabaseConnectionStringConfig;
			if (string.IsNullOrWhiteSpace(result?.ConnectionString))
			{
				return _webClientConfiguration.DatabaseConfiguration.DatabaseConnectionStringWebClientDB;
			}

			return result;
		}

		private void RemoveDataForIdentifiers(IEnumerable<string> identifiers)
		{
			List<string> idsList = identifiers.ToList();

			// An empty list returns before any database is opened, so nothing is deleted.
			if (!idsList.Any())
				return;

			var databaseConnection = GetMasterDatabaseConnectionStringConfig();
			using var databaseWrapper = (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB>)SellenorDBDatabaseDBServices.CreateDB(DatabaseServices.GetConfigByConnection(databaseConnection));
			databaseWrapper.DB.DisplayName = $"Tenant:{nameof(RemoveDataForIdentifiers)}";

			// Each identifier is matched as a substring of UniqueId with LIKE '%id%', and the
			// matches are OR-ed together. For ['a1', 'b2'], any UniqueId containing a1 or b2 is
			// deleted.
			SellenorDBSelector subSelectorConfig = new(SellenorDBFilter.Binding.OR);
			foreach (var identifier in idsList)
			{
				subSelectorConfig.AddNode(SellenorDBFilter.F(TC.ConfigData.MemberSchema.UniqueId, $"%{identifier}%", SellenorDBFilter.Compare.LIKE, false));
			}
			databaseWrapper.DB.Delete(TC.ConfigData.ClassSchema, subSelectorConfig);

			// The same substring match is then applied to security contexts. Both deletes run on
			// the database opened above, which is disposed when the method ends.
			SellenorDBSelector subSelectorSecurityContext = new(SellenorDBFilter.Binding.OR);
			foreach (var identifier in idsList)
			{
				subSelectorSecurityContext.AddNode(SellenorDBFilter.F(ObjAccess.SecurityContext.MemberSchema.UniqueId, $"%{identifier}%", SellenorDBFilter.Compare.LIKE, false));
			}
			databaseWrapper.DB.Delete(ObjAccess.SecurityContext.ClassSchema, subSelectorSecurityContext);
		}

		private TC.DBConnection CreateDbConnection(SellenorDBContext context, TNT.Tenant tenant)
		{
			// With a null context the entity stays detached, which UpdateTenantData relies on for
			// its clones. The command timeout comes from the web client settings, not from the
			// tenant record.
			var dbConnection = TC.Poco.Services.CreateEntity<TC.DBConnection>(context);
			dbConnection.DisplayName = "Default database";
			dbConnection.Server = tenant.Database.Server;
			dbConnection.Database = tenant.Database.Database;
			dbConnection.DBType = tenant.Database.DBType;
			dbConnection.User = tenant.Database.User;
			dbConnection.Password = tenant.Database.Password;
			dbConnection.ADOString = tenant.Database.ConnectionString;
			dbConnection.ADOCommandTimeout = _webClientConfiguration.DatabaseCommandTimeout;
			return dbConnection;
		}

		private static TC.SMTPConnection CreateSmtpRelayConnection(SellenorDBContext context, TNT.Tenant tenant)
		{
			// Returns null when the tenant has no relay; callers treat that as having no relay
			// connection.
			if (tenant.Relay == null)
			{
				return null;
			}

			var dbConnection = TC.Poco.Services.CreateEntity<TC.SMTPConnection>(context);
			dbConnection.DisplayName = tenant.Relay.DisplayName;
			dbConnection.Host = tenant.Relay.Name;
			dbConnection.IPPort = tenant.Relay.Port;
			dbConnection.User = tenant.Relay.User;
			dbConnection.Password = tenant.Relay.Password;
			dbConnection.CommandTimeout = tenant.Relay.Timeout;
			dbConnection.Security = tenant.Relay.Security;
			dbConnection.UsePrivateCertificate = tenant.Relay.UsePrivateCertificate;
			dbConnection.CertificatePassword = tenant.Relay.CertificatePassword;
			dbConnection.CertificateData = tenant.Relay.CertificateData;
			return dbConnection;
		}

		private static SellenorDBCollection<TC.ToolServer> CreateAssignedServers(SellenorDBContext context, TNT.Tenant tenant)
		{
			var result = new SellenorDBCollection<TC.ToolServer>();
			// Only servers in Deployed state are included. Each new ToolServer gets the server's
			// name and address and is registered on its own DBContext.
			foreach (var server in tenant.ServerStates.Where(st => st.State == (long)TNT.Root.DeploymentState.Deployed).Select(st => st.Server))
			{
				var toolServer = TC.Poco.Services.CreateEntity<TC.ToolServer>(context);
				toolServer.Name = server.ServerName;
				toolServer.IPAddress = server.Address;
				toolServer.DBContext.UpdateEntity(toolServer);
				result.Add(toolServer);
			}
			return result;
		}

		private static TC.ToolServer CreateDedicatedServer(SellenorDBContext context, TNT.Tenant tenant)
		{
			// Creates a ToolServer that carries only the dedicated server's name, or returns null
			// when there is none.
			var dedicatedServer = GetDedicatedServer(tenant);
			if (dedicatedServer == null)
			{
				return null;
			}

			var toolServer = TC.Poco.Services.CreateEntity<TC.ToolServer>(context);
			toolServer.Name = dedicatedServer.ServerName;
			return toolServer;
		}

		private static TNT.Server GetDedicatedServer(TNT.Tenant t)
		{
			return t.DedicatedServer;
		}

		private static TC.TenantProvisioned CreateTenantProvisioned
		(
			SellenorDBContext context,
			TNT.Tenant tenant,
			TC.DBConnection databaseConnection,
			TC.DirectoryConnection directory,
			TC.SMTPConnection smtp
		)
		{
			// Copies the tenant's identity, licensing flag and creation date and links the given
			// connection entities; smtp may be null.
			var entity = TC.Poco.Services.CreateEntity<TC.TenantProvisioned>(context);
			entity.DisplayName = tenant.DisplayName;
			entity.Identifier = tenant.Identifier;
			entity.UniqueLogName = tenant.UniqueLogName;
			entity.Database = databaseConnection;
			entity.Directory = directory;
			entity.UseRelay = tenant.UseRelay;
			entity.Relay = smtp;
			entity.ActivateUserLicencing = tenant.ActivateUserLicencing;
			entity.CreationDate = tenant.CreationDate;
			return entity;
		}

		private TC.DirectoryConnection CreateDirectoryConnection(SellenorDBContext context, TNT.Tenant tenant)
		{
			// An AD directory takes precedence over an Azure directory, and a tenant with neither
			// makes this method throw.
			if (tenant.DirectoryAD != null)
			{
				var tenantDirectory = new DirectoryInfoEx();
				var tenantAdParams = _directoryInitParametersFactory.ByTenant(tenant);
				// The root LDAP connection strings are filled by DirectoryServices from the
				// tenant's directory parameters.
				DirectoryServices.FillDirectoryInfoEx(tenantAdParams, tenantDirectory);

				var result = TC.Poco.Services.CreateEntity<TC.DirectoryConnectionAD>(context);
				result.User = tenant.DirectoryAD.ADUser;
				result.Password = tenant.DirectoryAD.ADPassword;
				result.LDAPConnectionStrings = new SellenorWStringArray(tenantDirectory.ADRootUsers);
				result.LdapOverSsl = tenant.DirectoryAD.LdapOverSsl;
				result.INISettings = string.Empty; // do not set INI settings from webclient db
				return result;
			}
			if (tenant.DirectoryAzure != null)
			{
				var result = TC.Poco.Services.CreateEntity<TC.DirectoryConnectionLDIF>(context);
				// The LDIF file name is the tenant identifier plus '.ldf', so identifier 'T1'
				// gives 'T1.ldf'.
				result.Filename = $"{tenant.Identifier}.ldf";
				result.AzureTenantId = tenant.DirectoryAzure.TenantId;
				// Consent tenants use the configured consent app's client ID and secret; other
				// tenants use their own.
				if (tenant.DirectoryAzure.UseConsent)
				{
					result.AzureClientId = _webClientConfiguration.DirectoryConfiguration.EntraIdConfiguration.ConsentAppId;
					result.AzureClientSecret = _webClientConfiguration.DirectoryConfiguration.EntraIdConfiguration.ConsentAppSecretKey;
				}
				else
				{
					result.AzureClientId = tenant.DirectoryAzure.ClientId;
					result.AzureClientSecret = tenant.DirectoryAzure.ClientSecretKey;
				}
				return result;
			}

			throw new ExceptionServerError($"No valid directory configuration was found for tenant {tenant.DisplayName}");
		}

		private static void AddUserRequestMailboxToAssignedServers(SellenorDBContext context, ICollection<TC.ToolServer> assignedServers, TNT.Tenant tenant)
		{
			// Does nothing when the tenant has no user request settings. Otherwise the first
			// mailbox list already on any server is reused, or a new one is created, and every
			// server is pointed at that one list with the tenant's request settings.
			if (tenant.UserRequestSettings == null)
				return;

			var list = assignedServers.Where(s => s.UAQMailbox != null).Select(s => s.UAQMailbox).FirstOrDefault()
				?? TC.Poco.Services.CreateEntity<TC.AddressList>(context);

			list.Patterns = TC.Poco.AddressListConverter.CreatePattern(tenant.UserRequestSettings.UAQMailbox);
			context.UpdateEntity(list);
			
			foreach (var server in assignedServers)
			{
				server.UAQMailbox = list;
				server.UAQRequestMail = tenant.UserRequestSettings.UAQRequestMail;
				server.UAQRequestMailInSubject = tenant.UserRequestSettings.UAQRequestMailInSubject;
				server.UAQDeleteRequestMails = tenant.UserRequestSettings.UAQDeleteRequestMails;
				context.UpdateEntity(server);
			}
		}

		private static IEnumerable<SellenorRFLSchemaElement> GetChangedElements(SellenorDBEntity entity)
		{
			// The modification date is excluded, so copying a clone's changes never overwrites the
			// target's timestamp with the clone's.
			return entity.ChangedElements.Except
			(
				new[]
				{
					SellenorDBEntity.MemberSchema.LastModDate
				}
			);
		}

		/// <summary>
		/// Matches entities by the given identity element. Stored entities with a match are updated
		/// from the new one and kept, new entities without a match are copied into the context, and
		/// stored ones left unmatched are deleted. With stored {A, B} and new {B, C}, B is updated,
		/// C added and A deleted, returning [B, C].
		/// </summary>
		private static IEnumerable<T> SyncLeftToRight<T>(IEnumerable<T> left, SellenorDBContext context, SellenorRFLSchemaElement identity)
			where T: SellenorDBEntity, new()
		{
			var updated = new List<T>();
			context.LoadEntities(out SellenorDBCollection<T> oldEntities);
			foreach (T newEntity in left)
			{
				var old = oldEntities.FirstOrDefault(e => identity.Compare(e, newEntity) == 0);
				if (old != null)
				{
					using (new SellenorDBEntity.KeepValueIfUnchanged(old))
					{
						SellenorReflection.CopyData(old, newEntity, GetChangedElements(newEntity));
					}
					updated.Add(old);
					// Removing the match keeps it out of the delete pass and stops a second new
					// entity with the same identity from matching it again.
					oldEntities.Remove(old);
				}
				else
				{
					updated.Add(context.CopyToContext(newEntity));
				}
			}
			foreach (T oldEntity in oldEntities)
			{
				context.DeleteEntity(oldEntity);
			}
			return updated;
		}
	}
}
