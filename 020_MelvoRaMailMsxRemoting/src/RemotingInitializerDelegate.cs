using System;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace MelvoRa.Mail.Msx.Remoting
{
    /// <summary>
    /// This class simplifies the implementation of IRemotingInitializer.
    /// </summary>
    public abstract class RemotingInitializerDelegate : IRemotingInitializer
    {
        /// <summary>
        /// This method must be implemented in derived classes and should return an IRemotingInitializer to be passed to the DriverFactory.
        /// The recommended way to implement this is to return a copy of this.
        /// </summary>
        /// <returns>The cloned Remoting Initializer.</returns>
        public abstract IRemotingInitializer Clone();

        /// <summary>
        /// Contructor that simply remembers the parent initializer.
        /// </summary>
        protected RemotingInitializerDelegate(IRemotingInitializer parent)
        {
            // Every member except Clone forwards to this object, so all changes land in the parent
            // and all delegates sharing one parent see them.
            Parent = parent;
        }

        /// <summary>
        /// This property allows access to the parent initializer.
        /// </summary>
        protected IRemotingInitializer Parent { get; }

        /// <summary>
        /// This method is used to set a custom proxy.
        /// </summary>
        /// <param name="address">The URI of the proxy.</param>
        /// <param name="bypassLocal">Indicates if the proxy should be used for local requests.</param>
        public void SetProxy(string address, bool bypassLocal)
        {
            // Forwards unchanged; any parsing or validation happens in the parent.
            Parent.SetProxy(address, bypassLocal);
        }

        /// <summary>
        /// This method is used to set a custom proxy.
        /// </summary>
        /// <param name="address">The URI of the proxy.</param>
        /// <param name="bypassLocal">Indicates if the proxy should be used for local requests.</param>
        public void SetProxy(Uri address, bool bypassLocal)
        {
            Parent.SetProxy(address, bypassLocal);
        }

        /// <summary>
        /// This method is used to set the OS' proxy info.
        /// </summary>
        public void SetSystemProxy()
        {
            Parent.SetSystemProxy();
        }

        /// <summary>
        /// The address of the server.
        /// </summary>
        public string Url
        {
            // Reads and writes reach the parent directly, so this class keeps no state of its own.
            get => Parent.Url;
            set => Parent.Url = value;
        }

        /// <summary>
        /// The Timeout in millisec.
        /// </summary>
        public int Timeout
        {
            // Timeout and TimeoutSeconds both write to the parent, so whichever is set last wins.
            get => Parent.Timeout;
            set => Parent.Timeout = value;
        }

        /// <summary>
        /// The timeout in seconds.
        /// </summary>
        public int TimeoutSeconds
        {
            get => Parent.TimeoutSeconds;
            set => Parent.TimeoutSeconds = value;
        }

        /// <summary>
        /// The User Agent String to be sent.
        /// </summary>
        public string UserAgent
        {
            get => Parent.UserAgent;
            set => Parent.UserAgent = value;
        }


        /// <summary>
        /// Forwarded like the others, so the parent's default applies until this is set.
        /// </summary>
        public string TenantId
        {
            get => Parent.TenantId;
            set => Parent.TenantId = value;
        }

        /// <summary>
        /// This method is used to add a custom header.
        /// </summary>
        /// <param name="key">The key to be added.</param>
        /// <param name="val">The Value to be added.</param>
        public void AddCustomHeader(string key, string val)
        {
            // The parent's rules for duplicate keys apply here too.
            Parent.AddCustomHeader(key, val);
        }

        /// <summary>
        /// This method returns all the keys in the custom headers dictionary.
        /// </summary>
        /// <returns>The keys.</returns>
        public string[] GetCustomHeaderKeys()
        {
            // Returns the parent's array, with whatever copy behaviour the parent gives it.
            return Parent.GetCustomHeaderKeys();
        }

        /// <summary>
        /// This method returns the custom header for the given key or null if not in the dictionary.
        /// </summary>
        /// <param name="key">The key to search for.</param>
        /// <returns>The value for the key.</returns>
        public string GetCustomHeaderValue(string key)
        {
            return Parent.GetCustomHeaderValue(key);
        }

        /// <summary>
        /// The credentials for the remoting stuff.
        /// </summary>
        public NetworkCredential Credentials
        {
            get => Parent.Credentials;
            set => Parent.Credentials = value;
        }

        /// <summary>
        /// This method creates the binding for the remoting client.
        /// </summary>
        /// <returns>The binding.</returns>
        public Binding CreateBinding()
        {
            // A new binding is built from the parent's current settings on every call.
            return Parent.CreateBinding();
        }

        /// <summary>
        /// This method creates the endpoint for the remoting client.
        /// </summary>
        public EndpointAddress CreateEndpoint()
        {
            return Parent.CreateEndpoint();
        }
    }
}
