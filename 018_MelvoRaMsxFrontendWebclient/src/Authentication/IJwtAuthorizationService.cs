/*
 * Accepts an already validated token, logs in with a consent flag and returns the current user
 * asynchronously.
 */
using MelvoRa.Msx.Directory;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    public interface IJwtAuthorizationService
    {
        void SetValidatedToken(Token token);

        Task<User> Login(bool consentGiven);
        Task<User> GetCurrentUser();
    }
}
