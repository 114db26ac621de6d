/*
 * Attaches a fixed set of HTTP headers to every outgoing client request. The inspector builds the
 * header set once from the initializer: User-Agent, then Tenant-Id when it has a value, then any
 * custom keys whose values are not null. The behavior registers that inspector with the client
 * runtime. Before each send, the inspector copies the headers into the message's HTTP request
 * property, creating the property if it is missing.
 */
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace MelvoRa.Mail.Msx.Remoting;

/// <summary>
/// Adds a user agent information to a client endpoint.
/// </summary>
class AddCustomHeaderEndpointBehavior : IEndpointBehavior
{
    readonly AddCustomHeaderClientMessageInspector _inspector;

    internal AddCustomHeaderEndpointBehavior(IRemotingInitializer remotingInitializer)
    {
        _inspector = new AddCustomHeaderClientMessageInspector(remotingInitializer);
    }

    public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
    {
        clientRuntime.MessageInspectors.Add(_inspector);
    }

    public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
    {
    }

    public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
    {
    }

    public void Validate(ServiceEndpoint endpoint)
    {
    }

    sealed class AddCustomHeaderClientMessageInspector : IClientMessageInspector
    {
        readonly Dictionary<string, string> _customHeaders;

        internal AddCustomHeaderClientMessageInspector(IRemotingInitializer remotingInitializer)
        {
            // Values are read from the initializer only here, so requests never see later changes
            // to them.
            _customHeaders = new Dictionary<string, string>
            {
                ["User-Agent"] = remotingInitializer.UserAgent,
            };

            // A null or empty tenant id adds no Tenant-Id header at all.
            if (!string.IsNullOrEmpty(remotingInitializer.TenantId))
            {
                _customHeaders["Tenant-Id"] = remotingInitializer.TenantId;
            }

            // Custom keys are added last, so one with exactly the same name replaces User-Agent or
            // Tenant-Id. For example, keys A and B with values x and null yield only A: x.
            var headerKeys = remotingInitializer.GetCustomHeaderKeys();
            foreach (var headerKey in headerKeys)
            {
                var headerValue = remotingInitializer.GetCustomHeaderValue(headerKey);
                if (headerValue != null)
                {
                    _customHeaders[headerKey] = headerValue;
                }
            }
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            // HTTP request message properties are added in the initialization process. This can lead to cases
            // where a request doesn't have an HTTP request property present
            if (request.Properties.Count == 0 || request.Properties[HttpRequestMessageProperty.Name] == null)
            {
                // Instantiate the HTTP request header property from HttpRequestMessageProperty
                var newHttpRequestProperties = new HttpRequestMessageProperty();
                // The indexer sets each header, replacing any earlier value for that name.
                foreach (var customHeader in _customHeaders)
                {
                    newHttpRequestProperties.Headers[customHeader.Key] = customHeader.Value;
                }

                // The new property is stored under its standard name, so the HTTP transport can
                // find it.
                request.Properties.Add(HttpRequestMessageProperty.Name, newHttpRequestProperties);
            }
            else
            {
                // Use the existing HTTP request header property to add the required custom header
                foreach (var customHeader in _customHeaders)
                {
                    // The property is looked up again on each iteration, and a null result skips
                    // that header.
                    var httpRequestProperties = ((HttpRequestMessageProperty)request.Properties[HttpRequestMessageProperty.Name]);
                    if (httpRequestProperties != null)
                    {
                        // A header of the same name already on the request is overwritten rather
                        // than duplicated.
                        httpRequestProperties.Headers[customHeader.Key] = customHeader.Value;
                    }
                }
            }

            // AfterReceiveReply does nothing, so no correlation state is returned.
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }
    }
}
