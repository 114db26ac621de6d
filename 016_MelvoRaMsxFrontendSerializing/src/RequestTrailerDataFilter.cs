using MelvoRa.Gemini;

using ObjAccess.Poco;

using Newtonsoft.Json;

namespace MelvoRa.Msx.Frontend.Serializing
{
	/// <summary>
	/// RequestTrailerDataFilter - filter parameters for trailer data queries
	///
	///this is a server linked duplicate of ModelClassesPoco.collection.CollectionOfTrailerDataItemsFilter
	//////
	public class RequestTrailerDataFilter
	{
		/// <summary>
		/// Plain POCO serialized by property name; every string is null when not sent, and
		/// Invisible defaults to false.
		/// </summary>
		public string UserPrefix { get; set; }
		public string FieldName { get; set; }
		public string ValuePrefix { get; set; }
		public bool   Invisible { get; set; }
	}; // class RequestTrailerDataFilter

} //namespace MelvoRa.Msx.Frontend.Serializing
