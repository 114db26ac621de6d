/*
 * Supplies Kiota with access tokens through the client-credentials flow in
 * Services.GetTokenByClientIdAsync. Every call builds a new confidential client from the stored
 * id, secret, authority and resource. The request uri, extra context and cancellation token are
 * not used, and any reuse of tokens depends on the shared-cache flag.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Kiota.Abstractions.Authentication;

namespace MelvoRa.Msx.Directory.Azure
{
	internal class TokenProvider : IAccessTokenProvider
	{
		private readonly string _clientId;
		private readonly string _clientSecretKey;
		private readonly string _authority;
		private readonly string _resource;
		private readonly bool _useCache;

		public TokenProvider(string clientId, string clientSecretKey, string authority, string resource,
			bool useCache)
		{
			_clientId = clientId;
			_clientSecretKey = clientSecretKey;
			_authority = authority;
			_resource = resource;
			_useCache = useCache;
		}

		public AllowedHostsValidator AllowedHostsValidator => new AllowedHostsValidator(null);

		public async Task<string> GetAuthorizationTokenAsync(Uri uri,
			Dictionary<string, object> additionalAuthenticationContext = null,
			System.Threading.CancellationToken cancellationToken = new System.Threading.CancellationToken())
		{
			var token = await Services.GetTokenByClientIdAsync(_clientId, _clientSecretKey, _authority, _resource,
				_useCache);

			return token;
		}
	}
}
