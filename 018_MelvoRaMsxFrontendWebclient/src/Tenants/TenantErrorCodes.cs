/*
 * Holds string constants used as tenant-related error codes.
 */
#nullable enable

namespace MelvoRa.Msx.Frontend.Webclient.Tenants
{
	public sealed class TenantErrorCodes
	{
		public const string TenantMismatch = "tnt0001";
	}
}
