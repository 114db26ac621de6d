/*
 * Gives every caller the same parameters built from the global directory configuration, whatever
 * tenant, tenant id or token type is passed, because ByTenant, ByTenantId and ForMaster all
 * delegate to CreateInstance. The instance is created lazily under a static lock and kept in a
 * static field for the life of the process.
 */
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using Microsoft.Extensions.Options;

#nullable enable

namespace MelvoRa.Msx.Frontend.Webclient.Directories;

/// <inheritdoc />
public class SingleTenantDirectoryInitParametersFactory : IDirectoryInitParametersFactory
{
    private static readonly object Lock = new();

    private readonly DirectoryConfiguration _directoryConfiguration;

    private static DirectoryInitParameters? _dynamicConfigInstance;

    public SingleTenantDirectoryInitParametersFactory(IOptionsMonitor<DirectoryConfiguration> directoryConfiguration)
    {
        _directoryConfiguration = directoryConfiguration.CurrentValue;
    }

    /// <inheritdoc />
    public DirectoryInitParameters CreateInstance()
    {
        lock (Lock)
        {
            return CreateFromDynConfigLocked(_directoryConfiguration);
        }
    }
    
    public DirectoryInitParameters ByTenant(TNT.Tenant? tenant)
    {
        return CreateInstance();
    }

    public DirectoryInitParameters ByTenantId(string? tenantId, ObjAccess.Root.TokenType tokenType)
    {
        return CreateInstance();
    }

    public DirectoryInitParameters ForMaster()
    {
        return CreateInstance();
    }

    /// <summary>
    /// Callers hold Lock, so concurrent first calls build only one instance. Later calls return it
    /// even if a different configuration object is passed.
    /// </summary>
    private static DirectoryInitParameters CreateFromDynConfigLocked(DirectoryConfiguration directoryConfiguration)
    {
        // The single instance has no tenant id and the Single token type.
        _dynamicConfigInstance ??= new DirectoryInitParametersDynConf(directoryConfiguration, null, ObjAccess.Root.TokenType.Single);
        return _dynamicConfigInstance;
    }
}
