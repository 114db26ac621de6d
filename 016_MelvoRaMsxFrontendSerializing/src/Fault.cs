/*
 * Error message for output; JsonIgnore keeps StackTrace out of Newtonsoft output.
 */
using Newtonsoft.Json;

namespace MelvoRa.Msx.Frontend.Serializing
{
	public class Fault
	{
		public string Message;

		[JsonIgnore]
		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public string StackTrace;
	}
}
