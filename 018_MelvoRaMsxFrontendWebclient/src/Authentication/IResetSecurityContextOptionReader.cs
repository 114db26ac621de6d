/*
 * Reads one bool option that says whether the security context should be reset.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    public interface IResetSecurityContextOptionReader
    {
        bool GetResetSecurityContext();
    }
}
