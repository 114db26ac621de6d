/*
 * Passes the given parameters straight to DirectoryServices.GetLoginDirectory and returns its
 * login directory, with no caching or checks of its own.
 */
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using TNT;

#nullable enable

namespace MelvoRa.Msx.Frontend.Webclient.Directories;

/// <inheritdoc />
public class LoginDirectoryFactory : ILoginDirectoryFactory
{
    /// <inheritdoc />
    public ILoginDirectory GetLoginDirectory(IDirectoryInitParameters directoryInitParameters)
    {
        return DirectoryServices.GetLoginDirectory(directoryInitParameters);
    }
}
