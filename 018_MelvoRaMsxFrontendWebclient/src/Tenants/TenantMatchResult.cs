using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants
{
	/// <summary>
	/// Result of comparing tenants; on mismatch it carries identifier and display name of the
	/// provisioned tenant found.
	/// </summary>
	public class TenantMatchResult
	{
		private readonly Dictionary<string, string> _tenantData;

		private TenantMatchResult(bool match, MsxModelClasses.Tenant.Classes.TenantProvisioned tenantProvisioned = null)
		{
			Match = match;
			_tenantData = CreateTenantMatchData(tenantProvisioned);
		}

		public bool Match { get; }

		/// <summary>
		/// Keys are the schema member names of Identifier and DisplayName; empty for a match.
		/// </summary>
		public IReadOnlyDictionary<string, string> TenantData => _tenantData;

		public static TenantMatchResult CreateMismatchResult(MsxModelClasses.Tenant.Classes.TenantProvisioned tenantProvisioned)
		{
			return new TenantMatchResult(false, tenantProvisioned);
		}

		public static TenantMatchResult CreateMatchResult()
		{
			return new TenantMatchResult(true);
		}
		
		
		private static Dictionary<string, string> CreateTenantMatchData(MsxModelClasses.Tenant.Classes.TenantProvisioned tenant)
		{
			if (tenant == null)
			{
				return new Dictionary<string, string>();
			}

			return new Dictionary<string, string>
			{
				[MsxModelClasses.Tenant.Classes.TenantProvisioned.MemberSchema.Identifier.Name] = tenant.Identifier,
				[MsxModelClasses.Tenant.Classes.TenantProvisioned.MemberSchema.DisplayName.Name] = tenant.DisplayName
			};
		}
	}
}
