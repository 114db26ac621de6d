/*
 * Reply for one event's details that holds either the event or an error built from an exception.
 */
using System;
using System.Runtime.Serialization;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Lib
{
	[DataContract]
	public class EventLogDetailsResult
	{
		public EventLogDetailsResult( Event Event )
		{
			// A null event leaves both Event and Error null.
			if ( Event != null )
			{
				this.Event = Event;
			}
		}
		public EventLogDetailsResult( Exception ex )
		{
			this.Error = new Error( ex );
		}

		[DataMember( Name = "Event" )]
		public Event Event { get; protected set; }
		[DataMember( Name = "Error" )]
		public Error Error { get; protected set; }
	}
}
