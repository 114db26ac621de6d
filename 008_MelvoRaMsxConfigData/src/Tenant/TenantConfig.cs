/*
 * Pairs one provisioned tenant with the database context loaded for it and the ConfigData that
 * describes where it was loaded from. Only Context stays writable after construction, so a reload
 * can swap it in place.
 */
namespace MelvoRa.Msx.ConfigData.Tenant {
using MelvoRa.Gemini;



	/// <summary>
	/// Holds a tenant values stored in the server.
	/// </summary>
	public class TenantConfig {
		private readonly TC.TenantProvisioned _Tenant;

		public string DisplayName
		{
			get { return _Tenant.DisplayName; }
		}

		public string Identifier
		{
			get { return _Tenant.Identifier; }
		}

		/// <summary>
		/// A null or empty UniqueLogName falls back to Identifier.
		/// </summary>
		public string LogId
		{
			get
			{
				if (!string.IsNullOrEmpty(_Tenant.UniqueLogName))
				{
					return _Tenant.UniqueLogName;
				}
				else
				{
					return _Tenant.Identifier;
				}
			}
		}

		public ConfigData ConfigData { get; private set; }
		public SellenorDBContext Context { get; set; }

		internal TenantConfig(TC.TenantProvisioned tenant, SellenorDBContext ctx, ConfigData configData)
		{
			this._Tenant = tenant;
			this.ConfigData = configData;
			this.Context = ctx;
		}
	}
}
