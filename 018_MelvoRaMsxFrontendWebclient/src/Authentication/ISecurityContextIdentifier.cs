using static ObjAccess.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    /// <summary>
    /// SecurityContexts are identitified by their type and an identifier of that type.
    /// E.g. an identifier could be a tenant's id while the type specifies a standard tenant.
    /// This object encapsulates the id as well as the type.
    /// </summary>
    public interface ISecurityContextIdentifier
    {
        /// <summary>
        /// Name for display; the identity rests on Identifier and IdentifierType.
        /// </summary>
        string DisplayName { get; }
        /// <summary>
        /// The actual identifier, e.g. a tenant's id.
        /// </summary>
        string Identifier { get; }
        /// <summary>
        /// The type of the identifier - e.g. tenant, config, server, etc.
        /// </summary>
        TokenType IdentifierType { get; }
    }
}
