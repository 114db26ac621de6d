/*
 * These tests save a configuration through ConfigServices to a temporary file or a database row
 * and load it back, merge a master configuration into a tenant's with ConfigMerger, and check that
 * a refused save leaves the configuration unlocked. NewConfig and ServerOf work as a pair.
 * NewConfig builds a fresh context holding one ToolServer with a chosen name, and ServerOf reads
 * that name back after a round trip. Each database test first makes sure the ConfigData table
 * exists in the database named by the assembly's connection strings.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.Application;
using Xunit;

namespace MelvoRa.Msx.ConfigData.Tests
{
    public class ConfigDataTests
    {
        /// <summary>
        /// Every save and load in these tests is given this same five-second limit.
        /// </summary>
        static readonly SellenorDuration Timeout = SellenorDuration.FromSeconds(5);

        /// <summary>
        /// The context holds exactly one ToolServer, so its name alone shows which save a later
        /// load returned.
        /// </summary>
        static SellenorDBContext NewConfig(string server)
        {
            var ctx = ConfigServices.CreateNew(null);
            var s = Contexts.CreateInstance<TC.ToolServer>(ctx);
            s.Name = server;
            ctx.UpdateEntity(s);
            return ctx;
        }

        /// <summary>
        /// Single throws when the loaded context has no ToolServer or more than one, so a merge or
        /// load that adds or drops servers fails here.
        /// </summary>
        static string ServerOf(SellenorDBContext ctx) => ctx.LoadEntities<TC.ToolServer>(new SellenorDBSelector(true)).Single().Name;

        [Fact]
        public void ConfigFileIsWrittenAndReadAsXml()
        {
            // The path is a fresh empty temporary file, so the load can only return what the save
            // just wrote.
            var cfg = new ConfigData(ConfigINI.GeneralConfig.EConfigType.File, "t", Path.GetTempFileName(), "test", false);
            ConfigServices.SaveConfiguration(NewConfig("srv1"), cfg, Timeout, false, true);
            Assert.Equal("srv1", ServerOf(ConfigServices.LoadConfiguration(cfg, Timeout, false)));
        }

        [Fact]
        public void MergeTakesMasterObjectsAndKeepsTenantOwnOnes()
        {
            var tenant = NewConfig("own");
            var old = Contexts.CreateInstance<TC.ToolServer>(tenant);
            old.Name = "old";
            old.MasterID = 99;
            tenant.UpdateEntity(old);
            string m = Path.GetTempFileName(), t = Path.GetTempFileName();
            ConfigServices.SaveToFile(NewConfig("new"), m);
            // IgnoreMasterId is false here, so the MasterID of 99 set above is written to the
            // tenant file. The master file is written with default options.
            ConfigServices.SaveToFile(tenant, t, new SellenorDBSerializerXML.Options { IgnoreMasterId = false });

            var res = new ConfigMerger("master", "v2", ConfigMergerOptionTemplates.MasterConfigMerge)
                .Merge(ConfigServices.LoadCtxFromFile(m), ConfigServices.LoadCtxFromFile(t), new Report());

            // Each result joins a name with its MasterID. For example, the master's "new" server
            // with MasterID 1 becomes "new1".
            var names = res.Context.LoadEntities<TC.ToolServer>(new SellenorDBSelector(true)).Select(s => s.Name + s.MasterID);
            // "old" carried MasterID 99 and is missing from the result. "new" came in with
            // MasterID 1, and the tenant's "own" kept MasterID 0.
            Assert.Equal("new1,own0", string.Join(",", names.OrderBy(n => n)));
            // The identifier stored in the merged context is the second constructor argument.
            Assert.Equal("v2", ConfigMerger.GetMasterConfigIdentifier(res.Context));
        }

        [Fact]
        public void RemoveAndMergeLeaveTheTenantsOwnListsAlone()
        {
            var tenant = NewConfig("own");
            // The local function uses Patterns as a readable label and saves the list into the
            // tenant context before returning it.
            TC.AddressListBase List(TC.AddressListBase l, string name, long masterId)
            {
                l.Patterns = name;
                l.MasterID = masterId;
                tenant.UpdateEntity(l);
                return l;
            }
            List(Contexts.CreateInstance<TC.AddressListSpecial>(tenant), "other", 0);
            var parent = List(Contexts.CreateInstance<TC.AddressListSpecial>(tenant), "parent", 0);
            var child = List(Contexts.CreateInstance<TC.AddressListSpecial>(tenant), "child", 0);
            // The parent's children are a plain AddressList labelled "old" with MasterID 7 and the
            // tenant's own "child" list.
            parent.ChildrenListAdd(new SellenorDBCollection<TC.AddressListBase>(new[] { List(Contexts.CreateInstance<TC.AddressList>(tenant), "old", 7), child }));
            string m = Path.GetTempFileName(), t = Path.GetTempFileName();
            ConfigServices.SaveToFile(NewConfig("new"), m);
            ConfigServices.SaveToFile(tenant, t, new SellenorDBSerializerXML.Options { IgnoreMasterId = false });

            // RemoveMasterObjects and Merge both work on the same loaded tenant context, and the
            // assertions below read that context rather than Merge's result.
            var merger = new ConfigMerger("master", "v2", ConfigMergerOptionTemplates.MasterConfigMerge);
            var ctx = ConfigServices.LoadCtxFromFile(t);
            merger.RemoveMasterObjects(ctx, true, new Report());
            merger.Merge(ConfigServices.LoadCtxFromFile(m), ctx, new Report());

            // the "old" master list is gone; no other list of the tenant gained children
            var children = ctx.LoadEntities<TC.AddressListSpecial>(new SellenorDBSelector(true))
                .Select(l => l.Patterns + ":" + string.Join("+", l.ChildrenList.Select(c => c.Patterns)));
            // After sorting, each entry reads label:children. Only "parent" keeps a child, and it
            // no longer lists "old".
            Assert.Equal("child:,other:,parent:child", string.Join(",", children.OrderBy(n => n)));
        }

        // The connection strings are settings of the test assembly's App.config.
        static ConfigData Database(string kind, string configId)
        {
            // The test assembly's App.config is copied beside the assembly as <assembly>.config.
            // First throws if no <add> element carries this name.
            var cs = XDocument.Load(typeof(ConfigDataTests).Assembly.Location + ".config").Descendants("add")
                .First(a => (string)a.Attribute("name") == kind).Attribute("connectionString").Value;
            // Any kind other than "MariaDB" is treated as PostgreSQL.
            var type = kind == "MariaDB" ? TC.Root.DatabaseType.MariaDb : TC.Root.DatabaseType.PostgreSql;
            var db = SellenorDBDatabaseDBServices.CreateDB(DatabaseServices.GetConfigByType(type, cs, false));
            // The two statements differ only in dialect. The PostgreSQL one quotes its identifiers
            // so they keep their mixed case instead of being folded to lower case.
            db.Execute(kind == "MariaDB"
                ? "CREATE TABLE IF NOT EXISTS ConfigData (ID BIGINT AUTO_INCREMENT PRIMARY KEY, MasterID BIGINT, LastModDate DATETIME(3), UniqueId VARCHAR(100), XmlData LONGTEXT)"
                : "CREATE TABLE IF NOT EXISTS \"ConfigData\" (\"ID\" BIGSERIAL PRIMARY KEY, \"MasterID\" BIGINT, \"LastModDate\" TIMESTAMP, \"UniqueId\" VARCHAR(100), \"XmlData\" TEXT)");
            // The configId picks the row, so tests that use different ids do not read each other's
            // configuration.
            return ConfigData.CreateForTenant(new DatabaseConnection { ConnectionString = cs, Type = type }, "t", configId);
        }

        [Theory, InlineData("MariaDB"), InlineData("PostgreSQL")]
        public void ConfigIsWrittenAndReadThroughDatabase(string kind)
        {
            // a row of the test's own, beside the shared database's configuration rows
            var cfg = Database(kind, "config-data-test");
            ConfigServices.SaveConfiguration(NewConfig("srv2"), cfg, Timeout, false, true);
            Assert.Equal("srv2", ServerOf(ConfigServices.LoadConfiguration(cfg, Timeout, false)));
        }

        // A save refused because the configuration changed since it was loaded leaves it unlocked.
        [Theory, InlineData("File"), InlineData("MariaDB")]
        public void RefusedSaveOfAChangedConfigReleasesTheLock(string kind)
        {
            // In the file case, both handles opened below point at this one file. In the database
            // case, both point at the same configId row.
            string file = Path.GetTempFileName();
            ConfigData Open() => kind == "File"
                ? new ConfigData(ConfigINI.GeneralConfig.EConfigType.File, "t", file, "test", true)
                : Database(kind, "config-data-refused");
            // Two handles on one configuration. "other" keeps changing it while "mine" holds an
            // earlier load.
            ConfigData mine = Open(), other = Open();
            ConfigServices.SaveConfiguration(NewConfig("srv3"), other, Timeout, false, true);
            // "mine" now holds the state written by the first save.
            ConfigServices.LoadConfiguration(mine, Timeout, false);
            // the change times are kept to the second
            System.Threading.Thread.Sleep(1100);
            // The pause above puts this second save in a later second than the first. That way the
            // stored change time differs from the one "mine" loaded.
            ConfigServices.SaveConfiguration(NewConfig("srv4"), other, Timeout, false, true);

            // This call passes four arguments, unlike the other saves, and the save is expected to
            // be refused with SaveConfigurationException.
            Assert.Throws<ConfigServices.SaveConfigurationException>(() => ConfigServices.SaveConfiguration(NewConfig("srv5"), mine, Timeout, false));
            // The out value is discarded, and only the lock flag is checked.
            Assert.False(mine.IsLocked(out _));
        }
    }
}
