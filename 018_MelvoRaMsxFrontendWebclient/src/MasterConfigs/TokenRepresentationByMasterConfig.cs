/*
 * Represents a master configuration as a Config-type token keyed only by its identifier; the
 * MasterConfig constructor just forwards the identifier to the string constructor.
 */
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using ObjAccess;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.MasterConfigs;

public class TokenRepresentationByMasterConfig : ITokenRepresentation
{
    public TokenRepresentationByMasterConfig( MasterConfig mc )
        : this( mc.Identifier )
    {
    }

    public TokenRepresentationByMasterConfig( string identifier )
    {
        Identifier = identifier;
    }

    public string Identifier { get; }

    public ObjAccess.Root.TokenType Type => ObjAccess.Root.TokenType.Config;
}
