/*
 * Settings and status data sent as JSON; Message and each nullable member are left out of
 * Newtonsoft output when null, while the two job counts are always written, 0 by default.
 */
using System;

using Newtonsoft.Json;

namespace MelvoRa.Msx.Frontend.Serializing
{
	public class ClerkSimple
	{
		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public Nullable<bool> LiveProcessing { get; set; }

		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public Nullable<bool> CollectRetroactive { get; set; }

		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public Nullable<long> RetroactiveDays { get; set; }

		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public string Message { get; set; }

		public int CountJournalJob { get; set; }

		public int CountActionJob { get; set; }

		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public Nullable<bool> HideOptionAlways { get; set; }
	}
}
