/*
 * Checks that the source can be reached, and turns a username and password into a User with an out
 * reason.
 */
using MelvoRa.Msx.Directory;

namespace MelvoRa.Msx.Directory
{
    public interface ILoginDirectory
    {
        void TestConnection();

        User ValidateUser(string username, string password, out string reason);
    }
}
