using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Text;
using MelvoRa.Mail.Msx.Remoting.Internal;

namespace MelvoRa.Mail.Msx.Remoting
{
    /// <summary>
    /// This class allows to process (almost) raw MIME messages.
    /// </summary>
    public class RmtProcClient : RemotingInitializerDelegate
    {
        /// <summary>
        /// The constructor does nothing but to create the parent initializer that is needed to create the binding and the endpoint.
        /// </summary>
        public RmtProcClient() : base(new RemotingInitializer())
        {
        }

        /// <summary>
        /// Internal shortcut to created the client.
        /// </summary>
        private RmtProc MyClient => new RmtProc(Parent);

        /// <summary>
        /// This method sends an e-mail to the webservice and converts the results.
        /// </summary>
        /// <param name="inMail">The e-mail to be processed.</param>
        /// <param name="outputDirectory">The output directory.</param>
        /// <returns>The array of email results.</returns>
        public EmailResult[] ProcessMimeMail(Email inMail, string outputDirectory)
        {
            // A new service client is built on every call, so settings changed between calls
            // always take effect.
            var client = MyClient;
            try
            {
                var result = client.ProcessMimeMail(inMail.Internal, outputDirectory);
                client.Close();
                return EmailResult.Convert(result);
            }
            catch
            {
                client.Abort();
                throw;
            }
        }

        /// <summary>
        /// This method returns a copy of the parent initializer.
        /// </summary>
        /// <returns>The cloned Remoting Initializer.</returns>
        public override IRemotingInitializer Clone()
        {
            // Returns a clone of the parent rather than of this client, so the result is a plain
            // initializer and not an RmtProcClient.
            return Parent.Clone();
        }

        /// <summary>
        /// This class calls the web service that processes the mail.
        /// </summary>
        private sealed class RmtProc : RemoteProcessClient
        {
            /// <summary>
            /// This constructor sets up the web service.
            /// </summary>
            /// <param name="init">The remoting initializer for creating binding and endpoint.</param>
            public RmtProc(IRemotingInitializer init)
                : base(init.CreateBinding(), init.CreateEndpoint())
            {
                // Without credentials the username and password stay unset and are concatenated as
                // such in the Authorization header below.
                if (init.Credentials != null)
                {
                    ClientCredentials.UserName.UserName = init.Credentials.UserName;
                    ClientCredentials.UserName.Password = init.Credentials.Password;
                }
                // The server certificate must chain to a trusted root.
                ClientCredentials.ServiceCertificate.Authentication.CertificateValidationMode = System.ServiceModel.Security.X509CertificateValidationMode.ChainTrust;
            }

            /// <summary>
            /// This method sends an e-mail to the webservice then returns the results.
            /// </summary>
            /// <param name="email">The e-mail to be processed.</param>
            /// <param name="outputDirectory">The output directory. The service could possibly own a different directory.</param>
            /// <returns>The array of email results. There might be one result per e-mail address or one for any recipient. This heavily depends on the Webservice... </returns>
            public new Internal.EmailResult[] ProcessMimeMail(Internal.Email email, string outputDirectory)
            {
                // The scope makes OperationContext.Current refer to this channel, so the header
                // properties below go with this call only.
                using (new OperationContextScope(InnerChannel))
                {
                    var httpRequestProperty = new HttpRequestMessageProperty();
                    // The header is built by hand as Base64 of "user:password" in ASCII;
                    // characters outside ASCII turn into '?'.
                    httpRequestProperty.Headers[HttpRequestHeader.Authorization] = "Basic " + System.Convert.ToBase64String(
                        new System.Text.ASCIIEncoding().GetBytes(
                        ClientCredentials.UserName.UserName+ ":" +
                        ClientCredentials.UserName.Password));
                    // The outgoing request property sets the Authorization header on the HTTP
                    // request itself, next to the binding's own credential handling.
                    OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;
                    // The call has to stay inside the using block, or the message properties are
                    // lost.
                    return base.ProcessMimeMail(email, outputDirectory);
                }
            }

        }

    }

}
