using IO  = System.IO;
using NET = System.Net;
using Red = System.Reflection;
using SC  = System.Collections;
using Sec = System.Security;
using SH  = System.ServiceModel.Channels;
using SMT = System.ServiceModel.Description;
using Serv = System.ServiceModel;
using S = System;

namespace MelvoRa.Mail.Msx.Remoting.Internal {

//-----------------------------------------------------------------------------

[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
[Serv.ServiceContract(Namespace = "http://de.tellavel.com/RemoteProcess/", ConfigurationName = "MelvoRa.Mail.Msx.Remoting.Internal.RemoteProcess")]
internal interface RemoteProcess {
   [Serv.OperationContract(Action = "http://de.tellavel.com/RemoteProcess/ProcessMimeMail", ReplyAction = "*")]
   [Serv.XmlSerializerFormat]
   [return: Serv.MessageParameter(Name = "Emails")]
   ProcessMimeMailResponse ProcessMimeMail(ProcessMimeMailRequest request);
}

//-----------------------------------------------------------------------------

} // NS MelvoRa.Mail.Msx.Remoting.Internal
