/*
 * Builds a support zip archive inside a caller-supplied stream and sorts each kind of item into
 * its own top-level folder. Tenant items go under tenants and their id, master items under configs
 * and their id, and server items under server and their id. Main items go directly under main, and
 * install files go under install, optionally in a subfolder. Each Add method checks its argument,
 * builds an entry name through a Get...EntryName helper and passes a new entry plus the item's
 * data to a WriteContentAsync overload. The data's type decides whether that overload copies a
 * stream or writes text. Because the archive is opened in update mode, entries reach the
 * destination when Dispose runs, so every Add call must finish first.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.SupportCollector
{
    public class CompleteSupportArchive : IDisposable
    {
        /// <summary>
        /// These are the top-level folder names inside the archive. Each Get...EntryName helper
        /// prefixes one of them, so renaming a constant moves that whole group of entries.
        /// </summary>
        private const string TenantsDirectoryName = "tenants";
        private const string ConfigDirectoryName = "configs";
        private const string ServerDirectoryName = "server";

        private const string MainDirectoryName = "main";

        private const string InstallDirectoryName = "install";

        /// <summary>
        /// This instance owns the archive and releases it in Dispose. The destination stream stays
        /// open afterwards because leaveOpen is true.
        /// </summary>
        private readonly ZipArchive _zipArchive;

        public CompleteSupportArchive(Stream archiveDestination)
        {
            if (archiveDestination == null)
            {
                throw new ArgumentNullException(nameof(archiveDestination));
            }

            // Update mode needs a destination stream that can be read, written and sought. The
            // true argument leaves closing the stream to the caller, and UTF-8 is used to encode
            // entry names.
            _zipArchive = new ZipArchive(archiveDestination, ZipArchiveMode.Update, true, Encoding.UTF8);
        }

        public void Dispose()
        {
            // Disposing the archive writes the buffered entries and the zip directory to the
            // destination. Until this runs, the destination holds no complete zip.
            _zipArchive?.Dispose();
        }

        public async Task AddTenantConfigData(TenantConfigDataArchiveEntry configDataArchiveEntry)
        {
            if (configDataArchiveEntry == null)
            {
                throw new ArgumentNullException(nameof(configDataArchiveEntry));
            }

            // The tenant id is trimmed but not checked here, so a null TenantId throws inside
            // GetTenantEntryName. The static type of Data chooses the WriteContentAsync overload.
            var entryName = GetTenantEntryName(configDataArchiveEntry.TenantId, configDataArchiveEntry.FileName);
            await WriteContentAsync(_zipArchive.CreateEntry(entryName), configDataArchiveEntry.Data);
        }

        public async Task AddTenantPerUserLicenses(string tenantId, Stream csvStream)
        {
            if (csvStream == null)
            {
                throw new ArgumentNullException(nameof(csvStream));
            }

            if (string.IsNullOrWhiteSpace(tenantId))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(tenantId));
            }

            // The file name is fixed, so calling this twice for one tenant gives two entries with
            // the same name, because CreateEntry adds a new entry rather than replacing an
            // existing one.
            var entryName = GetTenantEntryName(tenantId, "userlicenses.csv");
            await WriteContentAsync(_zipArchive.CreateEntry(entryName), csvStream);
        }

        public async Task AddTenantSecurityContextAsync(ITenantSecurityContextArchiveEntry archiveEntry)
        {
            if (archiveEntry == null)
            {
                throw new ArgumentNullException(nameof(archiveEntry));
            }

            var fileName = archiveEntry.FileName;
            // Unlike AddTenantPerUserLicenses, this method does not check the tenant id, so a null
            // id fails inside Trim.
            var entryName = GetTenantEntryName(archiveEntry.TenantId, fileName);
            await WriteContentAsync(_zipArchive.CreateEntry(entryName), archiveEntry.Data);
        }

        public async Task AddMasterConfigurationAsync(MasterConfigDataArchiveEntry archiveEntry)
        {
            if (archiveEntry == null)
            {
                throw new ArgumentNullException(nameof(archiveEntry));
            }

            var fileName = archiveEntry.FileName;
            // On the shown entry type, MasterId is "mc-" plus the GUID taken from the unique id,
            // so all files of one master land in one configs subfolder.
            var entryName = GetMasterEntryName(archiveEntry.MasterId, fileName);
            await WriteContentAsync(_zipArchive.CreateEntry(entryName), archiveEntry.Data);
        }

        public async Task AddMasterSecurityContextAsync(MasterSecurityContextArchiveEntry archiveEntry)
        {
            if (archiveEntry == null)
            {
                throw new ArgumentNullException(nameof(archiveEntry));
            }

            var fileName = archiveEntry.FileName;
            var entryName = GetMasterEntryName(archiveEntry.MasterId, fileName);
            await WriteContentAsync(_zipArchive.CreateEntry(entryName), archiveEntry.Data);
        }

        public async Task AddServerConfigurationAsync(ServerConfigDataArchiveEntry archiveEntry)
        {
            if (archiveEntry == null)
            {
                throw new ArgumentNullException(nameof(archiveEntry));
            }

            var fileName = archiveEntry.FileName;
            // On the shown entry types, ServerId is "srv-" plus the GUID from the unique id, so
            // all files of one server share one server subfolder.
            var entryName = GetServerEntryName(archiveEntry.ServerId, fileName);
            await WriteContentAsync(_zipArchive.CreateEntry(entryName), archiveEntry.Data);
        }

        public async Task AddServerSecurityContextAsync(ServerSecurityContextArchiveEntry archiveEntry)
        {
            if (archiveEntry == null)
            {
                throw new ArgumentNullException(nameof(archiveEntry));
            }

            var fileName = archiveEntry.FileName;
            var entryName = GetServerEntryName(archiveEntry.ServerId, fileName);
            await WriteContentAsync(_zipArchive.CreateEntry(entryName), archiveEntry.Data);
        }

        public async Task AddMainConfigurationAsync(IMainConfigArchiveEntry archiveEntry)
        {
            if (archiveEntry == null)
            {
                throw new ArgumentNullException(nameof(archiveEntry));
            }

            // Main items have no id level, so FileName alone keeps them apart. Two items with
            // equal names become duplicate entries.
            var entryName = GetMainEntryName(archiveEntry.FileName);
            await WriteContentAsync(_zipArchive.CreateEntry(entryName), archiveEntry.Data);
        }

        public async Task AddMainSecurityContextAsync(MainSecurityContextArchiveEntry archiveEntry)
        {
            if (archiveEntry == null)
            {
                throw new ArgumentNullException(nameof(archiveEntry));
            }

            var entryName = GetMainEntryName(archiveEntry.FileName);
            await WriteContentAsync(_zipArchive.CreateEntry(entryName), archiveEntry.Data);
        }

        public async Task AddInstallFileAsync(InstallFileArchiveEntry archiveEntry, string subdirectory = null)
        {
            if (archiveEntry == null)
            {
                throw new ArgumentNullException(nameof(archiveEntry));
            }

            // A null or whitespace subdirectory puts the file directly under install.
            var entryName = GetInstallEntryName(archiveEntry.FileName, subdirectory);
            // CreateReadStream opens a new file stream on each call, and WriteContentAsync copies
            // it from its start.
            await WriteContentAsync(_zipArchive.CreateEntry(entryName), archiveEntry.CreateReadStream());
        }

        private static async Task WriteContentAsync(ZipArchiveEntry archiveEntry, Stream content)
        {
            // The stream is rewound, so content the caller already read or wrote is still copied
            // from its first byte. This requires a seekable stream, or Seek throws.
            content.Seek(0, SeekOrigin.Begin);
            // The bytes go straight to BaseStream without passing through the writer. Disposing
            // the writer closes the entry stream.
            using (var writer = new StreamWriter(archiveEntry.Open()))
            {
                await content.CopyToAsync(writer.BaseStream);
            }
        }

        private static async Task WriteContentAsync(ZipArchiveEntry archiveEntry, string content)
        {
            // Text is encoded with StreamWriter's default, UTF-8 without a byte order mark.
            // Disposing the writer flushes the text into the entry.
            using (var writer = new StreamWriter(archiveEntry.Open()))
            {
                await writer.WriteAsync(content);
            }
        }

        private static string GetTenantEntryName(string tenantId, string fileName)
        {
            // For example, tenant id " t1 " with file "a.xml" gives tenants\t1\a.xml on Windows,
            // because Path.Combine uses the platform separator. Only the id is trimmed; the file
            // name is not.
            return Path.Combine(TenantsDirectoryName, tenantId.Trim(), fileName);
        }

        private static string GetMasterEntryName(string masterId, string fileName)
        {
            return Path.Combine(ConfigDirectoryName, masterId.Trim(), fileName);
        }

        private static string GetServerEntryName(string serverId, string fileName)
        {
            return Path.Combine(ServerDirectoryName, serverId.Trim(), fileName);
        }

        private static string GetMainEntryName(string fileName)
        {
            // Main entries sit one level deep, for example main\configData-<date>.xml on Windows.
            return Path.Combine(MainDirectoryName, fileName);
        }

        private static string GetInstallEntryName(string fileName, string subdirectory)
        {
            // For example, "setup.log" with subdirectory "logs" gives install\logs\setup.log on
            // Windows, and without a subdirectory it gives install\setup.log.
            if (!string.IsNullOrWhiteSpace(subdirectory))
            {
                return Path.Combine(InstallDirectoryName, subdirectory, fileName);
            }

            return Path.Combine(InstallDirectoryName, fileName);
        }
    }
}
