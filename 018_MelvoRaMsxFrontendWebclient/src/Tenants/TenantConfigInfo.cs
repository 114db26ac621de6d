/*
 * Exposes a tenant as config info and lock state, reading each property from the tenant on every
 * access.
 */
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using static ObjAccess.Root;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants;

public class TenantConfigInfo : IConfigInfo, ICheckForLock
{
	private readonly Tenant _tenant;

	public string LockedBy => _tenant.LockedConfigBy;

	public TokenType TokenType => TokenType.Tenant;

	public string Identifier => _tenant.Identifier;

	public MelvoRa.Gemini.ToolConfiguration.DatabaseConnection DatabaseConnection => _tenant.Database.GetDatabaseConnection();

	public string DisplayName => _tenant.DisplayName;

	public TenantConfigInfo(Tenant tenant)
	{
		_tenant = tenant;
	}

	public bool IsLocked()
	{
		// A null or empty LockedBy counts as unlocked.
		return !string.IsNullOrEmpty(LockedBy);
	}

	public bool IsLockedBy(string identifier)
	{
		// The comparison is exact and case-sensitive; a null LockedBy never matches, but an empty
		// one matches an empty identifier.
		if (LockedBy != null)
		{
			return LockedBy.Equals(identifier);
		}
		return false;
	}
}
