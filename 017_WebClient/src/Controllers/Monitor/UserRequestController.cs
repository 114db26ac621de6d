/*
 * Turns a user request link, given as a version and an id, into a decoded request and runs it,
 * returning that request's own HTTP response. Decoding happens first, so a signed-in user is
 * demanded only when the decoded request needs authentication, and in multi-tenant mode that
 * user's token type must also be allowed.
 */
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.ExceptionHandling;

using Microsoft.Extensions.Options;

using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.UserRequests;

using static ObjAccess.Root;

using Swashbuckle.Swagger.Annotations;

using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Monitor
{
    [RoutePrefix("api/tellavel/userrequest")]
    public class UserRequestController : ApiController
    {
        #region private fields
        /// <summary>
        /// A flags value tested with HasFlag below, so adding a type here widens which callers may
        /// run authenticated requests in multi-tenant mode.
        /// </summary>
        private const TokenType AllowedTokenTypes = TokenType.Tenant;
        private const string SwaggerDisplayName = "User request";

        private readonly ICurrentUserService _currentUserService;
        private readonly IUserRequestDecoder _userRequestDecoder;
        private readonly WebClientConfiguration _webClientConfiguration;
        #endregion

        #region ctor
        public UserRequestController(
            ICurrentUserService currentUserService,
            IUserRequestDecoder userRequestDecoder,
            IOptionsMonitor<WebClientConfiguration> webClientConfiguration
        )
        {
            _currentUserService = currentUserService;
            _userRequestDecoder = userRequestDecoder;
            // CurrentValue is read once here, so this instance keeps that snapshot even if the
            // options change later.
            _webClientConfiguration = webClientConfiguration.CurrentValue;
        }
        #endregion

        #region endpoint methods
        /// <summary>
        /// Optional authorization lets anonymous callers reach the endpoint; the method itself
        /// decides whether a user is needed.
        /// </summary>
        [WCAuthorizeOptional]
        [Route("")]
        [HttpGet]
        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Found, "Request is for authorized user only; must login")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "Request cannot be processed")]
        public HttpResponseMessage UnauthorizedRequest(long ver, string id)
        {
            DecryptedData decodedData = _userRequestDecoder.DecodeRequest(ver, id, this.Request.GetBaseUri());
            if (decodedData.NeedsAuthentication())
            {
                if (!_currentUserService.HasCurrentUser())
                {
                    throw new ExceptionUnauthorized("Request processing needs authentication");
                }

                var tokenType = _currentUserService.GetCurrentUser().GetTokenType();
                // HasFlag passes when every bit of the caller's token type is set in
                // AllowedTokenTypes; single-tenant setups skip this check entirely.
                if (_webClientConfiguration.MultiTenant && !AllowedTokenTypes.HasFlag(tokenType))
                {
                    throw new ExceptionBadTokenType(tokenType, AllowedTokenTypes);
                }
            }

            return decodedData.Execute();
        }
        #endregion
    }
}
