/*
 * Collects text and duration entries in the CurrentClaimServices cache while Enabled is set, and
 * writes them as numbered "X-Dev-" headers onto an HttpResponseMessage. Add has to be called
 * before SetHeaders for its entries to appear.
 */
namespace WebClient.Diagnostics {
	using System;
	using System.Net.Http;

	using WebClient.Utils;

	public static class RestHeader {
		public static bool Enabled { get; set; }

		public static void Add(string domain, string text) {
			if(!Enabled) {
				return;
			}

			Data.Add(new MyDataValue {
				Header = "Text",
				Domain = domain,
				Data = text
			});
		}

		public static void Add(string domain, string text, TimeSpan dur) {
			if(!Enabled) {
				return;
			}

			Data.Add(new MyDataValue {
				Header = "Duration",
				Domain = domain,
				Data = text + " " + dur.ToString()
			});
		}

		public static void SetHeaders(HttpResponseMessage response) {
			if(!Enabled) {
				return;
			}
			int i = 0;
			foreach(var dataValue in Data) {
				// Entries are numbered from 1 in the order they were added, for example
				// X-Dev-Text-1 and X-Dev-Duration-2, each with the value "[domain] text".
				response.Headers.Add(string.Format("{0}{1}-{2}", HeaderNamePrefix, dataValue.Header, ++i), "[" + dataValue.Domain + "] " + dataValue.Data);
			}
		}

		#region -- caching

		private class MyData : System.Collections.Generic.List<MyDataValue> {
		}

		private class MyDataValue {
			public string Data;
			public string Domain;
			public string Header;
		}

		private static MyData Data {
			get {
				// The list is created on first access and stored, so later Add and SetHeaders
				// calls that find it in the cache share it.
				if(CurrentClaimServices.LoadCacheItem(RestHeaderId, out MyData? value)) {
					return value;
				}
				value = new MyData();
				CurrentClaimServices.StoreCacheItem(RestHeaderId, value);
				return value;
			}
		}

		#endregion

		private const string CacheIdBase = "BasicsForSPA.Diagnostics.RestHeader#Cache";
		private const string RestHeaderId = CacheIdBase + "/Hdr";
		private const string HeaderNamePrefix = "X-Dev-";
	}
}
