/*
 * Declares the ILiveData service contract with four operations, covering performance counters,
 * service status, event-log status and event details, along with the service-status request and
 * result types. The abstract Server holds a ServiceHost that a transport-specific subclass builds
 * in its constructor; IServer.Start opens it and IServer.Stop closes it. Results pair per-server
 * data with an optional Error, and the list types wrap them into one reply.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using Csb = MelvoRa.Cymerel;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Lib
{
//*****************************************************************************

	[ServiceContract]
	public interface ILiveData
	{
		/// <summary>
		/// Data for a performance counter
		/// </summary>
		[OperationContract]
		PerfDataSetList GetPerfData( PerfDataParams perfDataParams );

		/// <summary>
		/// Status of server processes
		/// </summary>
		[OperationContract]
		ServiceStatusResultList GetServiceStatus( ServiceStatusParam serviceStatusParam );

		/// <summary>
		/// event logs for the server
		/// </summary>
		[OperationContract]
		EventLogStatusResultList GetEventLogStatus( EventLogStatusParam statusParam );

		/// <summary>
		/// Details for a server event
		/// </summary>
		[OperationContract]
		EventLogDetailsResult GetEventLogDetails( EventLogDetailsParam detailsParam );
	}

//*****************************************************************************

	public interface IServer
	{
		void Start();
		void Stop();
	}

//*****************************************************************************

	public abstract class Server : IServer
	{
		/// <summary>
		/// The derived constructor must assign this before Start or Stop is called, since both use
		/// it directly.
		/// </summary>
		protected ServiceHost ServiceHost { get; set; }

		void IServer.Start()
		{
			Csb.Logging.Log.LiveDataProvider.Info( "Start Server" );

			// A host that has been closed cannot be opened again, so a restart needs a new Server.
			this.ServiceHost.Open();
		}

		void IServer.Stop()
		{
			Csb.Logging.Log.LiveDataProvider.Info( "Stop Server" );

			this.ServiceHost.Close();
		}
	}

//*****************************************************************************

	[DataContract]
	public class ServiceStatus
	{
		[DataMember( Name = "DisplayName" )]
		public string DisplayName { get; set; } = string.Empty;
		[DataMember( Name = "ServiceName" )]
		public string ServiceName { get; set; } = string.Empty;
		[DataMember( Name = "IsRunning" )]
		public bool IsRunning { get; set; }

		public ServiceStatus()
		{
		}
	}

//*****************************************************************************

	[DataContract]
	public class ServiceStatusParam
	{
		[DataMember( Name = "Servers" )]
		public List<string> Servers { get; protected set; } = new List<string>();

		/// <summary>
		/// Keeps the caller's list, not a copy; a null argument leaves Servers null.
		/// </summary>
		public ServiceStatusParam( List<string> Servers )
		{
			this.Servers = Servers;
		}
	}

//*****************************************************************************

	[DataContract]
	public class ServiceStatusResult
	{
		[DataMember( Name = "Server" )]
		public string Server { get; protected set; } = string.Empty;
		/// <summary>
		/// No constructor derives this from StatusList; it stays false until the provider sets it.
		/// </summary>
		[DataMember( Name = "AllServicesRunning" )]
		public bool AllServicesRunning { get; set; }
		[DataMember( Name = "StatusList" )]
		public List<ServiceStatus> StatusList { get; protected set; } = new List<ServiceStatus>();
		[DataMember( Name = "Error" )]
		public Error Error { get; protected set; }

		public ServiceStatusResult()
		{
		}

		public ServiceStatusResult( string Server, ICollection<ServiceStatus> StatusList )
		{
			// A null server is stored as given, replacing the empty-string default.
			this.Server = Server;

			if ( StatusList != null )
			{
				// Entries are copied into this object's own list, and a null collection leaves
				// that list empty.
				this.StatusList.AddRange( StatusList );
			}
		}
		public ServiceStatusResult( string Server, Exception ex )
		{
			this.Server = Server;
			// Leaves StatusList empty and AllServicesRunning false; Error carries the failure.
			this.Error = new Error( ex );
		}
	}

//*****************************************************************************

	[DataContract]
	public class ServiceStatusResultList
	{
		[DataMember( Name = "Data" )]
		public List<ServiceStatusResult> Data { get; protected set; } = new List<ServiceStatusResult>();

		/// <summary>
		/// With no argument or a null collection, Data stays empty.
		/// </summary>
		public ServiceStatusResultList( ICollection<ServiceStatusResult> data = null )
		{
			if ( data != null )
			{
				this.Data.AddRange( data );
			}
		}
		/// <summary>
		/// Wraps one result; a null result gives an empty list rather than a list holding a null
		/// entry.
		/// </summary>
		public ServiceStatusResultList( ServiceStatusResult data )
		{
			if ( data != null )
			{
				this.Data.Add( data );
			}
		}
	}
//*****************************************************************************
}
