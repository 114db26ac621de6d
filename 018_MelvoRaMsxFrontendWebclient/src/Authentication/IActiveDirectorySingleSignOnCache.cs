using Microsoft.Win32;
using System.Collections.Concurrent;
using System.Linq;
using System.Security.Principal;
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication.Persistence;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    /// <summary>
    /// Cache of directory users for Windows single sign-on.
    /// </summary>
    public interface IActiveDirectorySingleSignOnCache
    {
        /// <summary>
        /// Indicates whether SSO is enabled via configuration setting.
        /// </summary>
        bool Enabled { get; }
        /// <summary>
        /// Returns user information for the specified windows identity from cache
        /// or directory if not yet cached.
        /// </summary>
        /// <param name="windowsIdentity">Windows identity returned by the windows authentication layer.</param>
        /// <param name="user">User data or null if none found.</param>
        /// <returns><c>true</c> if user is found, otherwise <c>false</c>.</returns>
        bool TryGetUser(WindowsIdentity windowsIdentity, out Directory.User user);
        /// <summary>
        /// Store user in sso cache.
        /// </summary>
        /// <param name="user">User to store.</param>
        /// <returns></returns>
        Directory.User AddUser(Directory.User user);
    }
}
