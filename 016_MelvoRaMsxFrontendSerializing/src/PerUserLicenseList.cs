/*
 * Groups per-user license entries and failed users. The License named in FailedUsers is the nested
 * PerUserLicenseList.License, which lists users per license, not PerUserLicense.License.
 */
using ObjAccess.Poco;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Serializing
{
	public class PerUserLicenseList
	{
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<PerUserLicense> UserLicenses { get; set; }

		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public IEnumerable<License> FailedUsers { get; set; }

		public class License
		{
			public string LicenseName { get; set; }

			[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public string DisplayName { get; set; }

			public IEnumerable<DirectoryItem> Users { get; set; }
		}
	}
}
