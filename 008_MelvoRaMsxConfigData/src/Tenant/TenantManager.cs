/*
 * Loads one configuration per tenant entity found in the server context and keeps them keyed by
 * tenant identifier. Reinit, also run by the parameterized constructor, clears the map and opens
 * each tenant's configuration from a file or a database, depending on an INI flag.
 * CheckTenantConfigs polls the stored ConfigData for changes and passes each changed identifier to
 * a processor. ReloadConfig reloads one tenant and replaces its context. TenantServices finds the
 * single tenant entity in a context and tags it so tenant configurations can be recognized.
 */
namespace MelvoRa.Msx.ConfigData.Tenant {
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Logging;
using MelvoRa.Gemini;
using MelvoRa.Msx.Application;



public class TenantManager
	{
		ConfigINI _Ini;
		SellenorDBContext _ServerCtx;
		const string TENANT_SECTION = "Tenant";
		/// <summary>
		/// The key name is this prefix plus the tenant ObjectID, so ObjectID 42 gives
		/// ConnectionStrIsFile_42 in the Tenant section. A missing key yields false, which selects
		/// database storage.
		/// </summary>
		const string TENANT_IS_LOCAL_FILE_PREFIX = "ConnectionStrIsFile_";
		const bool TENANT_LOCAL_FILE_DEF = false;

		/// <summary>
		/// Leaves the INI, the server context and the tenant map empty; Reinit must run before any
		/// tenant is available.
		/// </summary>
		public TenantManager()
		{
		}

		public TenantManager(ConfigINI ini, SellenorDBContext serverCtx)
		{
			_Ini = ini;
			_ServerCtx = serverCtx;
			Reinit(ini, serverCtx);
		}

		private (SellenorDBContext, ConfigData) LoadCfgForTenant(ConfigINI ini, TC.TenantProvisioned tenant)
		{
			var tenantLogId = TenantServices.GetTenantLogId(tenant);
			var tenantIdentifier = tenant.Identifier;
			var database = tenant.Database;
			// Writes the manager's current UseSqlClient onto the tenant's database entry before
			// its connection is resolved. A later change to the property therefore applies only at
			// the next Reinit.
			TC.DBConnectionExtensions.SetUseSQLClient(database, UseSqlClient);
			var connection = ConfigServices.GetResolvedConnection(database, ini);
			var section = $"{TENANT_IS_LOCAL_FILE_PREFIX}{tenant.ObjectID}";
			var localFile = Application.ParamINI.Instance.GetBool(TENANT_SECTION, section, TENANT_LOCAL_FILE_DEF);
			var type = localFile ? ConfigINI.GeneralConfig.EConfigType.File : ConfigINI.GeneralConfig.EConfigType.Database;
			var configData = ConfigData.CreateForTenant(type, connection, tenantLogId, tenantIdentifier);
			var ctx = ConfigServices.LoadConfiguration(configData, SellenorDuration.FromSeconds(5), false);
			// The tag lets GetTenantFor and IsTenantConfig recognize this context as a tenant
			// configuration.
			TenantServices.MarkTenantConfig(ctx);
			return (ctx, configData);
		}

		public TimerActionHandler.TimerResult CheckTenantConfigs(ITenantChangedProcessor tenantChangedProcessor)
		{
			Log.DatabaseScan.Info("Checking tenant configs for change ...");
			// Enumerates the live dictionary, so the processor must not add or remove tenants
			// during the loop, for example by calling Reinit. ReloadConfig only replaces a Context
			// and leaves the dictionary unchanged.
			foreach (var v in _TenantConfigs.Values.Where(v => v.ConfigData.HasChanged(false)).Select(v => v.Identifier))
			{
				tenantChangedProcessor.ProcessChangedTenant(v);
			}
			return TimerActionHandler.TimerResult.Continue;
		}

		public void Reinit(ConfigINI ini, SellenorDBContext serverCtx)
		{
			_Ini = ini;
			_ServerCtx = serverCtx;
			_TenantConfigs.Clear();
			// An exception while loading one tenant stops the loop, leaving only the tenants
			// loaded before it in the map.
			foreach (TC.TenantProvisioned tenant in _ServerCtx.LoadEntitiesBySchema(TC.TenantProvisioned.ClassSchema))
			{
				var (ctx, configData) = LoadCfgForTenant(ini, tenant);
				// Dictionary.Add throws on a duplicate Identifier; the dictionary is cleared at
				// the start of each Reinit call.
				_TenantConfigs.Add(tenant.Identifier, new TenantConfig(tenant, ctx, configData));
			}
		}

		public SellenorDBContext ReloadConfig(string tenantId)
		{
			// Reuses the ConfigData chosen at Reinit, so the file-or-database flag is not read
			// again. The TenantConfig object is kept and only its Context is replaced.
			if (_TenantConfigs.ContainsKey(tenantId))
			{
				var tenantConfig = _TenantConfigs[tenantId];
				var ctx = ConfigServices.LoadConfiguration(tenantConfig.ConfigData, SellenorDuration.FromSeconds(5), false);
				TenantServices.MarkTenantConfig(ctx);
				tenantConfig.Context = ctx;
				return ctx;
			}
			else
			{
				throw new System.Exception($"No such tenant '{tenantId}'");
			}
		}

