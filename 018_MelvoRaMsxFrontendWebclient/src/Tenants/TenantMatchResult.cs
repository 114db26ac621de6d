/*
 * Describes whether a tenant matched. A mismatch also carries the provisioned tenant's identifier
 * and display name, keyed by their schema member names, while a match carries an empty dictionary.
 * Instances can only be created through the two static factory methods.
 */
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants
{
	public class TenantMatchResult
	{
		private readonly Dictionary<string, string> _tenantData;

		private TenantMatchResult(bool match, TC.TenantProvisioned tenantProvisioned = null)
		{
			Match = match;
			_tenantData = CreateTenantMatchData(tenantProvisioned);
		}

		public bool Match { get; }

		public IReadOnlyDictionary<string, string> TenantData => _tenantData;

		public static TenantMatchResult CreateMismatchResult(TC.TenantProvisioned tenantProvisioned)
		{
			return new TenantMatchResult(false, tenantProvisioned);
		}

		public static TenantMatchResult CreateMatchResult()
		{
			return new TenantMatchResult(true);
		}
		
		
		/// <summary>
		/// A null tenant yields an empty dictionary, which is what CreateMatchResult gets through
		/// the constructor's default argument.
		/// </summary>
		private static Dictionary<string, string> CreateTenantMatchData(TC.TenantProvisioned tenant)
		{
			if (tenant == null)
			{
				return new Dictionary<string, string>();
			}

			return new Dictionary<string, string>
			{
				[TC.TenantProvisioned.MemberSchema.Identifier.Name] = tenant.Identifier,
				[TC.TenantProvisioned.MemberSchema.DisplayName.Name] = tenant.DisplayName
			};
		}
	}
}
