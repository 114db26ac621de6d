using static ObjAccess.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Servers
{
	/// <summary>
	/// A wrapper for the tenant identity security context
	/// </summary>
	public class ServerSecurityContextIdentifier : Authentication.ISecurityContextIdentifier
	{
		/// <summary>
		/// Identifier and display name are read through on each access, so changes to the server
		/// config show up here.
		/// </summary>
		private readonly TNT.Server _server;

		/// <summary>
		/// Constructs a new <see cref="ServerSecurityContextIdentifier"/> instance
		/// </summary>
		/// <param name="server">The tenant to wrap</param>
		public ServerSecurityContextIdentifier(TNT.Server server)
		{
			// The server must not be null; every property dereferences it.
			_server = server;
		}

		/// <inheritdoc cref="Authentication.ISecurityContextIdentifier.DisplayName"/>
		public string DisplayName => _server.DisplayName;

		/// <inheritdoc cref="Authentication.ISecurityContextIdentifier.Identifier"/>
		public string Identifier => _server.Config.Identifier;

		/// <inheritdoc cref="Authentication.ISecurityContextIdentifier.IdentifierType"/>
		public TokenType IdentifierType => TokenType.Server;
	}
}
