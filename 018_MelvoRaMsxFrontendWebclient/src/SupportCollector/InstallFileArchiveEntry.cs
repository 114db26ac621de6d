/*
 * Wraps a file on disk as an install item for the support archive. It gives the file's name
 * relative to an optional origin root, its last write time and a new read stream.
 */
using System.IO;
using MelvoRa.Cymerel;

namespace MelvoRa.Msx.Frontend.Webclient.SupportCollector
{
    public class InstallFileArchiveEntry
    {
        private readonly FileInfo _fileInfo;

        public InstallFileArchiveEntry(FileInfo fileInfo)
        {
            _fileInfo = fileInfo;
        }

        public InstallFileArchiveEntry(FileInfo fileInfo, string originRootPath)
            : this(fileInfo)
        {
            OriginRootPath = originRootPath;
        }

        public string OriginRootPath { get; }

        /// <summary>
        /// The false argument is passed to SellenorDateTime together with the local LastWriteTime.
        /// </summary>
        public SellenorDateTime LastModified => new SellenorDateTime(_fileInfo.LastWriteTime, false);

        public string FileName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(OriginRootPath))
                {
                    return _fileInfo.Name;
                }

                // For example, root C:\app and file C:\app\bin\a.dll give bin\a.dll. Replace is
                // ordinal and case-sensitive and removes every occurrence of the root, and only
                // backslashes are trimmed from the front.
                return _fileInfo.FullName.Replace(OriginRootPath, string.Empty).TrimStart('\\');
            }
        }

        public Stream CreateReadStream()
        {
            // A buffer size of 1 turns off FileStream's own buffering. FileShare.ReadWrite lets
            // the file be read while another process holds it open for writing.
            var bufferSize = 1;
            return new FileStream(_fileInfo.FullName, FileMode.Open,
                FileAccess.Read, FileShare.ReadWrite, bufferSize, FileOptions.Asynchronous | FileOptions.SequentialScan);
        }
    }
}
