/*
 * Checks that ConfigINI reads General settings from files on disk, using a default when a key is
 * absent and resolving a relative temporary folder against the data folder. Each test writes into
 * its own random temp directory and deletes it afterwards.
 */
using System.IO;
using Xunit;

namespace MelvoRa.Msx.Application.Tests
{
    public class ConfigINITests
    {
        [Fact]
        public void ReadsValueFromIniFileAndDefaultWhenAbsent()
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                var set = Path.Combine(dir, "set.ini");
                var unset = Path.Combine(dir, "unset.ini");
                File.WriteAllText(set, "[General]\nSSLMode=3\n");
                File.WriteAllText(unset, "[General]\nAdminPort=1\n");

                Assert.Equal(3, new ConfigINI(set).General.SslMode);
                // This file has no SSLMode key, so the 1 is the default and not the AdminPort
                // value.
                Assert.Equal(1, new ConfigINI(unset).General.SslMode);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void TemporaryFolderFallsBackToDataFolder()
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                var ini = Path.Combine(dir, "data.ini");
                File.WriteAllText(ini, "[General]\nData=" + dir + "\nTemp=NoSuchTemp\n");

                // Temp names a folder that does not exist, and the expected result is that name
                // joined to the Data folder.
                Assert.Equal(Path.Combine(dir, "NoSuchTemp"), new ConfigINI(ini).General.TemporaryFolder);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
