using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Xml;
using MelvoRa.Mail.Msx.Remoting.Internal;

namespace MelvoRa.Mail.Msx.Remoting
{
    /// <summary>
    /// This class is used to initialize a remoting client.
    /// </summary>
    internal class RemotingInitializer : IRemotingInitializer
    {
        /// <summary>
        /// Stays null until SetProxy or SetSystemProxy is called; CreateBinding then passes null as
        /// the proxy address.
        /// </summary>
        private Uri _proxyAddress;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Uri _uri;

        /// <summary>
        /// This method clones the Remote Initializer.
        /// </summary>
        /// <returns>The cloned instance.</returns>
        public IRemotingInitializer Clone()
        {
            // Credentials are copied into a new NetworkCredential so that changes on the clone do
            // not touch this instance's credential object.
            var result = new RemotingInitializer
            {
                Url = Url,
                Timeout = Timeout,
                UserAgent = UserAgent,
                TenantId = TenantId,
                Credentials = Credentials == null ? null : new NetworkCredential() { Domain = Credentials.Domain, Password = Credentials.Password, UserName = Credentials.UserName }
            };
            // The header dictionary is copied, so headers added to the clone later stay out of
            // this instance.
            result._customHeaders = new Dictionary<string, string>(_customHeaders);
            // The proxy goes through SetProxy because the proxy fields are private and the
            // initializer list cannot set them.
            result.SetProxy(_proxyAddress, _proxyByPassLocal);
            return result;
        }

        /// <summary>
        /// This method is used to set a custom proxy.
        /// </summary>
        /// <param name="address">The URI of the proxy.</param>
        /// <param name="bypassLocal">Indicates if the proxy should be used for local requests.</param>
        public void SetProxy(string address, bool bypassLocal)
        {
            // Throws UriFormatException for a malformed address and ArgumentNullException for
            // null, before any state changes.
            SetProxy(new Uri(address), bypassLocal);
        }

        /// <summary>
        /// This method is used to set a custom proxy.
        /// </summary>
        /// <param name="address">The URI of the proxy.</param>
        /// <param name="bypassLocal">Indicates if the proxy should be used for local requests.</param>
        public void SetProxy(Uri address, bool bypassLocal)
        {
            _proxyAddress = address;
            _proxyByPassLocal = bypassLocal;
        }

        /// <summary>
        /// This method is used to set the OS' proxy info.
        /// </summary>
        public void SetSystemProxy()
        {
            // Url must be set first; with a null _uri, GetProxy and IsBypassed throw.
            var wp = WebRequest.GetSystemWebProxy();
            // If the system proxy does not apply to this server, GetProxy returns the server
            // address itself.
            var bypassed = wp.IsBypassed(_uri);
            _proxyAddress = bypassed ? null : wp.GetProxy(_uri);
            _proxyByPassLocal = bypassed;
        }

        /// <summary>
        /// The address of the server.
        /// </summary>
        public string Url
        {
            // Throws NullReferenceException while no Url has been set.
            get => _uri.OriginalString;
            set => _uri = new Uri(value);
        }

        /// <summary>
        /// The Timeout in millisec.
        /// </summary>
        public int Timeout { get; set; } = 30000;

        /// <summary>
        /// The timeout in seconds.
        /// </summary>
        public int TimeoutSeconds
        {
            // Integer division drops the rest, so 1500 ms reads back as 1 second.
            get => Timeout / 1000;
            // Large values overflow int without an error, because the code is not checked;
            // 3,000,000 seconds wraps to a negative timeout.
            set => Timeout = value * 1000;
        }

        /// <summary>
        /// This method is used to add a custom header.
        /// </summary>
        /// <param name="key">The key to be added.</param>
        /// <param name="val">The Value to be added.</param>
        public void AddCustomHeader(string key, string val)
        {
            // An existing key is overwritten, so setting the same key twice keeps only the last
            // value.
            _customHeaders[key] = val;
        }

