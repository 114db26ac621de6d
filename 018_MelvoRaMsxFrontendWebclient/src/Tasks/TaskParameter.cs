/*
 * Bundles the user a task runs as with a directory services manager, so that user's extra
 * directory parameters can be fetched when needed.
 */
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Directories;

namespace MelvoRa.Msx.Frontend.Webclient.Tasks
{
    public class TaskParameter
    {
        private readonly IDirectoryServicesManager _directoryServicesManager;

        public TaskParameter(User runAsUser, IDirectoryServicesManager directoryServicesManager )
        {
            _directoryServicesManager = directoryServicesManager;
            CurrentUser = runAsUser;
        }

        public bool       Verbose    {       get; set; }

        public User       CurrentUser { get; }

        /// <summary>
        /// Nothing is cached: each read asks the manager again for CurrentUser's parameters.
        /// </summary>
        public Directory.IAdditionalParameters DirectoryParameters => _directoryServicesManager.GetAdditionalParameters( CurrentUser );
    }
}
