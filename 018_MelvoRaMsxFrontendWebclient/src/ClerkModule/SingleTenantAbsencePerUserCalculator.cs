/*
 * Returns the configured maximum number of absences per user, but only for callers holding a
 * single-type token. Every other token type throws.
 */
using Clerk;
using Clerk.Poco;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Resolver;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Directory;
using ExceptionNotFound = MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionNotFound;
using ExceptionNotImplemented = MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionNotImplemented;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using ObjAccess;
using static ObjAccess.Root;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule
{
    /// <summary>
    /// singletenant implementation of <see cref="IAbsencePerUserCalculator"/>
    /// </summary>
    public class SingleTenantAbsencePerUserCalculator : IAbsencePerUserCalculator
    {
        private readonly ICurrentUserService _currentUserService;
        private readonly WebClientConfiguration _webClientConfiguration;

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleTenantAbsencePerUserCalculator"/> class.
        /// </summary>
        /// <param name="currentUserService"></param>
        /// <param name="webclientConfiguration"></param>
        public SingleTenantAbsencePerUserCalculator(
            ICurrentUserService currentUserService,
            IOptionsMonitor<WebClientConfiguration> webclientConfiguration)
        {
            _currentUserService = currentUserService;
            // CurrentValue is read once, here, so configuration changes made later are not seen by
            // this instance.
            _webClientConfiguration = webclientConfiguration.CurrentValue;
        }

        /// <inheritdoc />
        public long MaxAbsencePerUser()
        {
            var currentUser = _currentUserService.GetCurrentUser();

            // Single returns MaxAbsencesPerUser from the clerk configuration. Master, Tenant,
            // Config and Server throw ExceptionBadTokenType naming Single as the expected type.
            // Any other value throws ExceptionNotImplemented.
            return currentUser.TokenType switch
            {
                TokenType.Single => _webClientConfiguration.ClerkConfiguration.MaxAbsencesPerUser,
                TokenType.Master or TokenType.Tenant or TokenType.Config or TokenType.Server => throw new ExceptionBadTokenType(currentUser.TokenType, TokenType.Single),
                _ => throw new ExceptionNotImplemented($"Token type '{currentUser.TokenType}' is not implemented"),
            };
        }
    }
}
