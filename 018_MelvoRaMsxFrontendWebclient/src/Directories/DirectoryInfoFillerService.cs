/*
 * Passes both directory info fill requests unchanged to the matching DirectoryServices methods, so
 * the service adds no logic of its own.
 */
using MelvoRa.Msx.Directory;

namespace MelvoRa.Msx.Frontend.Webclient.Directories
{
    public class DirectoryInfoFillerService : IDirectoryInfoFillerService
    {
        public void FillDirectoryInfo(IDirectoryInitParameters directoryInitParameters, IDirectoryInfo directoryInfo)
        {
            DirectoryServices.FillDirectoryInfo(directoryInitParameters, directoryInfo);
        }

        /// <summary>
        /// Same forwarding, but to DirectoryServices.FillDirectoryInfoEx.
        /// </summary>
        public void FillDirectoryInfoEx(IDirectoryInitParameters directoryInitParameters, IDirectoryInfo directoryInfo)
        {
            DirectoryServices.FillDirectoryInfoEx(directoryInitParameters, directoryInfo);
        }
    }
}
