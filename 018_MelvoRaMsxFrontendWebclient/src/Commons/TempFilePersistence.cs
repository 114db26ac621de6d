/*
 * Wraps a Persistance created on a new random file name in the system temp directory. It exposes
 * the file path and reads the whole file on demand. Dispose releases the Persistance and clears
 * the field, so a second Dispose does nothing.
 */
using System;
using System.IO;
using MelvoRa.Cymerel.IO;

namespace MelvoRa.Msx.Frontend.Webclient.Commons
{
    internal sealed class TempFilePersistence: IDisposable
    {
        private Persistance _persistanceFile;

        public TempFilePersistence()
        {
            var path = CreateFilePath();
            _persistanceFile = Persistance.CreateToSecureFile(path, false);
        }

        static string CreateFilePath()
        {
            var tempPath = System.IO.Path.GetTempPath();
            var tempFile = System.IO.Path.GetRandomFileName();
            return System.IO.Path.Combine(tempPath, tempFile);
        }

        /// <summary>
        /// Path and Data both go through the field, so they can be used only before Dispose.
        /// </summary>
        public string Path => _persistanceFile.Filename;

        public byte[] Data => File.ReadAllBytes(Path);

        public void Dispose()
        {
            _persistanceFile?.Dispose();
            _persistanceFile = null;
        }
    }
}
