/*
 * Serializable description of one event-log entry with its level, time, numeric id, record id,
 * category and text. The constructor fixes every value, and only Description can be replaced
 * afterwards.
 */
using System;
using System.Runtime.Serialization;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Lib
{
	[DataContract]
	public class Event
	{
		/// <summary>
		/// Unknown is the first member, so it is the value of a Level that was never assigned.
		/// </summary>
		public enum EventLevel { Unknown, Information, Success, Warning, Error }

		[DataMember( Name = "Category" )]
		public string Category { get; protected set; } = string.Empty;
		[DataMember( Name = "Description" )]
		public string Description { get; set; } = string.Empty;

		public Event( DateTime created, EventLevel level, int id, long eventRecordId, string category, string description )
		{
			this.Created = created;
			this.Level = level;
			this.Id = id;
			this.EventRecordID = eventRecordId;
			this.Category = category;
			this.Description = description;
		}

		[DataMember( Name = "Level" )]
		public EventLevel Level { get; protected set; }
		[DataMember( Name = "Created" )]
		public DateTime Created { get; protected set; }
		[DataMember( Name = "Id" )]
		public int Id { get; protected set; }
		[DataMember( Name = "EventRecordID" )]
		public long EventRecordID { get; protected set; }
	}
}
