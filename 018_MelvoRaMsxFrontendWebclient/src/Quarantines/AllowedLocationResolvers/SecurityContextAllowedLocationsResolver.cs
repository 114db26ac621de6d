/*
 * Fetches every LocationBase configuration entity from the bridgehead server through a remoting
 * client created for the user's DisplayName. It then filters the entities with the base class
 * admin helper or user helper. Both public methods share one fetch routine and differ only in the
 * filter they pass in. The caught remoting, SOAP and web errors yield an empty array after
 * logging, with the exception attached to the log entry.
 */
using System;
using System.Net;
using System.ServiceModel;
using MelvoRa.Gemini;
using MelvoRa.Mail.Msx.Remoting;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using SoapException = System.Web.Services.Protocols.SoapException;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.AllowedLocationResolvers;

public class SecurityContextAllowedLocationsResolver : AllowedLocationsResolverBase
{
    /// <summary>
    /// This field is a snapshot taken at construction, so later configuration changes do not reach
    /// this instance.
    /// </summary>
    private readonly RemotingConfiguration _remotingConfiguration;
    private readonly ILogger<SecurityContextAllowedLocationsResolver> _logger;
    private readonly IRemotingClientFactory _remotingClientFactory;

    public SecurityContextAllowedLocationsResolver(ILogger<SecurityContextAllowedLocationsResolver> logger, IControllerServicesAccessChecker controllerServicesAccessChecker, IRemotingClientFactory remotingClientFactory, IOptionsMonitor<RemotingConfiguration> remotingConfiguration)
        : base(logger, controllerServicesAccessChecker)
    {
        _logger = logger;
        _remotingClientFactory = remotingClientFactory;
        _remotingConfiguration = remotingConfiguration.CurrentValue;
    }

    /// <summary>
    /// The extract delegate decides which locations survive; this method only fetches the locations
    /// and handles failures.
    /// </summary>
    private string[] GetLocationsAndExtract(User user, Func<string, SellenorDBCollection<TC.LocationBase>, string[]> extractMethod)
    {
        // DisplayName names both the remoting client and the user in logs.
        var username = user.DisplayName;
        var server = _remotingConfiguration.BridgeHead;
        var client = _remotingClientFactory.CreateRemotingClient(server, username);
        ((IRemotingInitializer) client).TimeoutSeconds = 60;

        try
        {
            // The request is for the whole LocationBase schema with no server-side narrowing, and
            // all filtering happens locally in the extract step.
            var request = client.ConfigEntitiesGetBySchema(TC.LocationBase.ClassSchema.ClassName, null, null, 0);
            var context = RemotingContextHelper.CreateContextFromXml(request);

            context.LoadEntities<TC.LocationBase>(out SellenorDBCollection<TC.LocationBase> locationList);

            // The extract step runs inside the try block, so exceptions of the caught types thrown
            // during its access checks also become an empty result.
            return extractMethod(username, locationList);
        }
        catch (EndpointNotFoundException enfEx)
        {
            // Each catch passes the exception object to the logger, so its stack trace is recorded
            // along with the message.
            _logger.LogDebug(enfEx, "No server to retrieve locations from. Reason: {ExceptionMessage}", enfEx.Message);
            return Array.Empty<string>();
        }
        catch (FaultException faultEx)
        {
            _logger.LogDebug(faultEx, "FAULT error while retrieving allowed locations for user {Username}. Reason: {ExceptionMessage}", username, faultEx.Message);
            return Array.Empty<string>();
        }
        catch (CommunicationException commEx)
        {
            _logger.LogDebug(commEx, "Communication error while retrieving locations from server {Server}. Reason: {ExceptionMessage}", server, commEx.Message);
            return Array.Empty<string>();
        }
        catch (SoapException soapEx)
        {
            _logger.LogDebug(soapEx, "SOAP error while retrieving allowed locations from server {Server}. Reason: {ExceptionMessage}", server, soapEx.Message);
            return Array.Empty<string>();
        }
        catch (WebException webEx)
        {
            _logger.LogInformation(webEx, "Error while retrieving allowed locations from server {Server}. Reason: {ExceptionMessage}", server, webEx.Message);
            return Array.Empty<string>();
        }
    }

    /// <summary>
    /// The admin filter excludes location types 1 and 9 and requires view access.
    /// </summary>
    public override string[] ResolveAllowedLocations(User user)
    {
        return GetLocationsAndExtract(user, ExtractAllowed4Admin);
    }

    /// <summary>
    /// The user filter keeps only locations shown in both user and outbound quarantine.
    /// </summary>
    public override string[] ResolveAllowedUserLocations(User user)
    {
        return GetLocationsAndExtract(user, ExtractAllowed4User);
    }
}
