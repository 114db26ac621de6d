using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Identity.Client;

namespace MelvoRa.Msx.Directory.Azure
{
	public static class Services
	{
		/// <summary>
		/// Authenticate as a service or daemon without a signed-in user.
		/// See https://github.com/AzureAD/microsoft-authentication-library-for-dotnet
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="clientSecret"></param>
		/// <param name="authority"></param>
		/// <param name="resource"></param>
		/// <param name="cache"></param>
		/// <returns></returns>
		public static async Task<string> GetTokenByClientIdAsync(
			string clientId,
			string clientSecret,
			string authority,
			string resource,
			bool cache)
		{
			// The shared cache is static to the process, so with cache true separate application
			// instances can reuse tokens. A new application object is built on every call.
			var cacheOptions = new CacheOptions {UseSharedCache = cache};

			var app = ConfidentialClientApplicationBuilder
				.Create(clientId)
				.WithAuthority(authority)
				.WithClientSecret(clientSecret) //https://learn.microsoft.com/en-us/entra/identity-platform/v2-oauth2-client-creds-grant-flow
				.WithCacheOptions((cacheOptions))
				.Build();

			var scopes = CreateScopes(resource);

			// Client-credentials flow: the token carries the application's permissions, not a
			// user's.
			var request = app.AcquireTokenForClient(scopes);
			var result = await request.ExecuteAsync().ConfigureAwait(false);

			return result.AccessToken;
		}

		/// <summary>
		/// Acquire a token in the context of a signed-in user.
		/// </summary>
		/// <param name="username"></param>
		/// <param name="password"></param>
		/// <param name="clientId"></param>
		/// <param name="authority"></param>
		/// <param name="resource"></param>
		/// <param name="cache"></param>
		/// <returns></returns>
		public static async Task<string> GetTokenByUserAndPassword(string username, string password, string clientId,
			string authority,
			string resource, bool cache)
		{
			var cacheOptions = new CacheOptions {UseSharedCache = cache};

			var app = PublicClientApplicationBuilder
				.Create(clientId)
				.WithAuthority(authority)
				.WithCacheOptions(cacheOptions)
				.Build();

			var scopes = CreateScopes(resource);

			// Resource-owner password flow, which is not interactive, so no user prompt is shown.
			var result = await app.AcquireTokenByUsernamePassword(scopes, username, password).ExecuteAsync()
				.ConfigureAwait(false);

			return result.AccessToken;
		}

		private static IEnumerable<string> CreateScopes(string resource)
		{
			var scopes = new List<string>
				{$"{resource}/.default"}; //https://learn.microsoft.com/en-us/entra/identity-platform/v2-oauth2-client-creds-grant-flow#second-case-access-token-request-with-a-shared-secret
			return scopes;
		}
	}
}
