/*
 * Wraps event-log results for the reply. One constructor copies a collection and the other adds a
 * single result; a null argument or no argument leaves Data empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Lib
{
	[DataContract]
	public class EventLogStatusResultList
	{
		[DataMember( Name = "Data" )]
		public List<EventLogStatusResult> Data { get; protected set; } = new List<EventLogStatusResult>();

		public EventLogStatusResultList( ICollection<EventLogStatusResult> data = null )
		{
			if ( data != null )
			{
				this.Data.AddRange( data );
			}
		}
		public EventLogStatusResultList( EventLogStatusResult data )
		{
			if ( data != null )
			{
				this.Data.Add( data );
			}
		}
	}
}
