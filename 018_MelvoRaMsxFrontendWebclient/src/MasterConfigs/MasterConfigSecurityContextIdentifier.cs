/*
 * Exposes a master configuration as a security context identifier: display name and identifier are
 * read from the wrapped object on each access, and the identifier type is always Config.
 */
namespace MelvoRa.Msx.Frontend.Webclient.MasterConfigs;

using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using ObjAccess;

public class MasterConfigSecurityContextIdentifier : ISecurityContextIdentifier
{
    private readonly TNT.MasterConfig _masterConfiguration;

    public MasterConfigSecurityContextIdentifier( TNT.MasterConfig masterConfiguration )
    {
        _masterConfiguration = masterConfiguration;
    }

    public string DisplayName => _masterConfiguration.DisplayName;

    public string Identifier => _masterConfiguration.Identifier;

    public Root.TokenType IdentifierType => Root.TokenType.Config;
}
