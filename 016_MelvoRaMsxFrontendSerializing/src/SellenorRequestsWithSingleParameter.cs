using System;
using System.Collections.Generic;
using System.Diagnostics;

using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.json;
using ObjAccess;
using ObjAccess.Poco;

namespace MelvoRa.Msx.Frontend.Serializing
{
	//////////////////////////////////////////////////////////////////////
	/// <summary>
	/// RequestWithByteArray - transfer binary data
	//////
	public class RequestWithByteArray
	{
		/// <summary>
		/// Null when the request carries no data.
		/// </summary>
		public byte[] Data;
	}; // class RequestWithByteArray

	/// <summary>
	/// TrailerAttachmentFilter - web client filter for attachment queries
	//////
	public class TrailerAttachmentFilter
	{
		/// <summary>
		/// Text filters default to empty and the optional ones to null, so a filter the client does
		/// not send reads as "no restriction".
		/// </summary>
		public string     SchemaName         { get; set; } = String.Empty;
		public string     AttachmentType     { get; set; } = String.Empty;
		public string     CategoryDisplayName{ get; set; } = String.Empty;
		public string     DisplayName        { get; set; } = String.Empty;
		public string     AttachmentName     { get; set; } = String.Empty;
		public string     SearchString       { get; set; } = String.Empty;
		public DateFilter LastModDate        { get; set; } = null;
		public bool?      ShowTemplates      { get; set; } = null;
	}; // class TrailerAttachmentFilter

	/// <summary>
	/// TrailerDataSourceEntry - a set of selected name value pairs from a trailer data source entry
	///
	/// In melvora.gemini.serializer.json this class (with the same name) has a conversion 
	/// constructor (NOT explicit and with only one argument) from a ModelClass.ReferenceObject that wipes all name
	/// value pairs but Name, Value and sometimes UserIdentifier; GEMINI-1357 is the cause of this hack
	///
	/// See also GEMINI-1365.
	//////
	public class TrailerDataSourceEntry
	{
		/// <summary>
		/// Starts with no missing entries, so Add has nothing to remove.
		/// </summary>
		public TrailerDataSourceEntry()
		{
			UserIdentifier = null;
			MissingEntries_ = new List<string>();
		}

		public TrailerDataSourceEntry(string user_identifier, IEnumerable<string> missingEntries = null)
		{
			UserIdentifier = user_identifier;
			// Copies the given names into a private list, so later changes to the caller's
			// sequence do not show here.
			MissingEntries_ = missingEntries != null
				? new List<string>(missingEntries)
				: new List<string>();
		}

		public string UserIdentifier { get; set; }
		public List<Entry> Entries { get; } = new List<Entry>();
		private List<string> MissingEntries_ { get; }

		/// <summary>
		/// Returns the live list, so changes to it affect later Add calls.
		/// </summary>
		public List<string> GetMissingEntries()
		{
			return MissingEntries_;
		}

		/// <summary>
		/// Removes only the first missing entry with the same name; duplicate names take one Add
		/// each to clear.
		/// </summary>
		public void Add(Entry entry)
		{
			Entries.Add(entry);
			MissingEntries_.Remove(entry.Name);
		}

		public class Entry
		{
			public string Name { get; set; }
			public string Value { get; set; }
		}
	}; // class TrailerDataSourceEntry

	/// <summary>
	/// TrailerDataSourceExportRequest - web client data for exporting attributes from a shared database
	//////
	public class TrailerDataSourceExportRequest
	{
		public string       UniqueId { get; set; }
		public List<string> Users    { get; set; }
	}; // class TrailerDataSourceExportRequest

	/// <summary>
	/// TrailerDataSourceFilter - web client filter for data source queries
	//////
	public class TrailerDataSourceFilter
	{
		/// <summary>
		/// Empty strings and null values mean the filter part is not applied.
		/// </summary>
		public string DisplayName         { get; set; } = String.Empty;
		public string UniqueId            { get; set; } = String.Empty;
		public string DatabaseDisplayName { get; set; } = String.Empty;
		public string SearchString        { get; set; } = String.Empty;
		public DateFilter LastModDate     { get; set; } = null;
		public bool?  ReadOnly            { get; set; } = null;
	}; // class TrailerDataSourceFilter

	/// <summary>
	/// TrailerDocumentFilter - web client filter for document queries
	//////
	public class TrailerDocumentFilter
	{
		public string     DisplayName  { get; set; } = String.Empty;
		/// <summary>
		/// Non-nullable and with no initializer, so it takes the enum default when the client
		/// leaves it out.
		/// </summary>
		public DocumentType DocumentType { get; set; }
		public string     BodyHtml     { get; set; } = String.Empty;
		public string     SearchString { get; set; } = String.Empty;
		public DateFilter StartDate    { get; set; } = null;
		public DateFilter EndDate      { get; set; } = null;
		public DateFilter LastModDate  { get; set; } = null;
		public bool?      Active       { get; set; } = null;
		public TC.Poco.OverrideOption? Override { get; set; } = null;
	}; // class TrailerDocumentFilter

	/// <summary>
	/// TrailerImageFilter - web client filter for image queries
	//////
	public class TrailerImageFilter
	{
		public string     SchemaName          { get; set; } = String.Empty;
		public string     CategoryDisplayName { get; set; } = String.Empty;
		public string     DisplayName         { get; set; } = String.Empty;
		public string     SearchString        { get; set; } = String.Empty;
		public DateFilter LastModDate         { get; set; } = null;
	}; // class TrailerImageFilter

