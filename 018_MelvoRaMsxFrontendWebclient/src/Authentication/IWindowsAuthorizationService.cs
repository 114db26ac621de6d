using System.Security.Principal;
using System.Threading.Tasks;
using Newtonsoft.Json;
using NEWT = MelvoRa.Msx.Frontend.Webclient;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    /// <summary>
    /// Windows login.
    /// </summary>
    public interface IWindowsAuthorizationService
    {
        /// <summary>
        /// Top level to set an user, which is authenticated (Windows,Jwt) Return User 
        /// </summary>
        /// <param name="user"></param>
        void SetAuthenticatedUser(Directory.User user);
        /// <summary>
        /// Login the user, select the tenantconfig, register user in system and return User
        /// </summary>
        /// <returns></returns>
        System.Threading.Tasks.Task<User> Login();
    }
}