		public bool UseSqlClient { get; set; }

		private Dictionary<string, TenantConfig> _TenantConfigs = new Dictionary<string, TenantConfig>();
		public System.Collections.Generic.Dictionary<string, TenantConfig> TenantConfigs
		{
			get
			{
				return _TenantConfigs;
			}
		}
	}

	public static class TenantServices
	{
		private const string TAG_TENANT_CONFIG = "Tenant config";
		public const string MASTER_TENANT_REMOTING_ID = "*";
		public static string GetTenantLogId(TC.TenantProvisioned tenant)
		{
			if (!string.IsNullOrEmpty(tenant.UniqueLogName))
			{
				return tenant.UniqueLogName;
			}
			else
			{
				return tenant.Identifier;
			}
		}
		/// <summary>
		/// Returns null only when ignore_error is true and the lookup throws GeminiException; other
		/// exceptions propagate.
		/// </summary>
		public static TC.TenantProvisioned GetSingleTenant(SellenorDBContext ctx, bool ignore_error = false)
		{
			try
			{
				return Contexts.GetSingleInstance<TC.TenantProvisioned>(ctx);
			}
			catch (GeminiException)
			{
				if (!ignore_error) throw;
			}
			return null;
		}
		public static string GetTenantIdForCtx(SellenorDBContext ctx, bool ignore_error = false)
		{
			var tenant = GetSingleTenant(ctx, ignore_error);
			return (tenant == null) ? "" : tenant.Identifier;
		}
		/// <summary>
		/// A tenant without the tag set by MarkTenantConfig throws ExceptionTenantBadConfiguration,
		/// or yields null when ignore_error is true.
		/// </summary>
		public static TC.TenantProvisioned GetTenantFor(SellenorDBContext ctx, bool ignore_error = false)
		{
			try
			{
				var tenant = GetSingleTenant(ctx, ignore_error);
				if (tenant == null) return null;
				if (tenant.HasTag(TAG_TENANT_CONFIG)) return tenant; // valid tenant
				if (!ignore_error) throw new ExceptionTenantBadConfiguration("Configuration is NOT a tenant configuration.");
			}
			catch (SellenorDBException)
			{ // no tenant found
				if (!ignore_error) throw;
			}
			return null;
		}

		public static TC.TenantProvisioned GetTenantFor(SellenorDBEntity ent, bool ignore_error = false)
		{
			return GetTenantFor(ent.DBContext, ignore_error);
		}

		public static string GetIdForEntity(SellenorDBEntity e, bool ignore_error = false)
		{
			var tenant = GetTenantFor(e, ignore_error);
			// For example, class User with ObjectID 7 gives "t1#User#7" in tenant t1, or
			// "*#User#7" when no tenant is found and errors are ignored.
			return string.Format("{0}#{1}#{2}", tenant == null ? MASTER_TENANT_REMOTING_ID : tenant.Identifier, e.Schema.ClassName, e.ObjectID);
		}

		public static bool IsTenantObject(SellenorDBEntity e)
		{
			return e == null ? false : IsTenantConfig(e.DBContext);
		}
		public static void MarkTenantConfig(SellenorDBContext ctx)
		{
			if (ctx == null) return;
			try
			{
				// GetSingleTenant throws here when there is no single tenant, and that
				// GeminiException is swallowed. The tag value is the tenant's display name.
				var tenant = GetSingleTenant(ctx);
				tenant.SetTag(TAG_TENANT_CONFIG, tenant.DisplayName);
			}
			catch (GeminiException) { }
		}
		public static bool IsTenantConfig(SellenorDBContext ctx)
		{
			if (ctx == null) return false;
			try { return GetSingleTenant(ctx).HasTag(TAG_TENANT_CONFIG); }
			catch (GeminiException) { return false; }
		}

		public static TC.Root.ConfigType ReadConfigType(SellenorDBContext ctx)
		{
			try {
				var cfgtype = ConfigTagServices.ReadConfigTag(ctx, TC.Root.ConfigTagKey.ConfigType).DataLng1;
				if (TC.Root.ValidateConfigType(cfgtype))
					return (TC.Root.ConfigType)cfgtype;
			}
			catch (ConfigTagServices.ConfigTagNotFoundException) {}
			// A missing config tag and a stored value that fails validation both fall back to
			// SingleTenant.
			return TC.Root.ConfigType.SingleTenant;
		}

		private static bool IsConfigType(SellenorDBContext ctx, TC.Root.ConfigType cfgtype)
		{
			return cfgtype == ReadConfigType(ctx);
		}
		public static bool IsSingleConfigType(SellenorDBContext ctx)
		{
			return IsConfigType(ctx, TC.Root.ConfigType.SingleTenant);
		}
		public static bool IsTenantConfigType(SellenorDBContext ctx)
		{
			return IsConfigType(ctx, TC.Root.ConfigType.Tenant);
		}
		public static bool IsMasterConfigType(SellenorDBContext ctx)
		{
			return IsConfigType(ctx, TC.Root.ConfigType.Master);
		}
		public static bool IsServerConfigType(SellenorDBContext ctx)
		{
			return IsConfigType(ctx, TC.Root.ConfigType.Server);
		}

	}
}
