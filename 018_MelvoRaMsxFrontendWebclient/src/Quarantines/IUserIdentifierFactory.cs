/*
 * Builds a UserIdentifier from an authenticated User, in the form the quarantine database calls
 * take.
 */
using MelvoRa.Msx.Frontend.Webclient.Authentication;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines;

public interface IUserIdentifierFactory
{
    UserIdentifier CreateUserIdentifier(User user);
}
