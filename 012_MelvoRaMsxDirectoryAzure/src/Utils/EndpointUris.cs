/*
 * Holds the fixed Microsoft Graph base address and the common-tenant OpenID configuration document
 * address.
 */
namespace MelvoRa.Msx.Directory.Azure.Utils
{
    internal static class EndPointUris
    {
        internal static string MicrosoftGraph => "https://graph.microsoft.com";

        internal static string OpenIdConfiguration => "https://login.microsoftonline.com/common/v2.0/.well-known/openid-configuration";
    }
}
