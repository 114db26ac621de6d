/*
 * Copies an exception's source and message into a serializable record that can cross the service
 * boundary.
 */
using System;
using System.Runtime.Serialization;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Lib
{
	[DataContract]
	public class Error
	{
		[DataMember( Name = "Source" )]
		public string Source { get; protected set; } = string.Empty;
		[DataMember( Name = "Message" )]
		public string Message { get; protected set; } = string.Empty;

		public Error( Exception ex )
		{
			// A null exception leaves both properties null, replacing the empty-string defaults.
			this.Source = ex?.Source;
			this.Message = ex?.Message;
		}
		public string AsString()
		{
			return "Source: '" + this.Source + "'; Message: " + this.Message;
		}
	}
}
