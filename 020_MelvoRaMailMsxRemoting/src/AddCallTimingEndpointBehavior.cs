/*
 * Measures how long each client call takes. The behavior creates one inspector and registers it
 * with the client runtime. Before each request the inspector restarts a stopwatch, and when the
 * reply arrives it stops the stopwatch. It then passes the elapsed milliseconds to
 * MethodTimeLogger.
 */
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using MelvoRa.Mail.Msx.Remoting.Diagnostics;

namespace MelvoRa.Mail.Msx.Remoting;

/// <summary>
/// Adds timing inspector to a client endpoint.
/// </summary>
class AddCallTimingEndpointBehavior : IEndpointBehavior
{
    readonly AddCallTimingClientMessageInspector _inspector;

    internal AddCallTimingEndpointBehavior()
    {
        _inspector = new AddCallTimingClientMessageInspector();
    }

    public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
    {
        clientRuntime.MessageInspectors.Add(_inspector);
    }

    public void Validate(ServiceEndpoint endpoint)
    {
    }

    public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
    {
    }

    public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
    {
    }

    sealed class AddCallTimingClientMessageInspector : IClientMessageInspector
    {
        /// <summary>
        /// There is one stopwatch per inspector, so the logged time runs from the latest
        /// BeforeSendRequest to the next AfterReceiveReply.
        /// </summary>
        Stopwatch _stopwatch = new Stopwatch();

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            _stopwatch.Restart();

            // No correlation state is needed because the timing lives in the stopwatch field.
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            _stopwatch.Stop();

            // The logged method is always AfterReceiveReply, whichever operation was called.
            MethodTimeLogger.Log(GetType().GetMethod("AfterReceiveReply"), _stopwatch.ElapsedMilliseconds);
        }
    }
}
