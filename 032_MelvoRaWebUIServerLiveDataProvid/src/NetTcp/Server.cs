/*
 * Builds the TCP host for a service type at construction; the base class opens and closes it.
 */
using System;
using System.ServiceModel;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Lib.NetTcp
{
	public class Server : Lib.Server
	{
		public Server( Type type, IParameter parameter )
		{
			this.ServiceHost = Services.CreateServiceHost( type, parameter );
		}
	}
}
