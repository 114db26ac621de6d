/*
 * Lists the licenses held by one directory user. Each License keeps HasFrom and HasUntil flags
 * next to the nullable ValidFrom and ValidUntil, which are left out of JSON when null; Validity is
 * -1 unless set.
 */
using ObjAccess.Poco;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Serializing
{
	public class PerUserLicense
	{
		public DirectoryItem User { get; set; }

		public List<License> Licenses { get; set; } = new List<License>();

		public class License
		{
			public string LicenseName { get; set; }

			[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public string DisplayName { get; set; }

			public bool HasFrom { get; set; }

			[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public DateTime? ValidFrom { get; set; }

			public bool HasUntil { get; set; }

			[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public DateTime? ValidUntil { get; set; }

			public long Validity { get; set; } = -1;

			public string Timezone { get; set; }
		}
	}
}
