/*
 * TCP client whose address is rebuilt from the parameter's server name and port each time Uri is
 * read; the parameter must be non-null before Initialize.
 */
using System;
using System.ServiceModel.Channels;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Lib.NetTcp
{
	public class Client : Lib.Client
	{
		private readonly IParameter _parameter;

		public Client( IParameter parameter )
		{
			_parameter = parameter;
		}

		protected override string Uri => NetTcp.Services.GetUri( _parameter.Servername, _parameter.Port );

		protected override Binding CreateBinding( ICommunicationParameter parameter )
		{
			return NetTcp.Services.CreateBinding( parameter );
		}
	}
}
