/*
 * Client for the local named pipe: the address is the fixed pipe URI and the binding comes from
 * the NamedPipe Services class.
 */
using System;
using System.ServiceModel.Channels;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Lib.NamedPipe
{
	public class Client : Lib.Client
	{
		protected override string Uri => NamedPipe.Services.Strings.PipeFulluri;
		protected override Binding CreateBinding( ICommunicationParameter parameter )
		{
			return NamedPipe.Services.CreateBinding( parameter );
		}
	}
}
