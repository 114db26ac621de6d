using System.Threading.Tasks;
using Newtonsoft.Json;
using NEWT = MelvoRa.Msx.Frontend.Webclient;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    /// <summary>
    /// Login, logout and the status check of users, each returning the resulting user.
    /// </summary>
    public interface IAuthorizationService
    {
        /// <summary>
        /// Checks specified users status (if tenantId and masterConfigId are present
        /// and new more recent). If successfull updates user with tenant and configuration
        /// data and returns the updated user. If unsuccessfull returns null. 
        /// Registers user if not yet present.
        /// </summary>
        /// <param name="user"></param>
        /// <returns>User object</returns>
        Task<User> CheckAndRegister(User user);
        /// <summary>
        /// Login using specified username and password.
        /// </summary>
        /// <param name="username">User name to login with (email address, samAccountName, etc.).</param>
        /// <param name="password">Password for the user to login with.</param>
        /// <returns>User object</returns>
        Task<User> Login(string username, string password);
        /// <summary>
        /// Special login for SF which is on tenant-5
        /// </summary>
        /// <param name="username">User name to login with (email address, samAccountName, etc.).</param>
        /// <param name="password">Password for the user to login with.</param>
        /// <returns></returns>
        Task<User> LoginScriptingUser(string username, string password);
        /// <summary>
        /// Logout the specified user from the application.
        /// </summary>
        /// <param name="user">The user to logout (required in order to be able to unregister user).</param>
        /// <returns>User object</returns>
        Task<User> Logout(User user);
    }
}
