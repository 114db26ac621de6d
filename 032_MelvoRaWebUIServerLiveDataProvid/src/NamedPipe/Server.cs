/*
 * Builds the named-pipe host for a service type at construction; the base class opens and closes
 * it.
 */
using System;
using System.ServiceModel;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Lib.NamedPipe
{
	public class Server : Lib.Server
	{
		public Server( Type type, ICommunicationParameter parameter )
		{
			this.ServiceHost = Services.CreateServiceHost( type, parameter );
		}
	}
}
