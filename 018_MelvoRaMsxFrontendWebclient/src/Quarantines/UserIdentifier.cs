/*
 * Wraps an authenticated User with the views the quarantine code needs: a display name, the user's
 * addresses, and an extended address list that adds the main addresses of the user's directory
 * groups. It also lazily resolves the user's admin and user location lists. Each location list is
 * worked out once, when the User still holds null. It is stored on the User, saved through
 * persistence when that is supplied, and logged with its count. The group-address list is cached
 * in a field after its first directory query.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Authentication.Persistence;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.AllowedLocationResolvers;
using Microsoft.Extensions.Logging;
using User = MelvoRa.Msx.Frontend.Webclient.Authentication.User;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines;

public class UserIdentifier
{
    private readonly IAllowedLocationsResolver _allowedLocationsResolver;
    private readonly ILogger<UserIdentifier> _logger;
    private readonly IDirectoryInitParametersFactory _directoryInitParametersFactory;
    private readonly IDirectoryServicesManager _directoryServicesManager;
    private readonly User _user;
    private readonly IUserPersistance? _userPersistance;


    /// <summary>
    /// Holds the cached result of Identifiers4View; it is hidden from debugger views.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    private string[]? _identifiers4View;
    /// <summary>
    /// Separate locks, so resolving admin locations and resolving user locations do not wait on
    /// each other.
    /// </summary>
    private readonly object _allowedLocationResolveLock = new();
    private readonly object _allowedUserLocationResolveLock = new();

    public UserIdentifier(User user, 
        IAllowedLocationsResolver allowedLocationsResolver, 
        IUserPersistance? userPersistance, 
        ILogger<UserIdentifier> logger, 
        IDirectoryInitParametersFactory directoryInitParametersFactory, 
        IDirectoryServicesManager directoryServicesManager)
    {
        DisplayName = user.DisplayName;
        // A snapshot of the user's addresses taken at construction.
        Identifiers = user.AllEmail.ToArray();

        _user = user;
        _allowedLocationsResolver = allowedLocationsResolver;
        _userPersistance = userPersistance;
        _logger = logger;
        _directoryInitParametersFactory = directoryInitParametersFactory;
        _directoryServicesManager = directoryServicesManager;
    }

    public string DisplayName { get; }
    public string[] Identifiers { get; }

    public string[] Identifiers4View
    {
        get
        {
            // Once built, the array is returned as is, so later group changes in the directory are
            // not seen by this instance.
            if (_identifiers4View != null) return _identifiers4View;
            IAccessDirectory accessDirectory = DirectoryServices.GetDirectory(_directoryInitParametersFactory.ByTenantId(_user.OwnerId, _user.OwnerType));

            IAdditionalParameters? additionalParameters = _directoryServicesManager.GetAdditionalParameters(_user);
            // Groups without a main address are dropped, so only real addresses join the list.
            IEnumerable<string> groupEmails = accessDirectory.GetGroupsByUserIdentifier(_user.UniqueId, additionalParameters)
                .Where(g => !string.IsNullOrEmpty(g.MainEmailAddress))
                .Select(g => g.MainEmailAddress!);

            // The default comparer is case-sensitive, so "A@x" and "a@x" both stay in the result.
            HashSet<string> allEmails = new(Identifiers);
            allEmails.UnionWith(_user.AllEmail);
            allEmails.UnionWith(groupEmails);

            _identifiers4View = allEmails.ToArray();
            return _identifiers4View;
        }
    }

    public string[] AllowedLocations
    {
        get
        {
            lock (_allowedLocationResolveLock)
            {
                // Only null triggers resolution; an empty array counts as already resolved and is
                // returned as is.
                if (_user.AllowedLocations == null)
                {
                    _user.AllowedLocations = _allowedLocationsResolver.ResolveAllowedLocations(_user);
                    // Persistence is present only when the factory built this for the current
                    // user; without it, the result lives only on this User object.
                    _userPersistance?.UpdateExistingUser(_user);
                    _logger.LogInformation("User '{Username}' has access to {AllowedLocationsCount} ADMIN locations.", _user.Username, _user.AllowedLocations.Length);
                }
            }

            // Read after the lock is released; the value is no longer null once the block above
            // has run.
            return _user.AllowedLocations;
        }
    }

    public string[] AllowedUserLocations
    {
        get
        {
            lock (_allowedUserLocationResolveLock)
            {
                if (_user.AllowedUserLocations == null)
                {
                    // Same scheme as AllowedLocations, but it resolves user-level locations
                    // through the resolver's other method.
                    _user.AllowedUserLocations = _allowedLocationsResolver.ResolveAllowedUserLocations(_user);
                    _userPersistance?.UpdateExistingUser(_user);
                    _logger.LogInformation("User '{Username}' has access to {AllowedLocationsCount} USER locations.", _user.Username, _user.AllowedUserLocations.Length);
                }
            }

            return _user.AllowedUserLocations;
        }
    }
}
