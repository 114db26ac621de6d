/*
 * Extends DirectoryInfo with further Azure and Active Directory settings: a client secret key, an
 * LDIF field name, a group search depth and root user and group lists, each omitted from JSON when
 * null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace MelvoRa.Msx.Frontend.Serializing
{
	public class DirectoryInfoEx : DirectoryInfo
	{
		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public string AzureClientSecretKey { get; set; }

		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public string AzureIdentifierLDIFField { get; set; }

		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public int? AzureGroupSearchDepth { get; set; }

		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public List<string> ADRootUsers { get; set; }

		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public List<string> ADRootGroups { get; set; }
	}
}
