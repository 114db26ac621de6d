/*
 * Callback receiving the identifier of a tenant whose configuration changed.
 */
namespace MelvoRa.Msx.ConfigData.Tenant {
	public interface ITenantChangedProcessor {
		void ProcessChangedTenant(string tenantId);
	}
}
