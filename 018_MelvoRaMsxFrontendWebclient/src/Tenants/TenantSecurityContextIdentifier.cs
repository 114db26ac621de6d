/*
 * Exposes a tenant's display name and identifier as a security-context identifier whose token type
 * is always Tenant.
 */
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using static ObjAccess.Root;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants
{
	public class TenantSecurityContextIdentifier : ISecurityContextIdentifier
	{
		private readonly Tenant _tenant;

		public TenantSecurityContextIdentifier(Tenant tenant)
		{
			_tenant = tenant;
		}

		public string DisplayName => _tenant.DisplayName;
		public string Identifier => _tenant.Identifier;
		public TokenType IdentifierType => TokenType.Tenant;
	}
}
