/*
 * Holds a client id, client secret and tenant id for client-secret sign-in, and the values cannot
 * change once set. The constructor checks each of the three and throws an ArgumentException naming
 * the parameter if any is null, empty or whitespace. Every instance therefore carries three
 * non-blank strings.
 */
using System;

namespace MelvoRa.Msx.PowerShell
{
    public class ClientSecretCredentials
    {
        public ClientSecretCredentials(string clientId, string clientSecret, string tenantId)
        {
            if (string.IsNullOrWhiteSpace(clientId))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(clientId));
            }

            if (string.IsNullOrWhiteSpace(clientSecret))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(clientSecret));
            }

            if (string.IsNullOrWhiteSpace(tenantId))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(tenantId));
            }

            ClientId = clientId;
            ClientSecret = clientSecret;
            TenantId = tenantId;
        }

        public string ClientId { get; }

        public string ClientSecret { get; }

        public string TenantId { get; }
    }
}
