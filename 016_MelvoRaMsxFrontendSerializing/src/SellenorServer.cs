using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.json;
using ObjAccess;
using ObjAccess.Poco;

namespace MelvoRa.Msx.Frontend.Serializing
{
	/// <summary>
	/// Server - serializable POCO to describe a remote Server
	//////
	public class Server
	{
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string DisplayName { get; set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Name { get; set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string IPAddress { get; set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Comment { get; set; }

		/// <summary>
		/// List - serializable collection of Servers
		//////
		public class List
		{
			public List(IEnumerable<Server> servers)
			{
				// Copies the sequence into a new list; throws on null.
				Entities = new System.Collections.Generic.List<Server>(servers);
			}

			public int Count => Entities.Count;

			public System.Collections.Generic.List<Server> Entities { get; }
		}
	}; // class Server

	/// <summary>
	/// ServerIdentifierList - serializable POCO to describe a list of remote Servers
	//////
	[DataContract]
	[DebuggerDisplay("{GetType().Name,nq}")]
	public class ServerIdentifierList
	{
		/// <summary>
		/// Serialized as "Servers"; HostIds reads and writes this same array.
		/// </summary>
		[DataMember(Name="Servers")]
		private string[] HostIds_;

		/// <summary>
		/// ServerIdentifierList - c'tor
		//////
		public ServerIdentifierList()
		{
			// Starts empty and not null.
			HostIds_ = new string[]{};
		}

		/// <summary>
		/// ServerIdentifierList - c'tor
		//////
		public ServerIdentifierList(List<string> lst)
		{
			// Throws on null; the array is a snapshot of the list.
			HostIds_ = lst.ToArray();
		}

		public string[] HostIds
		{
			get
			{
				return HostIds_;
			}
			set
			{
				HostIds_ = value;
			}
		}
	}; // class ServerIdentifierList

} // namespace MelvoRa.Msx.Frontend.Serializing