        /// <summary>
        /// This method returns all the keys in the custom headers dictionary.
        /// </summary>
        /// <returns>The keys.</returns>
        public string[] GetCustomHeaderKeys()
        {
            // The array is a snapshot; later AddCustomHeader calls do not change it.
            var result = new string[_customHeaders.Count];
            _customHeaders.Keys.CopyTo(result, 0);
            return result;
        }

        /// <summary>
        /// This method returns the custom header for the given key or null if not in the dictionary.
        /// </summary>
        /// <param name="key">The key to search for.</param>
        /// <returns>The value for the key.</returns>
        public string GetCustomHeaderValue(string key)
        {
            return _customHeaders.TryGetValue(key, out var result) ? result : null;
        }

        /// <summary>
        /// The User Agent String to be sent.
        /// </summary>
        public string UserAgent { get; set; } = string.Empty;

        /// <summary>
        /// The credentials for the remoting stuff.
        /// </summary>
        public NetworkCredential Credentials { get; set; }
        /// <summary>
        /// Defaults to "*" and is not cloned into or read by CreateBinding.
        /// </summary>
        public string TenantId { get; set; } = "*";

        /// <summary>
        /// This method creates the binding for the remoting client.
        /// </summary>
        /// <returns>The binding.</returns>
        public Binding CreateBinding()
        {
            var uri = _uri;
            var tmo = TimeSpan.FromMilliseconds(Timeout);
            // Only the scheme decides transport security; any scheme other than https, compared
            // without case, gives an unencrypted binding.
            var withSsl = uri.Scheme.Equals("https", StringComparison.InvariantCultureIgnoreCase);
            // The value is 1,073,741,824 (1 GiB). It fits in int, so each cast below keeps its
            // value.
            const long oneGiB = 1024L * 1024L * 1024L;
            var quotas = new XmlDictionaryReaderQuotas()
            {
                MaxDepth = (int)oneGiB,
                MaxStringContentLength = (int)oneGiB,
                MaxArrayLength = (int)oneGiB,
                MaxBytesPerRead = (int)oneGiB,
                MaxNameTableCharCount = (int)oneGiB,
            };

            // Transport mode is chosen only for https; with None, Basic credentials would travel
            // in clear text.
            var result = new BasicHttpBinding(withSsl ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None)
            {
                AllowCookies = true,
                MessageEncoding = WSMessageEncoding.Mtom,
                TextEncoding = Encoding.UTF8,
                MaxReceivedMessageSize = oneGiB,
                MaxBufferSize = (int)oneGiB,
                OpenTimeout = tmo,
                ReceiveTimeout = tmo,
                CloseTimeout = tmo,
                SendTimeout = tmo,
                ProxyAddress = _proxyAddress,
                BypassProxyOnLocal = _proxyByPassLocal,
                UseDefaultWebProxy = false,
                ReaderQuotas = quotas
            };

            // Basic auth is set on the binding only when credentials exist; without them the
            // binding uses the default credential type.
            if (Credentials != null)
            {
                result.Security.Transport.ClientCredentialType = System.ServiceModel.HttpClientCredentialType.Basic;
            }
            // Mono's BasicHttpBinding does not hand its reader quotas to its MTOM encoder, whose defaults refuse a string
            // (a configuration) of more than 8192 characters; the binding's elements take them.
            var binding = new CustomBinding(result) { OpenTimeout = tmo, ReceiveTimeout = tmo, CloseTimeout = tmo, SendTimeout = tmo };
            quotas.CopyTo(binding.Elements.Find<MtomMessageEncodingBindingElement>().ReaderQuotas);
            return binding;
        }

        /// <summary>
        /// This method creates the endpoint for the remoting client.
        /// </summary>
        /// <returns></returns>
        public EndpointAddress CreateEndpoint()
        {
            // Uses the same _uri as CreateBinding, so endpoint and security mode always agree.
            return new EndpointAddress(_uri);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Dictionary<string, string> _customHeaders = new Dictionary<string, string>();
        private bool _proxyByPassLocal = true;
    }
}
