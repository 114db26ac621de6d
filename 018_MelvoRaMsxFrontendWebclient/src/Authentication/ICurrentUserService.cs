/*
 * Gets the current user, implicitly or from given session data, or checks whether one exists.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    public interface ICurrentUserService
    {
        User GetCurrentUser();
        User GetCurrentUser(SessionData session);
        bool HasCurrentUser();
    }
}
