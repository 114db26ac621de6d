namespace MelvoRa.Msx.Frontend.Webclient.MasterConfigs;

using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using ObjAccess;

/// <summary>
/// Adapts a master configuration to IConfigInfo; the database connection always comes from the web
/// client database settings, never from the master configuration.
/// </summary>
public class MasterConfigInfo : IConfigInfo, ICheckForLock
{
    private readonly WebClientConfiguration _configurationWebClient;

    private readonly TNT.MasterConfig _masterConfiguration;

    /// <summary>
    /// Gets the token type of this instance.
    /// </summary>
    public Root.TokenType TokenType => Root.TokenType.Config;

    /// <summary>
    /// Gets the identifier of the master configuration.
    /// </summary>
    public string Identifier => _masterConfiguration.Identifier;

    /// <summary>
    /// Gets the connection of the master configuration database;
    /// </summary>
    public DatabaseConnection DatabaseConnection => _configurationWebClient.DatabaseConfiguration.DatabaseConnectionStringWebClientDB;

    /// <summary>
    /// Gets the name of the master configuration.
    /// </summary>
    public string DisplayName => _masterConfiguration.DisplayName;

    /// <summary>
    /// Gets who locked the master configuration.
    /// </summary>
    public string LockedBy => _masterConfiguration.LockedBy;

    public MasterConfigInfo( TNT.MasterConfig masterConfiguration, WebClientConfiguration configurationWebClient )
    {
        _masterConfiguration = masterConfiguration;
        _configurationWebClient = configurationWebClient;
    }

    /// <inheritdoc />
    public bool IsLocked()
    {
        // An empty LockedBy string counts as unlocked, the same as null.
        return !string.IsNullOrEmpty( _masterConfiguration.LockedBy );
    }

    /// <inheritdoc />
    public bool IsLockedBy( string identifier )
    {
        // Ordinal, case-sensitive comparison. Unlike IsLocked, an empty LockedBy here counts as
        // locked when the identifier passed in is also empty.
        return  _masterConfiguration.LockedBy is not null
                &&  _masterConfiguration.LockedBy.Equals( identifier );
    }
}
