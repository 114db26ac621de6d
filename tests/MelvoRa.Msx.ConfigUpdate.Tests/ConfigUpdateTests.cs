/*
 * Checks that the update handler brings a configuration tagged with version 24.1 to 25.0.1,
 * working on a file saved to a fresh temp folder.
 */
using System;
using System.IO;
using MelvoRa.Msx.ConfigData;
using Xunit;
using K = TC.Root.ConfigTagKey;

namespace MelvoRa.Msx.ConfigUpdate.Tests
{
    public class ConfigUpdateTests
    {
        [Fact]
        public void OldConfigurationIsUpdatedToTheCurrentVersion()
        {
            var ctx = ConfigServices.CreateNew(null);
            foreach (var (k, v) in new[] { (K.Language, "en"), (K.Version, "24.1"), (K.MinFEVersion, "24.1"), (K.MinBEVersion, "24.1") })
                ConfigTagServices.CreateOrUpdateConfigTag(ctx, k, v);
            var file = Path.Combine(System.IO.Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName, "ConfigData.xml");
            ConfigServices.SaveToFile(ctx, file);

            // The reference configuration comes from <codePath>/Data.
            var handler = new UpdateHandler();
            handler.InitByCodePath("test", 5000, file, System.IO.Path.GetDirectoryName(typeof(ConfigUpdateTests).Assembly.Location));
            // The check is expected to return 0 before DoUpdate runs; the file is then reloaded to
            // read the Version tag it now holds.
            Assert.Equal(0, handler.PerformUpdateCheck());
            handler.DoUpdate(true);

            Assert.Equal("25.0.1", ConfigTagServices.ReadConfigTag(ConfigServices.LoadCtxFromFile(file), K.Version).DataStr1);
        }
    }
}
