using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using static ObjAccess.Root;
using System;

namespace MelvoRa.Msx.Frontend.Webclient.Servers
{
	/// <summary>
	/// General information about a tenant config and its needed database connection
	/// </summary>
	public class ServerConfigInfo : IConfigInfo, ICheckForLock
	{
		/// <summary>
		/// Lock state, identifier and display name are read from this server on every access, so
		/// they reflect its current config rather than a snapshot.
		/// </summary>
		private readonly TNT.Server _server;
		private readonly WebClientConfiguration _configurationWebClient;

		/// <summary>
		/// Constructs a new <see cref="ServerConfigInfo"/> instance
		/// </summary>
		/// <param name="server">The tenant the config use, the config data is stored</param>
		/// <param name="configurationWebClient">The web client configuration</param>
		public ServerConfigInfo(TNT.Server server, WebClientConfiguration configurationWebClient)
		{
			_server = server;
			_configurationWebClient = configurationWebClient;
		}

		/// <see cref="Authentication.ISecurityContextIdentifier.IdentifierType"/>
		public TokenType TokenType => TokenType.Server;

		/// <see cref="Authentication.ISecurityContextIdentifier.LockedBy"/>
		public string LockedBy => _server.Config.LockedBy;

		/// <see cref="Authentication.ISecurityContextIdentifier.Identifier"/>
		public string Identifier => _server.Config.Identifier;

		/// <see cref="IConfigInfo.DatabaseConnection"/>
		public DatabaseConnection DatabaseConnection => _configurationWebClient.DatabaseConfiguration.DatabaseConnectionStringWebClientDB;

		/// <see cref="Authentication.ISecurityContextIdentifier.DisplayName"/>
		public string DisplayName => _server.DisplayName;

		/// <inheritdoc cref="ICheckForLock.IsLocked"/>
		public bool IsLocked()
		{
			// An empty LockedBy counts as unlocked, same as null.
			return !string.IsNullOrEmpty(LockedBy);
		}

		/// <summary>
		/// Determines whether this instance is locked by the specified identifier.
		/// </summary>
		/// <param name="identifier"></param>
		/// <returns>
		///   <c>true</c> if the specified identifier is locked; otherwise, <c>false</c>.
		/// </returns>
		public bool IsLockedBy(string identifier)
		{
			// Ordinal, case-sensitive comparison; a null or empty identifier never matches a set
			// lock, and an unlocked server (null LockedBy) matches nothing.
			return (LockedBy != null) && LockedBy.Equals(identifier);
		}
	}
}
