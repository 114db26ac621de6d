/*
 * Checks a token string and either returns the Token or goes straight to its User, with an out
 * reason.
 */
namespace MelvoRa.Msx.Directory
{
    public interface ITokenValidator
    {
        Token ValidateToken(string token, out string reason);
        User TryGetUserByToken(string token, out string reason);
    }
}
