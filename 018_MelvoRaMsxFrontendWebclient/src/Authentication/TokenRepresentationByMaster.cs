/*
 * Fixed token representation: a constant identifier paired with the Master token type.
 */
using TokenType = ObjAccess.Root.TokenType;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication;

public class TokenRepresentationByMaster : ITokenRepresentation
{
    public string Identifier => "4D17CC4A-9E75-4DFE-82E6-9FB284155279";
    public TokenType Type => TokenType.Master;
}
