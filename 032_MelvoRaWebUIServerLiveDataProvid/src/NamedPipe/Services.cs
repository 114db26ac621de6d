/*
 * Supplies the named-pipe address, binding and service host that the named-pipe client and server
 * share, so both ends agree on one pipe on the local machine. CreateServiceHost only builds the
 * host, and Server.Start opens it later.
 */
using MelvoRa.Cymerel.Logging;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Lib.NamedPipe
{
	public class Services
	{
		// **************************************************************************

		internal class Strings
		{
			internal const string PipeUriPrefix = "net.pipe://localhost";
			internal const string Pipename = "PipeTELLAVELRealTimeData";
			/// <summary>
			/// Joins prefix and pipe name with a slash, so the host's endpoint resolves to this
			/// same address.
			/// </summary>
			internal static string PipeFulluri { get { return PipeUriPrefix + @"/" + Pipename; } }
		}

		// **************************************************************************

		internal static Binding CreateBinding( ICommunicationParameter parameter )
		{
			// The parameter is read as seconds, so a Timeout of 30 gives 00:00:30 for all four
			// binding timeouts.
			TimeSpan Timeout = TimeSpan.FromSeconds( parameter.Timeout );

			var Binding = new NetNamedPipeBinding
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
			};

			return Binding;
		}

		// **************************************************************************

		internal static ServiceHost CreateServiceHost( Type serviceType, ICommunicationParameter parameter )
		{
			Log.LiveDataProvider.Info
				( "Creating Server on '" + Strings.PipeFulluri + "'..." );

			// Only the prefix is the base address; the pipe name is added below as the relative
			// endpoint address.
			var Uri = new Uri( Strings.PipeUriPrefix );

			var ServiceHost = new ServiceHost( serviceType, Uri );

			ServiceHost.AddServiceEndpoint
				( typeof( ILiveData ), CreateBinding( parameter ), Strings.Pipename );

			Log.LiveDataProvider.Info
				( "Server created on '" + Strings.PipeFulluri + "'" );

			return ServiceHost;
		}
	}
}
