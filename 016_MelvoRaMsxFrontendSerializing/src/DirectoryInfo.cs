/*
 * Describes a directory connection for JSON output; the Azure members are left out when null.
 * RequestConsent is a plain bool, so NullValueHandling.Ignore never applies to it and it is always
 * written.
 */
using Newtonsoft.Json;

namespace MelvoRa.Msx.Frontend.Serializing
{
	public class DirectoryInfo
	{
		public string DisplayName { get; set; }

		public string DirectoryTypeName { get; set; }

		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public string AzureTenant { get; set; }
		
		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public string AzureTenantId { get; set; }
		
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string AzureClientId { get; set; }
		
		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public string AzurePSClientId { get; set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool RequestConsent { get; set; }
	}
}
