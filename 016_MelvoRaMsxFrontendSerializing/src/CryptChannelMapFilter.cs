/*
 * Filter criteria for listing entries: strings default to empty, while Priority and the
 * LastModDate range stay null until set.
 */
using System;

using Newtonsoft.Json;

namespace MelvoRa.Msx.Frontend.Serializing
{
	public class CryptChannelMapFilter
	{
	    public DateFilter LastModDate { get; set; }

		public string DisplayName { get; set; } = String.Empty;

		public string KeyId { get; set; } = String.Empty;

		public string Pattern { get; set; } = String.Empty;

		public Nullable<int> Priority { get; set; }

		public string SearchString { get; set; } = String.Empty;
	}
}
