/*
 * Presents a tenant identifier as a tenant-type token.
 */
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using static ObjAccess.Root;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants;

public class TokenRepresentationByTenant( string tenantId ) : ITokenRepresentation
{
    /// <summary>
    /// Uses the tenant's Identifier, so tenant must not be null.
    /// </summary>
    public TokenRepresentationByTenant( Tenant tenant )
        : this( tenant.Identifier )
    {
    }

    /// <summary>
    /// A null, empty or whitespace id falls back to the fixed identifier.
    /// </summary>
    public string Identifier { get; } = string.IsNullOrWhiteSpace( tenantId ) ? "9A046980-2291-4A9A-A17F-CA5AF075FBDA" : tenantId;

    public TokenType Type => TokenType.Tenant;
}
