using static ObjAccess.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    /// <summary>
    /// A token given as an identifier and a type.
    /// </summary>
    public interface ITokenRepresentation
    {
        /// <summary>
        /// The actual identifier, e.g. a tenant's id.
        /// </summary>
        string Identifier { get; }
        /// <summary>
        /// The type of the identifier - e.g. tenant, config, server, etc.
        /// </summary>
        TokenType Type { get; }
    }
}
