// Messages and client of the RemoteProcess service (RemoteProcess.cs): a mail goes in, one result per mail written comes back.
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace MelvoRa.Mail.Msx.Remoting.Internal
{
    /// <summary>
    /// Sender, recipients and file name of one mail; the same type comes back inside each
    /// EmailResult beside its Report text.
    /// </summary>
    public class Email
    {
        public string Sender { get; set; }
        public string[] Recipients { get; set; }
        public string Filename { get; set; }
    }

    public class EmailResult
    {
        public Email Email { get; set; }
        public string Report { get; set; }
    }

    /// <summary>
    /// WrapperName and WrapperNamespace fix the body wrapper element, and the Order values put
    /// Email before OutputDirectory inside it.
    /// </summary>
    [MessageContract(WrapperName = "ProcessMimeMail", WrapperNamespace = "http://de.tellavel.com/RemoteProcess/")]
    public class ProcessMimeMailRequest
    {
        [MessageBodyMember(Order = 0)] public Email Email;
        [MessageBodyMember(Order = 1)] public string OutputDirectory;
    }

    [MessageContract(WrapperName = "ProcessMimeMailResponse", WrapperNamespace = "http://de.tellavel.com/RemoteProcess/")]
    public class ProcessMimeMailResponse
    {
        [MessageBodyMember(Order = 0)] public EmailResult[] Emails;
    }

    /// <summary>
    /// The RemoteProcess member is implemented explicitly and forwards to the channel; the public
    /// overload builds the request from its two arguments.
    /// </summary>
    internal class RemoteProcessClient : ClientBase<RemoteProcess>, RemoteProcess
    {
        public RemoteProcessClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        ProcessMimeMailResponse RemoteProcess.ProcessMimeMail(ProcessMimeMailRequest request)
        {
            return Channel.ProcessMimeMail(request);
        }

        public EmailResult[] ProcessMimeMail(Email email, string outputDirectory)
        {
            var inValue = new ProcessMimeMailRequest { Email = email, OutputDirectory = outputDirectory };
            // The cast is needed because the explicit implementation is reachable only through the
            // interface; the reply's Emails array is returned as it comes.
            return ((RemoteProcess)this).ProcessMimeMail(inValue).Emails;
        }
    }
}
