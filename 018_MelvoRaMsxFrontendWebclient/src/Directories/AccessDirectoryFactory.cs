/*
 * Implements the access directory factory by passing the init parameters straight to
 * DirectoryServices.GetDirectory and returning the directory it builds.
 */
using MelvoRa.Msx.Directory;

namespace MelvoRa.Msx.Frontend.Webclient.Directories
{
    public class AccessDirectoryFactory : IAccessDirectoryFactory
    {
        public IAccessDirectory GetDirectory(IDirectoryInitParameters directoryInitParameters)
        {
            return DirectoryServices.GetDirectory(directoryInitParameters);
        }
    }
}
