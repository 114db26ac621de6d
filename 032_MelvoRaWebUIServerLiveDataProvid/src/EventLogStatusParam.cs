/*
 * Request for event-log status across a list of servers, with limits on count, age and message
 * size and switches for which levels to include.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Lib
{
	[DataContract]
	public class EventLogStatusParam
	{
		[DataMember( Name = "Servers" )]
		public List<string> Servers { get; set; } = new List<string>();

		[DataMember( Name = "MaxCount" )]
		public int MaxCount { get; set; } = 5;
		[DataMember( Name = "MaxAge" )]
		public int MaxAge { get; set; } = 24;
		[DataMember( Name = "MaxMessageSize" )]
		public int MaxMessageSize { get; set; } = 50;
		[DataMember( Name = "ShowErrors" )]
		public bool ShowErrors { get; set; } = true;
		[DataMember( Name = "ShowWarning" )]
		public bool ShowWarning { get; set; } = true;
		[DataMember( Name = "ShowInfo" )]
		public bool ShowInfo { get; set; } = true;
		[DataMember( Name = "ShowInfoSuccess" )]
		public bool ShowInfoSuccess { get; set; } = true;

		/// <summary>
		/// Stores the caller's list, not a copy; a null argument leaves Servers null while the
		/// other members keep their initial values.
		/// </summary>
		public EventLogStatusParam( List<string> servers )
		{
			this.Servers = servers;
		}
	}
}
