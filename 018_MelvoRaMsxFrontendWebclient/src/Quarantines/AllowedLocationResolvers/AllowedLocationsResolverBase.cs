/*
 * Defines the common base for resolvers that return the IDs of quarantine locations a user may
 * see. Subclasses supply the two resolve methods and usually feed a location collection into one
 * of two helpers. The admin helper drops locations of type 1 and 9 and keeps only those whose
 * access right allows viewing. The user helper keeps only locations flagged for both user and
 * outbound quarantine.
 */
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Data;
using Microsoft.Extensions.Logging;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.AllowedLocationResolvers;

public abstract class AllowedLocationsResolverBase : IAllowedLocationsResolver
{
    private readonly ILogger _logger;

    public abstract string[] ResolveAllowedLocations(User user);

    public abstract string[] ResolveAllowedUserLocations(User user);

    protected AllowedLocationsResolverBase(ILogger logger, IControllerServicesAccessChecker controllerServicesAccessChecker)
    {
        _logger = logger;
        ControllerServicesAccessChecker = controllerServicesAccessChecker;
    }

    protected IControllerServicesAccessChecker ControllerServicesAccessChecker { get; }

    protected string StatusDomain => "Authorization";

    /// <summary>
    /// The result holds ObjectID strings in collection order. The username is used only in the
    /// debug log.
    /// </summary>
    protected string[] ExtractAllowed4Admin(string username, SellenorDBCollection<TC.LocationBase> locations)
    {
        var allowedLocations = new List<string>();
        foreach (var location in locations)
        {
            // The type tests run first, so the access check in ViewAllowed is only made for
            // locations that pass them.
            if (!IsClerkRetroactiveLocation(location) && !IsSafeLocation(location) && ViewAllowed(location.GeminiID))
            {
                allowedLocations.Add(location.ObjectID.ToString());
            }
        }

        _logger.LogDebug("Found {LocationsFoundCount} allowed ADMIN locations for user {username}.", allowedLocations.Count, username);

        return allowedLocations.ToArray();
    }

    /// <summary>
    /// Both flags must be true, because the nodes are joined with AND. Apply narrows the passed
    /// collection itself, and the ObjectIDs are then read from that collection.
    /// </summary>
    protected string[] ExtractAllowed4User(string username, SellenorDBCollection<TC.LocationBase> locations)
    {
        var selector = new SellenorDBSelector(SellenorDBFilter.Binding.AND);
        selector.AddNode(SellenorDBFilter.F(TC.LocationBase.MemberSchema.ShowInUserQuarantine, true));
        selector.AddNode(SellenorDBFilter.F(TC.LocationBase.MemberSchema.ShowInOutboundQuarantine, true));
        locations.Apply(selector);

        return locations.Select(loc => loc.ObjectID.ToString()).ToArray();
    }

    private static bool IsSafeLocation(TC.LocationBase location)
    {
        return location.LocType == 1L;
    }

    private static bool IsClerkRetroactiveLocation(TC.LocationBase location)
    {
        return location.LocType == 9L;
    }

    /// <summary>
    /// A failed access check means deny, and a passed check with no right object means allow.
    /// Otherwise the ViewInMonitor member must be exactly 1, so a value of 0 or 2 denies.
    /// </summary>
    private bool ViewAllowed(string geminiid)
    {
        if (!ControllerServicesAccessChecker.CheckAccess(geminiid, TC.LocationBase.ClassSchema, out var right))
        {
            return false;
        }

        if (right is null)
        {
            return true;
        }

        ObjAccess.AR_LocationBase.MemberSchema.ViewInMonitor.GetData<long>(right, out long viewInMonitorRight);

        return viewInMonitorRight == 1L;
    }
}
