/*
 * Builds UserIdentifier instances by taking their dependencies from the service provider on each
 * call. It hands over user persistence only when the given user is the current user, so resolved
 * location lists are saved only for that user and stay in memory for anyone else.
 */
using System;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Authentication.Persistence;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.AllowedLocationResolvers;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines;

public class UserIdentifierFactory : IUserIdentifierFactory
{
    private readonly IServiceProvider _serviceProvider;

    public UserIdentifierFactory(IServiceProvider serviceProvider)
    {
        _serviceProvider = serviceProvider;
    }

    public UserIdentifier CreateUserIdentifier(User user)
    {
        // Services are resolved from the provider on every call, not once in the constructor.
        IAllowedLocationsResolver allowedLocationsResolver = _serviceProvider.GetRequiredService<IAllowedLocationsResolver>();
        IUserPersistance userPersistance = _serviceProvider.GetRequiredService<IUserPersistance>();
        IDirectoryInitParametersFactory directoryInitParametersFactory = _serviceProvider.GetRequiredService<IDirectoryInitParametersFactory>();
        IDirectoryServicesManager directoryServicesManager = _serviceProvider.GetRequiredService<IDirectoryServicesManager>();

        ICurrentUserService currentUserService = _serviceProvider.GetRequiredService<ICurrentUserService>();
        ILogger<UserIdentifier> logger = _serviceProvider.GetRequiredService<ILogger<UserIdentifier>>();

        // The comparison is ordinal and case-sensitive; if there is no current user, the right
        // side is null, so a user whose UniqueId is also null compares equal.
        bool isCurrentUser = string.Equals(user.UniqueId, currentUserService.GetCurrentUser()?.UniqueId);
        return new UserIdentifier(user, allowedLocationsResolver, isCurrentUser ? userPersistance : null, logger, directoryInitParametersFactory, directoryServicesManager);
    }
}
