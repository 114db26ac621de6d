/*
 * Turns a QuarantineItem into a flat record whose DataMember names (ItemId, LocationId, HostName
 * and so on) form the serialized shape, and wraps a set of such records with counts in
 * ContentItemList. Strings and lists start empty, so a Content built with the parameterless
 * constructor holds no null strings or lists, and Newtonsoft skips the nullable members while they
 * are null. Sender and Recipients are read-only views over the lists and carry no DataMember, so
 * DataContract-based serialization leaves them out.
 */
using System.Diagnostics;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;

using MelvoRa.Cymerel.Util;
using MelvoRa.Msx.Frontend.Serializing;
using ObjAccess.Poco;
using Newtonsoft.Json;
using TC;
using System;

namespace MelvoRa.Msx.Frontend.Serializing
{
	[DataContract]
	[DebuggerDisplay("Item: Server={HostName,nq} Location={QuarantineName,nq} ({QuarantineId,nq}) Item={ElementId,nq}")]
	public class Content
	{
		[DataMember(Name = "ItemId")]
		public string ElementId { get; set; } = string.Empty;

		[DataMember(Name = "LocationId")]
		public string QuarantineId { get; set; } = string.Empty;

		[DataMember(Name = "LocationType")]
		public long LocationType { get; set; }

		[DataMember(Name = "LocationName")]
		public string QuarantineName { get; set; } = string.Empty;

		[DataMember(Name = "HostId")]
		public string HostId { get; set; } = string.Empty;

		[DataMember(Name = "HostName")]
		public string HostName { get; set; } = string.Empty;

		[DataMember(Name = "Sender")]
		public List<string> SenderList { get; set; } = new List<string>();

		[DataMember( Name = "MailSender" )]
		public List<string> MailSenderList { get; set; } = new List<string>();

		public string Sender
		{
			get
			{
				// Only the first sender is exposed; an empty list yields an empty string, not
				// null.
				if (SenderList.Count == 0)
				{
					return string.Empty;
				}
				return SenderList[0];
			}
		}

		[DataMember(Name = "Recipients")]
		public List<string> RecipientList { get; set; } = new List<string>();

		public string Recipients
		{
			get
			{
				// Example: ["a@x", "b@y"] becomes "a@x, b@y"; an empty list gives an empty string.
				return String.Join(", ", RecipientList);
			}
		}

		[DataMember(Name = "Subject")]
		public string Subject { get; set; } = string.Empty;

		[DataMember(Name = "SendDate")]
		public string SentDate { get; set; } = string.Empty;

		[DataMember(Name = "AttachmentCount")]
		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public Nullable<long> AttachmentCount { get; set; }

		[DataMember( Name = "AttachmentNames" )]
		public List<string> AttachmentNames { get; set; } = new List<string>();

		[DataMember(Name = "Label")]
		public string Label { get; set; } = string.Empty;

		[DataMember(Name = "LastResentDate")]
		public string LastResentDate { get; set; } = string.Empty;

		[DataMember(Name = "JobDisplayName")]
		public string JobDisplayName { get; set; } = string.Empty;

		[DataMember(Name = "JobType")]
		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public Nullable<long> JobType { get; set; }

		[DataMember(Name = "ReviewStatus")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Nullable<long> ReviewStatus { get; set; }

		[DataMember( Name = "ItemType" )]
		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public Nullable<long> ItemType { get; set; }

		[DataMember( Name = "ReleaseForbidden" )]
		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public Nullable<bool> ReleaseForbidden { get; set; }

		/// <summary>
		/// Not set by either constructor, so it stays null unless assigned.
		/// </summary>
		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public AccessRight Access { get; set; }

		public Content()
		{
			// Do nothing
		}

		/// <summary>
		/// NOTE: this is only a proposal on what may be a good Quarantine-Item-to-Content transformation. We cannot, as of yet,
		/// know for sure which shape Content shall eventually have. Thus all properties have public setters not reflected in
		/// this proposal - it is to be expected that they will be removed as Content solidifies.
		/// </summary>
		/// <param name="item"></param>
		public Content(QuarantineItem item, bool ignoreServerName = false)
		{
			ElementId     = item.ObjectID.ToString();
			QuarantineId  = item.LocationKey;
			LocationType  = item.LocationType;
			QuarantineName = item.LocationName;
			// With ignoreServerName set, HostId and HostName keep their empty-string defaults.
			if (!ignoreServerName)
			{
				HostId        = item.ServerName;
				HostName      = item.ServerName;
			}

			if (item.Sender != null)
				SenderList.Add( item.Sender );
			if (item.MailSender != null)
				MailSenderList.Add( item.MailSender );
			if (item.Recipients != null)
				RecipientList.AddRange(item.Recipients.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries));

			Subject       = item.Subject;
			// The date is formatted with dateAsLocal: false and gets a trailing Z, the UTC
			// designator.
			SentDate      = item.InsertDate.AsString(dateOnly: false, includeMilliseconds: true, dateAsLocal: false) + "Z";
			AttachmentCount = item.AttachmentCount;

			if (item.AttachmentNames != null)
				AttachmentNames.AddRange( item.AttachmentNames.Split( new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries ) );

			// item.Label is trimmed directly, so a null Label throws here.
			Label         = item.Label.Trim();
			// A null LastRequestDate sets null rather than the empty-string default, and the
			// member is still emitted, as null.
			LastResentDate = item.LastRequestDate==null? null: item.LastRequestDate.AsString(dateOnly: false, includeMilliseconds: true, dateAsLocal: false) + "Z";
			JobDisplayName = item.JobDisplayName;
			this.JobType      = item.JobType;

			ReviewStatus      = item.ReviewStatus;
			ItemType          = item.ItemType;
		}
	}

	[DataContract]
	[DebuggerDisplay("{ItemCount} item{ItemCount!=1\"s\":\"\",nq}")]
	public class ContentItemList
	{
		public ContentItemList(long totalCount, ICollection<Content> items)
		{
			Items = items;
			// ItemCount counts the items passed in, while TotalCount is taken as given, so a
			// response may report 50 items out of 1200. The collection is stored, not copied, and
			// a null collection throws on Count.
			ItemCount = items.Count;

			TotalCount = totalCount;
		}

		[DataMember(Name = "ItemCount")]
		public int ItemCount { get; }

		[DataMember(Name = "TotalCount")]
		public long TotalCount { get; }

		[DataMember(Name = "Items")]
		public IEnumerable<Content> Items { get; }
	}
}
