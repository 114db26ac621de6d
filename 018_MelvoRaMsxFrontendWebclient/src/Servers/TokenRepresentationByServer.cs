using static ObjAccess.Root;
using System;
using TNT;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using static DBSchema.Root;


namespace MelvoRa.Msx.Frontend.Webclient.Servers
{
	/// <summary>
	/// Encapsulates the ID of a server for generating <see cref="IToken"/>
	/// </summary>
	public class TokenRepresentationByServer : ITokenRepresentation
	{
		/// <summary>
		/// Initialize a new instance of <see cref="TokenRepresentationByServer"/>
		/// with a given server.
		/// </summary>
		/// <param name="s">A server</param>
		public TokenRepresentationByServer(TNT.Server s) : this(s.Config.Identifier)
		{
		}

		/// <summary>
		/// Initialize a new instance of <see cref="TokenRepresentationByServer"/>
		/// with given identifier.
		/// </summary>
		/// <param name="identifier">A server identifier</param>
		public TokenRepresentationByServer(string identifier)
		{
			// Stored as given; no null or empty check, so an empty identifier yields a
			// representation that matches no server.
			Identifier = identifier;
		}

		/// <inheritdoc cref="ITokenRepresentation.Identifier"/>
		public string Identifier { get; }

		/// <inheritdoc cref="ITokenRepresentation.Type"/>
		public TokenType Type => TokenType.Server;
	}
}
