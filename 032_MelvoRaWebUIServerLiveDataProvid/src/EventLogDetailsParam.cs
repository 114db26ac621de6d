/*
 * Request for the details of one event. The server comes from the constructor, and RecordId and
 * MaxMessageSize stay -1 until the caller sets them.
 */
using System.Runtime.Serialization;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Lib
{
	[DataContract]
	public class EventLogDetailsParam
	{
		[DataMember( Name = "Server" )]
		public string Server { get; protected set; } = string.Empty;
		[DataMember( Name = "RecordId" )]
		public int RecordId { get; set; } = -1;
		[DataMember( Name = "MaxMessageSize" )]
		public int MaxMessageSize { get; set; } = -1;

		public EventLogDetailsParam( string Server )
		{
			this.Server = Server;
		}
	}
}
