/*
 * Maps a user to two string arrays of location identifiers: all allowed locations and the allowed
 * user locations.
 */
using MelvoRa.Msx.Frontend.Webclient.Authentication;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.AllowedLocationResolvers
{
    public interface IAllowedLocationsResolver
    {
        string[] ResolveAllowedLocations(User user);

        string[] ResolveAllowedUserLocations(User user);
    }
}
