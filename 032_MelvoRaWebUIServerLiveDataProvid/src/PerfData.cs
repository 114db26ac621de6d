/*
 * Request and reply types for performance counter readings. PerfDataParams names the counter, the
 * servers and the sampling settings, and each PerfDataSet holds one server's value and time or an
 * error. PerfDataSetList gathers those sets for the reply.
 */
using MelvoRa.Cymerel;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Lib
{
	[DataContract]
	public class PerfDataParams
	{
		/// <summary>
		/// Has no initializer, so it holds exactly what the constructor is given, including null.
		/// </summary>
		[DataMember( Name = "Servers" )]
		public List<string> Servers { get; protected set; }
		[DataMember( Name = "Category" )]
		public string Category { get; protected set; } = string.Empty;
		[DataMember( Name = "Name" )]
		public string Name { get; protected set; } = string.Empty;
		[DataMember( Name = "Instance" )]
		public string Instance { get; protected set; } = string.Empty;
		/// <summary>
		/// Both initial values of 1 are always overwritten by the constructor.
		/// </summary>
		[DataMember( Name = "BufferSize" )]
		public int BufferSize { get; protected set; } = 1;
		[DataMember( Name = "Interval" )]
		public int Interval { get; protected set; } = 1;

		public PerfDataParams( List<string> servers, string category, string name, string instance, int bufferSize, int interval )
		{
			this.Servers = servers;
			this.Category = category;
			this.Name = name;
			this.Instance = instance;
			this.BufferSize = bufferSize;
			this.Interval = interval;
		}
	}

	[DataContract]
	public class PerfDataSet
	{
		[DataMember( Name = "Server" )]
		public string Server { get; protected set; } = string.Empty;
		[DataMember( Name = "Value" )]
		public int Value { get; protected set; }
		[DataMember( Name = "Time" )]
		public string Time { get; protected set; } = string.Empty;
		[DataMember( Name = "Error" )]
		public Error Error { get; protected set; }

		public PerfDataSet( string server, int value, SellenorDateTime time )
		{
			this.Server = server;
			this.Value = value;
			// The time is stored as its ToString text, not as a date value.
			this.Time = time.ToString();
		}
		public PerfDataSet( string server, Exception ex )
		{
			this.Server = server;
			// Value stays 0 and Time stays empty here; a non-null Error tells the caller which
			// case applies.
			this.Error = new Error( ex );
		}
	}

	[DataContract]
	public class PerfDataSetList
	{
		[DataMember( Name = "Data" )]
		public List<PerfDataSet> Data { get; protected set; } = new List<PerfDataSet>();

		public PerfDataSetList( ICollection<PerfDataSet> data )
		{
			if ( data == null )
			{
				return;
			}

			// Copies the collection into a new list; a null argument leaves the initial empty
			// list.
			this.Data = new List<PerfDataSet>( data );
		}
	}
}
