/*
 * Asks the configured bridgehead server, through a remoting client created for the user's email,
 * for that user's location list. It returns the LocationKey of each entry. Both resolve methods
 * give the same result. The listed remoting, SOAP and web errors are logged and turned into an
 * empty array, and any other exception propagates.
 */
using System;
using System.Linq;
using System.ServiceModel;
using MelvoRa.Gemini;
using MelvoRa.Mail.Msx.Remoting;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.AllowedLocationResolvers;

public class RemotingAllowedLocationsResolver : AllowedLocationsResolverBase
{
    /// <summary>
    /// This field is a snapshot taken at construction, so a later change to the bridgehead setting
    /// does not reach an existing instance.
    /// </summary>
    private readonly RemotingConfiguration _remotingConfiguration;
    private readonly ILogger<RemotingAllowedLocationsResolver> _logger;
    private readonly IRemotingClientFactory _remotingClientFactory;

    public RemotingAllowedLocationsResolver(ILogger<RemotingAllowedLocationsResolver> logger, IControllerServicesAccessChecker controllerServicesAccessChecker, IRemotingClientFactory remotingClientFactory, IOptionsMonitor<RemotingConfiguration> remotingConfiguration)
        : base(logger, controllerServicesAccessChecker)
    {
        _logger = logger;
        _remotingClientFactory = remotingClientFactory;
        _remotingConfiguration = remotingConfiguration.CurrentValue;
    }

    public override string[] ResolveAllowedLocations(User user)
    {
        // This resolver identifies the user by Email, while the security-context and tenant
        // resolvers use DisplayName.
        var username = user.Email;
        var server = _remotingConfiguration.BridgeHead;
        var client = _remotingClientFactory.CreateRemotingClient(server, username);
        ((IRemotingInitializer) client).TimeoutSeconds = 60;

        // An empty array from any catch block cannot be told apart from a user who has no
        // locations. EndpointNotFoundException and FaultException derive from
        // CommunicationException, so they must stay ahead of its catch.
        try
        {
            var request = client.GetLocationListForUser(username);
            var context = RemotingContextHelper.CreateContextFromXml(request);

            context.LoadEntities<TC.LocLocation>(out SellenorDBCollection<TC.LocLocation> locationList);

            // The result holds LocationKey values, not the ObjectID strings produced by the base
            // class helpers.
            var locations = locationList.Select(location => location.LocationKey).ToArray();

            _logger.LogDebug("Found {LocationsFoundCount} allowed locations for user {Username}.", locations.Length, username);

            return locations;
        }
        catch (EndpointNotFoundException enfEx)
        {
            _logger.LogDebug("No server to retrieve allowed locations for user {Username}. Reason: {ExceptionMessage}", username, enfEx.Message);
            return Array.Empty<string>();
        }
        catch (FaultException faultEx)
        {
            _logger.LogDebug("FAULT error while retrieving allowed locations for user {Username}. Reason: {ExceptionMessage}", username, faultEx.Message);
            return Array.Empty<string>();
        }
        catch (CommunicationException commEx)
        {
            _logger.LogDebug("Communication error while retrieving allowed locations for user {Username}. Reason: {ExceptionMessage}", username, commEx.Message);
            return Array.Empty<string>();
        }
        catch (System.Web.Services.Protocols.SoapException soapEx)
        {
            _logger.LogDebug("SOAP error while retrieving allowed locations for user {Username}. Reason: {ExceptionMessage}", username, soapEx.Message);
            return Array.Empty<string>();
        }
        catch (System.Net.WebException webEx)
        {
            // Only the web error is logged at Information level; the other failures are logged at
            // Debug.
            _logger.LogInformation("Error while retrieving allowed locations for user {Username}. Reason: {ExceptionMessage}", username, webEx.Message);
            return Array.Empty<string>();
        }
    }

    /// <summary>
    /// There is no separate user-level rule here; the admin result is reused unchanged.
    /// </summary>
    public override string[] ResolveAllowedUserLocations(User user)
    {
        return ResolveAllowedLocations(user);
    }
}