	/// <summary>
	/// TrailerPositionPatternFilter - web client filter for position pattern queries
	//////
	public class TrailerPositionPatternFilter
	{
		public string     DisplayName  { get; set; } = String.Empty;
		/// <summary>
		/// Nullable so that leaving it out means any pattern type.
		/// </summary>
		public int?       PatternType  { get; set; } = null;
		public string     Pattern      { get; set; } = String.Empty;
		public string     SearchString { get; set; } = String.Empty;
		public DateFilter LastModDate  { get; set; } = null;
		public bool?      Active       { get; set; } = null;
		public TC.Poco.OverrideOption? Override { get; set; } = null;
		/// <summary>
		/// Non-nullable, so it always takes the enum default when not sent.
		/// </summary>
		public DocumentType            DocumentType { get; set; }
	}; // class TrailerPositionPatternFilter

	/// <summary>
	/// UpdatableConfigs - class that holds all configurations that are being used for web client's configurations updates
	//////
	public class UpdatableConfigs
	{
		public abstract class VersionedConfig
		{
			public string DisplayName { get; set; }
			public string Identifier { get; set; }

			/// <summary>
			/// Null values are left out of the JSON instead of being written as null.
			/// </summary>
			[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public string Version { get; set; }

			[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public bool? UpdateNeeded { get; set; }

			[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public string Error { get; set; }
		}

		public class SuperConfig : VersionedConfig
		{
		}

		public class TenantConfig : VersionedConfig
		{
		}

		public class ServerConfig : VersionedConfig
		{
		}

		public class MasterConfig : VersionedConfig
		{
		}

		/// <summary>
		/// UpdatableConfigs - CTOR
		//////
		public UpdatableConfigs(string version)
		{
			// The only place Version is set; it has no setter.
			Version = version;
		}


		//--------------------------------------------------------------------------------
		public bool UpdateNeeded => (WebClientConfig?.UpdateNeeded ?? false)
		                            || (Servers?.Any(s => s.UpdateNeeded.HasValue && s.UpdateNeeded.Value) ?? false)
		                            || (Tenants?.Any(s => s.UpdateNeeded.HasValue && s.UpdateNeeded.Value) ?? false)
		                            || (MasterConfigs?.Any(s => s.UpdateNeeded.HasValue && s.UpdateNeeded.Value) ?? false);

		public string Version { get; }

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public SuperConfig WebClientConfig { get; set; }

		/// <summary>
		/// Initialized empty, but a deserializer or caller may set it to null, which UpdateNeeded
		/// handles.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<ServerConfig> Servers { get; set; } = new List<ServerConfig>();

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<TenantConfig> Tenants { get; set; } = new List<TenantConfig>();

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<MasterConfig> MasterConfigs { get; set; } = new List<MasterConfig>();
	}; // class UpdatableConfigs

	/// <summary>
	/// Timezone - class to represent timezone objects in our stack
	//////
	public class Timezone
	{
		/// <summary>
		/// Takes only the base offset into account and throws on null arguments.
		/// </summary>
		public class ByOffset : IComparer<Timezone>
		{
			public int Compare(Timezone x, Timezone y)
			{
				return x.Offset_.CompareTo(y.Offset_);
			}
		};

		public Timezone()
		{}

		public Timezone(TimeZoneInfo tz, bool set_daylight)
		{
			DisplayName = tz.DisplayName;
			Id = tz.Id;
			Offset_ = tz.BaseUtcOffset;
			// Marks the zone the host uses; otherwise the field stays null and is not serialized.
			if (tz.Id == TimeZoneInfo.Local.Id) {
				CurrentServerSetting = true;
            }
			if (set_daylight && tz.SupportsDaylightSavingTime)
			{
				// Uses only the first adjustment rule, so zones whose rules change over time get
				// the delta of their earliest rule. Example: base +60 and a delta of 60 give 120.
				OffsetMinutesDaylight = (long) (tz.BaseUtcOffset + tz.GetAdjustmentRules()[0].DaylightDelta).TotalMinutes;
			}
		}

		public string DisplayName;
		public string Id;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? CurrentServerSetting;

		/// <summary>
		/// Stored as a TimeSpan and exposed in whole minutes; OffsetMinutes drops fractions by
		/// truncation, e.g. 5:30 gives 330.
		/// </summary>
		private TimeSpan Offset_;

		public long OffsetMinutes
		{
			get => (long) Offset_.TotalMinutes;
			set => Offset_ = TimeSpan.FromMinutes(value);
		}

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? OffsetMinutesDaylight { get; set; }
	}; // class TimeZone

	/// <summary>
	/// UserListAddresses - class to represent a request for user lists with address updates
	//////
	[DataContract]
	[DebuggerDisplay("{GetType().Name,nq} parameter")]
	public class UserListAddresses
	{
		[DataMember(Name = "Addresses")]
		public string[] AddressList { get; set; }

		public string Addresses
		{
			get
			{
				// Throws when AddressList is null; an empty array gives an empty string.
				return string.Join(";",AddressList);
			}
		}
		[DataMember (Name = "AuthKey")]
		public string AuthKey { get; set;}
	}; // class UserListAddresses

	/// <summary>
	/// ViewModeExtensions - extensions to ViewMode enumeration
	//////
	public static class ViewModeExtensions
	{
		public static bool IsCompact(this ViewMode viewMode)
		{
			return viewMode == ViewMode.Compact;
		}

		public static bool IsDetailed(this ViewMode viewMode)
		{
			return viewMode == ViewMode.Detailed;
		}
	}; // class ViewModeExtensions

} // namespace MelvoRa.Msx.Frontend.Serializing
