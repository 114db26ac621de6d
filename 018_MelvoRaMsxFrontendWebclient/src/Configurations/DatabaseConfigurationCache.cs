/*
 * Declares a per-tenant cache of database configurations. Lookup follows the TryGetValue pattern,
 * and entries can be invalidated by tenant id.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Configurations {

/// <summary>
///   usage: multitenancy
/// </summary>
public interface IMultiTenantDatabaseConfigurationCache : IMultiTenantDatabaseConfigurationInvalidator
{
  /// <summary>
  /// Returns false when no configuration is cached for tenantId.
  /// </summary>
  bool TryGetValue(string tenantId, out TenantDatabaseConfiguration cachedConfig);

  void Set(string tenantId, TenantDatabaseConfiguration configToCache);
}

/// <summary>
///  * usage: BatchProcessing
/// </summary>
public interface IMultiTenantDatabaseConfigurationInvalidator {
  void Invalidate(string tenantId);
}

}
