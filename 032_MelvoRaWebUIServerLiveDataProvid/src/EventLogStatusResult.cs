/*
 * Per-server result of an event-log query: the events plus counts that callers set separately, or
 * an error built from an exception.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Lib
{
	[DataContract]
	public class EventLogStatusResult
	{
		[DataMember( Name = "Server" )]
		public string Server { get; protected set; } = string.Empty;
		[DataMember( Name = "ErrorEventCount" )]
		public long ErrorEventCount { get; set; }
		[DataMember( Name = "WarningEventCount" )]
		public long WarningEventCount { get; set; }
		[DataMember( Name = "EventList" )]
		public List<Event> EventList { get; protected set; } = new List<Event>();
		[DataMember( Name = "Error" )]
		public Error Error { get; protected set; }

		public EventLogStatusResult( string server, ICollection<Event> eventlist )
		{
			// A null server becomes an empty string here, whereas the exception constructor stores
			// it as given.
			this.Server = server ?? string.Empty;

			if ( eventlist != null )
			{
				// Copies the entries, so later additions to the caller's collection do not appear
				// here.
				this.EventList.AddRange( eventlist );
			}
		}

		public EventLogStatusResult( string server, Exception ex )
		{
			this.Server = server;
			this.Error = new Error( ex );
		}

		public EventLogStatusResult()
		{
		}
	}
}
