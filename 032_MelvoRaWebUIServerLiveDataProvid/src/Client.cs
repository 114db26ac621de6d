/*
 * Creates the client side of the ILiveData service: Initialize takes the subclass's Uri and
 * binding and builds a ChannelFactory and then a proxy from it. The getters return those stored
 * objects, which stay null until Initialize has run.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Lib
{
	public interface IClient
	{
		void Initialize( ICommunicationParameter parameter );
		ILiveData GetPipeProxy();
		ChannelFactory<ILiveData> GetPipeFactory();
	}

	public abstract class Client : IClient
	{
		protected abstract String Uri { get; }
		protected abstract Binding CreateBinding( ICommunicationParameter parameter );

		private ChannelFactory<ILiveData> _pipeFactory = null;
		private ILiveData _pipeProxy = null;

		ILiveData IClient.GetPipeProxy()
		{
			return _pipeProxy;
		}

		ChannelFactory<ILiveData> IClient.GetPipeFactory()
		{
			return _pipeFactory;
		}

		void IClient.Initialize( ICommunicationParameter parameter )
		{
			var endpoint = new EndpointAddress( Uri );

			this._pipeFactory = new ChannelFactory<ILiveData>( CreateBinding( parameter ), endpoint );
			// A second Initialize call replaces both references.
			this._pipeProxy = this._pipeFactory.CreateChannel( endpoint );
		}
	}
}
