/*
 * Provides the TCP address, binding and service host. The client calls GetUri and CreateBinding
 * with the same parameter values, so both ends meet at one address with matching limits.
 */
using MelvoRa.Cymerel.Logging;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Lib.NetTcp
{
	public class Services
	{
		// **************************************************************************

		internal class Strings
		{
			internal const string SvcName = "TELLAVELLiveData";
		}

		// **************************************************************************

		internal static string GetUri( string hostname, int port )
		{
			return string.Format( "net.tcp://{0}:{1}/{2}", hostname, port, Strings.SvcName );
		}

		// **************************************************************************

		internal static Binding CreateBinding( ICommunicationParameter parameter )
		{
			// Read as seconds and applied to the open, receive, close and send timeouts alike.
			TimeSpan Timeout = TimeSpan.FromSeconds( parameter.Timeout );

			// Quotas and message size sit at int.MaxValue, and SecurityMode.None disables
			// transport and message security on this binding.
			var Binding = new NetTcpBinding
			{
				ReaderQuotas = new XmlDictionaryReaderQuotas
				{
					MaxDepth = int.MaxValue,
					MaxStringContentLength = int.MaxValue,
					MaxArrayLength = int.MaxValue,
					MaxBytesPerRead = int.MaxValue,
					MaxNameTableCharCount = int.MaxValue,
				},
				MaxBufferSize = int.MaxValue,
				MaxReceivedMessageSize = int.MaxValue,
				OpenTimeout = Timeout,
				ReceiveTimeout = Timeout,
				CloseTimeout = Timeout,
				SendTimeout = Timeout,
				Security = new NetTcpSecurity
				{
					Mode = SecurityMode.None,
				},
			};

			return Binding;
		}

		// **************************************************************************

		internal static ServiceHost CreateServiceHost( Type serviceType, IParameter parameter )
		{
			var Uri = GetUri( parameter.Servername, parameter.Port );

			Log.LiveDataProvider.Info
				( "Creating Net TCP Server on '" + Uri + "'..." );

			var ServiceHost = new ServiceHost( serviceType, new Uri( Uri ) );

			// Required for the mex endpoint below to publish the service description.
			ServiceHost.Description.Behaviors.Add( new ServiceMetadataBehavior() );

			// One binding object for both endpoints: Mono shares the port only between endpoints of
			// the same binding ("Address already in use" otherwise).
			var Binding = CreateBinding( parameter );

			// Relative address, so this endpoint listens at the base address plus /mex.
			ServiceHost.AddServiceEndpoint
				( typeof( IMetadataExchange ), Binding, "mex" );

			// The absolute address equals the base address, so ILiveData is served at the base URI
			// itself.
			ServiceHost.AddServiceEndpoint
				( typeof( ILiveData ), Binding, GetUri( parameter.Servername, parameter.Port ) );

			Log.LiveDataProvider.Info
				( "Net TCP Server created: '" + Uri + "'" );

			return ServiceHost;
		}
	}
}
