/*
 * Asks a mail server over remoting for a trailer preview of a draft email, and lists the servers a
 * caller may target. GetTrailerPreview validates the request, resolves the sender and the target
 * server, and sends the draft through a remoting client. The server returns an XML database
 * string, which Extract decrypts with the all-access password. Extract then reads the single
 * response object from it and maps its single email into a TrailerPreviewResponse.
 * ExtractAttachments sorts the email's attachments into inline images and plain attachments, and
 * job names are returned only to users holding SeeForOthers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Autofac;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using MelvoRa.Msx.Frontend.Webclient.Servers;
using MelvoRa.Msx.Frontend.Webclient.TrailerDocuments.Preview;
using MelvoRa.Mail.Msx.Remoting;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Gemini.Serializer.xml;
using Microsoft.Extensions.Options;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Monitor
{
    [WCAuthorizeTenant]
    [RoutePrefix("api/tellavel/trailerpreview")]
    public class TrailerPreviewController : ApiController
    {
        private const string OperationName = "Trailer Preview";
        private const string PermissionClass = "Perm_TrailerPreview";
        private const string PermissionView = "View";
        private readonly WebClientConfiguration _webClientConfiguration;
        private readonly IValidServersService _validServersService;
        private readonly ICurrentUserService _currentUserService;
        private readonly ICurrentUserAllAccessPasswordService _allAccessPasswordService;
        private readonly IPermissionsService _permissionsService;
        private readonly IRemotingClientFactory _remotingClientFactory;

        public TrailerPreviewController(ICurrentUserService currentUserService,
            ICurrentUserAllAccessPasswordService allAccessPasswordService,
            IPermissionsService permissionsService,
            IRemotingClientFactory remotingClientFactory,
            IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
            IValidServersService validServersService)
        {
            _currentUserService = currentUserService;
            _allAccessPasswordService = allAccessPasswordService;
            _permissionsService = permissionsService;
            _remotingClientFactory = remotingClientFactory;
            // CurrentValue is read once, so this controller instance keeps the configuration it
            // was built with even if the monitored options change later.
            _webClientConfiguration = webClientConfiguration.CurrentValue;
            _validServersService = validServersService;
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetTrailerPreview), PermissionClass, Permission = PermissionView)]
        [Route("")]
        [HttpPost]
        [Swashbuckle.Swagger.Annotations.SwaggerOperation(Tags = new[] {OperationName})]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(System.Net.HttpStatusCode.Forbidden, "Not allowed to preview trailer [" + PermissionClass + ":" + PermissionView + ", Perm_TrailerPreview:SeeForOthers]")]
        public TrailerPreviewResponse GetTrailerPreview(TrailerPreviewRequest req)
        {
            // The null-conditional makes a missing request body a bad request instead of a null
            // reference exception.
            if (string.IsNullOrEmpty(req?.Recipient))
                throw new ExceptionBadRequest("No recipient was given");
            if (string.IsNullOrEmpty(req.Subject))
                throw new ExceptionBadRequest("No subject was given");

            // The list holds only the one recipient; it is joined with ";" before the remoting
            // call.
            var receiptients = new List<string> {req.Recipient};

            // At least one body is required; either the text or the HTML part may be empty on its
            // own.
            if (string.IsNullOrEmpty(req.TextData) && string.IsNullOrEmpty(req.HtmlData))
                throw new ExceptionBadRequest("No data was given at all");

            var user = _currentUserService.GetCurrentUser();
            string sender;
            if(!string.IsNullOrEmpty(req.Sender))
            {
                // A sender outside the user's own addresses is allowed only with the SeeForOthers
                // permission; otherwise the request is forbidden.
                if (!user.AllEmail.Contains(req.Sender) && !_permissionsService.IsAllowed(user, ObjAccess.Perm_TrailerPreview.ClassSchema, ObjAccess.Perm_TrailerPreview.MemberSchema.SeeForOthers))
                    throw new ExceptionForbidden("No allowed to review trailers for others.");
                sender = req.Sender;
            }
            else
            {
                // Without an explicit sender, the user's own email is used, so a user with no
                // address cannot preview at all.
                if (string.IsNullOrEmpty(user.Email))
                    throw new ExceptionBadRequest($"User {user.Username} cannot preview trailers, because he has no email address.");
                sender = user.Email; 
            }

            string server;
            if (string.IsNullOrEmpty(req.ServerName))
            {
                // With no server named, a multi-tenant setup takes the first entry of the valid
                // server list, and a single-tenant setup uses the configured bridgehead.
                if (_webClientConfiguration.MultiTenant)
                {
                    var validServers = _validServersService.GetValidServers();
                    if (validServers.Count == 0)
                        throw new ExceptionBadRequest("No server found for Trailer preview");
                    server = validServers.Entities[0].Name;
                }
                else
                {
                    server = _webClientConfiguration.RemotingConfiguration.BridgeHead;
                }
            }
            else
            {
                // The name must match exactly one valid server; the requested string itself, which
                // may be a display name or an IP address, is what gets passed on to the remoting
                // client.
                CheckAllowedServers(req.ServerName);
                server = req.ServerName;
            }

            var remotingClient = _remotingClientFactory.CreateRemotingClient(server, user.Username);

            // Set before the call so the preview request waits up to 60 seconds.
            remotingClient.TimeoutSeconds = 60;
            var result = remotingClient.TrailerPreview(sender, string.Join(";", receiptients), req.Subject, req.TextData, req.HtmlData);
            // A null result from the server is reported as the email having been deleted.
            if (result == null)
                throw new ExceptionNotFound($"Email to {req.Recipient} has been deleted.");
            // A missing ShowAttachments flag means plain attachments are left out.
            return Extract(server, result, req.ShowAttachments ?? false);
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetValidServers), PermissionClass, Permission = PermissionView)]
        [Route("servers")]
        [HttpGet]
        [Swashbuckle.Swagger.Annotations.SwaggerOperation(Tags = new[] {OperationName})]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(System.Net.HttpStatusCode.Forbidden, "Not allowed to get servers to preview trailer [" + PermissionClass + ":" + PermissionView + ", Perm_TrailerPreview:SeeForOthers]")]
        public Server.List GetValidServers()
        {
            return _validServersService.GetValidServers();
        }

        private void CheckAllowedServers(string servername)
        {

            // A server matches if its display name, name or IP address equals the input. If one
            // server's display name equals another server's name, the count is 2 and the name is
            // rejected as ambiguous.
            var matchingServers = _validServersService.GetValidServers().Entities.Where(s => s.DisplayName == servername || s.Name == servername || s.IPAddress == servername);

            var resultCount = matchingServers.Count();
            if (resultCount != 1)
                throw new ExceptionBadRequest($"Unknown or ambiguous server name '{servername}'");
        }

        private TrailerPreviewResponse Extract(string server, string xmlDatabase, bool showAttachments)
        {
            // The schema must be registered and the crypt engine set before Open, because the
            // database content is decrypted with the current user's all-access password.
            var db = new SellenorDBDatabaseXML(xmlDatabase);
            TC.Root.RegisterSchema(db.SchemaSet);
            var allAccessPassword = _allAccessPasswordService.GetAllAccessPassword();
            db.CryptEngine = new SellenorDBCryptPassword(allAccessPassword);
            db.Open();
            var context = db.CreateContext();
            context.CacheAllSchemata();

            // If no single TrailerPreview_Response instance can be read, the failure is treated as
            // a server error rather than a client error.
            if (!context.TryGetSingleInstance(out TC.TrailerPreview_Response response))
                throw new ExceptionServerError($"Server {server} did not send a valid response");

            // The server's report is attached as details, so the caller can see why the preview
            // failed.
            if (!response.Successful)
                throw new ExceptionBadRequest("Preview failed") {Details = response.Report};

            var emails = response.Emails;
            // No email in the result means processing removed it. More than one, for example 3,
            // yields "3 emails in result" because a split is not supported.
            if (emails.Count == 0)
                throw new ExceptionNotFound($"Email was deleted by action") { Details = response.Report };
            if (emails.Count > 1)
                throw new ExceptionBadRequest($"{emails.Count} emails in result. Split is not allowed.") { Details = response.Report };

            var mail = emails[0];
            var preview = new TrailerPreviewResponse
            {
                Subject = mail.Subject,
                HtmlData = mail.HtmlBody,
                TextData = mail.TextBody,
                JobNames = null
            };
            
            // JobNames stays null unless the email lists at least one job and the user holds
            // SeeForOthers.
            var user = _currentUserService.GetCurrentUser();
            if (mail.JobNames.Count > 0 && _permissionsService.IsAllowed(user, ObjAccess.Perm_TrailerPreview.ClassSchema, ObjAccess.Perm_TrailerPreview.MemberSchema.SeeForOthers))
                preview.JobNames = mail.JobNames.AsArray();

            ExtractAttachments(preview, mail, showAttachments);
            return preview;
        }


        private void ExtractAttachments(TrailerPreviewResponse response, TC.TrailerPreview_Email email, bool showAttachments)
        {
            foreach (var attachment in email.Attachments)
            {
                // An attachment without a content id is a plain attachment and is added only when
                // showAttachments is true. One with a content id is always added as an inline
                // image, whatever the flag says.
                if (string.IsNullOrEmpty(attachment.ContentId))
                {
                    if (showAttachments)
                    {
                        var a = new MelvoRa.Msx.Frontend.Webclient.TrailerDocuments.Preview.Attachment(attachment.Name, attachment.ContentType, attachment.Data);
                        response.AddAttachment(a);
                    }
                }
                else
                {
                    var image = new Image(attachment.ContentId, attachment.ContentType, attachment.Data);
                    response.AddImage(image);
                }
            }
        }
    }
}
