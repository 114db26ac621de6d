/*
 * Stands in for the single sign-on cache when caching is off. It reports itself disabled and never
 * stores anything, every lookup misses with a null user, and AddUser returns its argument
 * unchanged.
 */
using MelvoRa.Msx.Directory;
using Microsoft.Extensions.Logging;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    public class DummyActiveDirectorySingleSignOnCache : IActiveDirectorySingleSignOnCache
    {
        private readonly ILogger<DummyActiveDirectorySingleSignOnCache> _logger;

        public DummyActiveDirectorySingleSignOnCache(ILogger<DummyActiveDirectorySingleSignOnCache> logger)
        {
            _logger = logger;
        }

        public bool Enabled => false;

        public bool TryGetUser(System.Security.Principal.WindowsIdentity windowsIdentity, out Directory.User user)
        {
            user = null;

            return false;
        }

        public Directory.User AddUser(Directory.User user)
        {
            return user;
        }


    }
}
