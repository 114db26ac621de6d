/*
 * Finds support files on disk: every file below a data folder, gathered recursively, plus a
 * dynamic config file and two fixed files in the root folder. Single-file lookups return a
 * FileInfo, or null when the file does not exist. Only the root path is validated; the data path
 * and dynamic config path are stored as given.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MelvoRa.Msx.Frontend.Webclient.SupportCollector
{
    public class FileProvider
    {
        private readonly string _rootPath;

        private readonly string _dataPath;
        private readonly string _dataDynamicConfig;

        public FileProvider(string root, string dataPath, string dataDynamicConfig)
        {
            if (string.IsNullOrWhiteSpace(root))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(root));
            }

            _rootPath = root;
            _dataPath = dataPath;
            _dataDynamicConfig = dataDynamicConfig;
        }

        public (string basePath, IEnumerable<FileInfo> files) GetDataPathFiles()
        {
            var files = GetFiles(_dataPath);

            // The base path is returned together with the files so the caller can relate each file
            // to the folder that was scanned.
            return (_dataPath, files);
        }

        private IEnumerable<FileInfo> GetFiles(string path)
        {
            // Lazy recursion yields this folder's files first, then each subfolder depth-first.
            // Only the folder equal to the data path plus SupportCollector is skipped, compared
            // case-insensitively, and everything below it is skipped too. A SupportCollector
            // folder deeper in the tree is still included.
            return System.IO.Directory.EnumerateFiles(path)
                .Select(@file => new FileInfo(@file))
                .Concat(
                    System.IO.Directory.EnumerateDirectories(path)
                        .Where(p =>
                            !p.Equals(Path.Combine(_dataPath, "SupportCollector"),
                                StringComparison.InvariantCultureIgnoreCase))
                        .SelectMany(GetFiles)
                );
        }

        public FileInfo GetDynamicConfig()
        {
            // A missing file gives null instead of an exception, so callers must check the result;
            // the two root-file getters below behave the same way.
            if (!File.Exists(_dataDynamicConfig))
            {
                return null;
            }

            return new FileInfo(_dataDynamicConfig);
        }

        public FileInfo GetWebConfig()
        {
            var fileName = Path.Combine(_rootPath, "Web.config");
            if (!File.Exists(fileName))
            {
                return null;
            }

            return new FileInfo(fileName);
        }

        public FileInfo GetWebClientJson()
        {
            var fileName = Path.Combine(_rootPath, "WebClient.json");
            if (!File.Exists(fileName))
            {
                return null;
            }

            return new FileInfo(fileName);
        }
    }
}
