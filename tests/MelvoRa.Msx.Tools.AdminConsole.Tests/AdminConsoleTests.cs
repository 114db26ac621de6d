using System;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigData;
using Xunit;

// Each tool runs through Program's own -tool selection, in its own process (Program ends with Environment.Exit).
public class AdminConsoleTests
{
    static readonly string Bin = Path.GetDirectoryName(typeof(AdminConsoleTests).Assembly.Location);
    // the admin console's own folder, where its build lays out the AD directory (MelvoRa.Msx.Directory.AD.dll)
    static readonly string ConsoleFolder = Path.Combine(Bin, "../../../../../021_MelvoRaMsxToolsAdminConsole/bin/Debug/net48");
    static readonly string Sql = Path.Combine(Bin, "../../../../../030_DBSchema/sql");

    static (int Code, string Out) Run(params string[] args) => RunWithEnvironment(null, null, args);

    // registry: Mono's registry folder for the run (MONO_REGISTRY_PATH), which holds the server's settings.
    static (int Code, string Out) RunWithRegistry(string registry, params string[] args) => RunWithEnvironment("MONO_REGISTRY_PATH", registry, args);

    internal static (int Code, string Out) RunWithEnvironment(string name, string value, params string[] args)
    {
        var psi = new ProcessStartInfo("mono", string.Join(" ", new[] { Path.Combine(Bin, "MelvoRa.Msx.Tools.AdminConsole.exe") }.Concat(args).Select(a => "\"" + a + "\"")))
        { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
        if (name != null) psi.EnvironmentVariables[name] = value;
        var p = Process.Start(psi);
        var err = p.StandardError.ReadToEndAsync();
        var o = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return (p.ExitCode, o + err.Result);
    }

    static string Cs(string kind, string db) => kind == "MariaDb"
        ? $"Driver={{MariaDB Unicode}};Server=127.0.0.1;Port=3306;Database={db};Uid=root;Pwd="
        : $"Driver={{PostgreSQL Unicode}};Server=127.0.0.1;Port=5432;Database={db};Uid=postgres;Pwd=";

    static void Execute(string cs, string sql)
    {
        using (var c = new OdbcConnection(cs)) { c.Open(); new OdbcCommand(sql, c).ExecuteNonQuery(); }
    }

    // A database of its own, with the shipped tables made by the CreateTable tool; dropped afterwards.
    static void WithDatabase(string kind, Action<string, (int Code, string Out)> test)
    {
        string db = "t" + Guid.NewGuid().ToString("N").Substring(0, 12), admin = Cs(kind, kind == "MariaDb" ? "backend" : "postgres");
        Execute(admin, "CREATE DATABASE " + db);
        try { test(Cs(kind, db), Run("-tool=CreateTable", "-dbtype=" + kind, "-sqlconnstr=" + Cs(kind, db), "-scriptdir=" + Path.Combine(Sql, kind.ToLower()))); }
        finally { OdbcConnection.ReleaseObjectPool(); Execute(admin, "DROP DATABASE " + db); }
    }

    static string NewConfigFile(string server, Action<SellenorDBContext> add = null)
    {
        var ctx = ConfigServices.CreateNew(null);
        var s = Contexts.CreateInstance<TC.ToolServer>(ctx);
        s.Name = server;
        ctx.UpdateEntity(s);
        add?.Invoke(ctx);
        var f = Path.GetTempFileName();
        ConfigServices.SaveToFile(ctx, f);
        return f;
    }

    [Fact]
    public void UnknownToolPrintsHelpAndExitsMinus10()
    {
        var r = Run("-tool=Nothing");
        Assert.Equal(246, r.Code);
        Assert.Contains("-tool=TestLogin1|TestLogin2|LocalToUtc", r.Out);
    }

    // A module failing in its initialization ends the program with the module's code.
    [Fact]
    public void GetAzureTokenWithoutClientIdExitsWithTheModulesCode()
    {
        var r = Run("-tool=GetAzureToken", "-ClientSecret=s");
        Assert.Equal(20, r.Code);
        Assert.Contains("Must provide client app identifier", r.Out);
    }

    // TestLogin1 signs in against the Active Directory stand-in (stubs/ActiveDirectory) on 127.0.0.1, serving a file the test writes.
    [Fact]
    public void TestLogin1AuthenticatesAgainstADAndListsTheGroups()
    {
        var ldif = Path.GetTempFileName();
        File.WriteAllText(ldif, "dn: DC=t,DC=local\nobjectClass: domain\n\ndn: CN=Staff,DC=t,DC=local\nobjectClass: group\nobjectSid: S-1-5-21-1-2-3-1201\nmember: CN=Ann,DC=t,DC=local\n\n" +
            "dn: CN=Ann,DC=t,DC=local\nobjectClass: user\nsAMAccountName: ann\nuserPrincipalName: ann@t.local\nobjectSid: S-1-5-21-1-2-3-1104\nuserPassword: Pa55!\n");
        var r = RunWithEnvironment("ACTIVE_DIRECTORY_LDIF", ldif, "-tool=TestLogin1", "-MefSearchPath=" + ConsoleFolder, "-ADServer=127.0.0.1", "-LoginUser=ann", "-LoginPassword=Pa55!");
        Assert.Equal(0, r.Code);
        Assert.Contains("1 group(s) found in default LDAP namespace: Staff", r.Out);
        r = RunWithEnvironment("ACTIVE_DIRECTORY_LDIF", ldif, "-tool=TestLogin1", "-MefSearchPath=" + ConsoleFolder, "-ADServer=127.0.0.1", "-LoginUser=ann", "-LoginPassword=wrong");
        Assert.Equal(10, r.Code);
        Assert.Contains("Could not validate credentials", r.Out);
    }

    // TestLogin2 and GetAzureToken sign in at the Azure stand-in (stubs/AzureDirectory), reached through the process proxy.
    [Fact]
    public void TestLogin2AndGetAzureTokenSignInAtAzure()
    {
        using (var server = new AzureDirectory.AzureDirectoryServer())
        {
            server.Attach();
            server.AddApp("app-id", "app-secret");
            server.AddUser("u1", "anna@example.org", "Anna", "anna@example.org", "Pa55!");
            server.AddGroup("g1", "Staff", "staff@example.org", "u1");
            var r = RunWithEnvironment("https_proxy", server.ProxyAddress, "-tool=TestLogin2", "-AzureTenantId=tenant-1", "-AzureClientId=app-id",
                "-AzureClientSecretKey=app-secret", "-LoginUser=anna@example.org", "-LoginPassword=Pa55!");
            Assert.True(r.Code == 0, r.Out);
            Assert.Contains("1 group(s) found in default LDAP namespace: Staff", r.Out);
            r = RunWithEnvironment("https_proxy", server.ProxyAddress, "-tool=GetAzureToken", "-ClientId=app-id", "-ClientSecret=app-secret",
                "-Authority=https://login.microsoftonline.com/tenant-1", "-Resource=https://graph.microsoft.com");
            Assert.True(r.Code == 0, r.Out);
        }
    }

    [Fact]
    public void EncryptPrintsTheEncryptedString()
    {
        var text = Run("-tool=Encrypt", "-encrypt=secret").Out.Trim();
        Assert.NotEqual("secret", text);
        Assert.True(new SellenorDBCrypt().Decrypt(ref text));
        Assert.Equal("secret", text);
    }

    // The marker is a tag of key UTC beside the other keyed tags, its ID taken from the ClassIDs counter; without
    // -configoutfile the configuration file itself is written.
    [Fact]
    public void LocalToUtcMarksTheConfigurationAsUtc()
    {
        string cfg = NewConfigFile("s", ctx => ConfigTagServices.AddConfigTag(ctx, TC.Root.ConfigTagKey.Language, "en", null));
        Assert.Equal(0, Run("-tool=LocalToUtc", "-what=ConfigFile", "-configfile=" + cfg).Code);
        var converted = ConfigServices.LoadCtxFromFile(cfg);
        Assert.Equal("en", ConfigTagServices.ReadConfigTag(converted, TC.Root.ConfigTagKey.Language).DataStr1);
        Assert.Equal(ConfigTagServices.ReadConfigTag(converted, TC.Root.ConfigTagKey.UTC).ID,
            converted.LoadEntities<TC.ClassIDs>(new SellenorDBSelector(true)).Single(c => c.KeyLetter == "CFTAG").MaxID);
    }

    // A blacklist row last used at the time given, and a configuration whose userlist database holds it.
    static string BlacklistRowAndItsConfig(string cs, string lastUsed)
    {
        Execute(cs, "INSERT INTO Blacklist (MasterID, LastModDate, Deleted, LastUsed, OwnerAddress, RestrictedAddress, UseCount) " +
            $"VALUES (0, '{lastUsed}', 0, '{lastUsed}', 'a@example.org', 'b@example.org', 1)");
        return NewConfigFile("s", ctx =>
        {
            var db = Contexts.CreateInstance<TC.DBConnection>(ctx); db.DBType = (long)TC.Root.DatabaseType.MariaDb; db.ADOString = cs; ctx.UpdateEntity(db);
            var d = Contexts.CreateInstance<TC.ToolDomain>(ctx); d.WhitelistDB = db; ctx.UpdateEntity(d);
        });
    }

    // A zone without daylight saving (the process's own, UTC) converts every row with its one offset; UTC's is zero, so the
    // column is left as it is.
    [Fact]
    public void LocalToUtcConvertsFromAZoneWithoutDaylightSaving() => WithDatabase("MariaDb", (cs, _) =>
    {
        string cfg = BlacklistRowAndItsConfig(cs, "2020-06-01 12:00:00");
        var r = RunWithEnvironment("TZ", "UTC", "-tool=LocalToUtc", "-what=Userlist", "-userlist=Blacklist", "-uselocaltimezone", "-configfile=" + cfg);
        Assert.True(r.Code == 0, r.Out);
        Assert.Contains("Ignored 'LastUsed' in timeframe unlimited to unlimited because offset is ZERO", r.Out);
    });

    // Updating all password managers passes over one that keeps its entries in the local database (none of its own, as
    // -listpwdmgr leaves it out) and goes on to the next.
    [Fact]
    public void LocalToUtcUpdatesAllPasswordManagersPassingOverOneWithoutItsOwnDatabase() => WithDatabase("MariaDb", (cs, _) =>
    {
        Execute(cs, "CREATE TABLE PasswordEntry (ID BIGINT AUTO_INCREMENT PRIMARY KEY, LastModDate DATETIME, CreationDate DATETIME, EMailIdentifier LONGTEXT, " +
            "Flags BIGINT, LastRequested DATETIME, LastUsed DATETIME, Obsolete BOOLEAN, Password LONGTEXT, PwdMgrKey LONGTEXT, Recipients LONGTEXT, " +
            "RequestHistory LONGTEXT, SMSRecipient LONGTEXT, Sender LONGTEXT, Subject LONGTEXT)");
        string cfg = NewConfigFile("s", ctx =>
        {
            var db = Contexts.CreateInstance<TC.DBConnection>(ctx); db.DBType = (long)TC.Root.DatabaseType.MariaDb; db.ADOString = cs; ctx.UpdateEntity(db);
            var local = Contexts.CreateInstance<TC.PwdMgmt>(ctx); local.DisplayName = "pm-local"; ctx.UpdateEntity(local);
            var own = Contexts.CreateInstance<TC.PwdMgmt>(ctx); own.DisplayName = "pm-own"; own.Database = db; ctx.UpdateEntity(own);
        });
        var r = RunWithEnvironment("TZ", "UTC", "-tool=LocalToUtc", "-what=PwdMgmt", "-pwdmgr=*", "-uselocaltimezone", "-configfile=" + cfg);
        Assert.True(r.Code == 0, r.Out);
        Assert.Contains("Updating password manager 'pm-own' database...", r.Out);
    });

    // A zone whose rules changed over the years converts a row of 2024 with that year's transitions: London, whose
    // standard offset is zero, logs its standard time up to the start of summer time, 2024-03-31 01:00 (the summer update
    // that follows is a SQL Server statement, which MariaDB refuses).
    [Fact]
    public void LocalToUtcTakesTheTransitionsOfTheRowsYear() => WithDatabase("MariaDb", (cs, _) =>
    {
        string cfg = BlacklistRowAndItsConfig(cs, "2024-06-01 12:00:00");
        var r = Run("-tool=LocalToUtc", "-what=Userlist", "-userlist=Blacklist", "-fromtimezone=Europe/London", "-configfile=" + cfg);
        Assert.Contains("DST: BST (01:00:00)", r.Out);
        Assert.Contains("Ignored 'LastUsed' in timeframe unlimited to 2024-03-31T01:00:00 because offset is ZERO", r.Out);
    });

    // A master location is added once and linked to the master, so merging again adds nothing and -remove takes it out.
    [Fact]
    public void MergeConfigWritesTheMasterObjectsOnceWithTheirLinks()
    {
        string names = null, master = NewConfigFile("master", ctx => { var l = Contexts.CreateInstance<TC.FileSystemLocation>(ctx); l.Path = "loc"; ctx.UpdateEntity(l); });
        string Merge(string slave, string more = "-v=false")
        {
            var outFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            Assert.Equal(0, Run("-tool=MergeConfig", "-master=" + master, "-slave=" + slave, "-out=" + outFile, more).Code);
            var ctx = ConfigServices.LoadCtxFromFile(outFile);
            names = string.Join(",", ctx.LoadEntities<TC.ToolServer>(new SellenorDBSelector(true)).Select(s => s.Name)
                .Concat(ctx.LoadEntities<TC.LocationBase>(new SellenorDBSelector(true)).Select(l => ((TC.FileSystemLocation)l).Path)).OrderBy(n => n));
            return outFile;
        }
        var merged = Merge(Merge(NewConfigFile("own")));
        Assert.Equal("loc,master,own", names);
        Merge(Merge(merged), "-remove=true");
        Assert.Equal("own", names);
    }

    [Theory, InlineData("MariaDb"), InlineData("PostgreSql")]
    public void CreateTableRunsTheScriptsOfAFolder(string kind) => WithDatabase(kind, (cs, r) =>
    {
        Assert.Equal(0, r.Code);
        Assert.DoesNotContain("!!!ERROR", r.Out);
        using (var c = new OdbcConnection(cs))
        {
            c.Open();
            Assert.Equal(Directory.GetFiles(Path.Combine(Sql, kind.ToLower())).Sum(f => File.ReadAllText(f).Split(new[] { "CREATE TABLE" }, 0).Length - 1),
                Convert.ToInt32(new OdbcCommand("SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = " + (kind == "MariaDb" ? "DATABASE()" : "'public'"), c).ExecuteScalar()));
        }
    });

    [Fact]
    public void UpdateUserDataReadsTheUserDataOfTheConfiguredDatabase() => WithDatabase("MariaDb", (cs, _) =>
    {
        var cfg = new MelvoRa.Msx.ConfigData.WebClient.Config2Xml();
        cfg.WebClientDB.DatabaseType = "MariaDb";
        cfg.WebClientDB.ConnectionString = cs.Replace("{", "{{").Replace("}", "}}");
        var f = Path.GetTempFileName();
        using (var s = File.Create(f)) MelvoRa.Msx.ConfigData.WebClient.Config2Xml.WriteToStream(cfg, s);
        var r = Run("-tool=UpdateUserData", "-dyncfg=" + f);
        Assert.Equal(0, r.Code);
        Assert.Contains("No UserSpecificData entries to update", r.Out);
    });

    // The location's quarantine folder keeps the .gmtl files that the mail server's items of the location name (the
    // stand-in, stubs/MailServer, at the server's DbHelper address) and loses the others.
    [Fact]
    public void CleanGmtlFilesDeletesTheFilesNoItemOfTheLocationNames()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        long id = 0;
        var cfg = NewConfigFile("127.0.0.1", ctx =>
        {
            var d = Contexts.CreateInstance<TC.ToolDomain>(ctx); d.RemotingPort = port; ctx.UpdateEntity(d);
            var s = ctx.GetSingleInstance<TC.ToolServer>(); s.Domain = d; ctx.UpdateEntity(s);
            var l = Contexts.CreateInstance<TC.FileSystemLocation>(ctx); l.Path = "loc"; ctx.UpdateEntity(l); id = l.ID;
        });
        var reg = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(Path.Combine(reg, "LocalMachine/software/melvora/msx/general"));
        File.WriteAllText(Path.Combine(reg, "LocalMachine/software/melvora/msx/general/values.xml"),
            $"<values><value name=\"Config\" type=\"string\">{cfg}</value><value name=\"Data\" type=\"string\">{reg}/</value><value name=\"SSLMode\" type=\"int\">0</value></values>");
        string quarantine = Path.Combine(reg, "Quarantine/loc"), items = Path.Combine(reg, "mail/" + id);
        Directory.CreateDirectory(quarantine);
        Directory.CreateDirectory(items);
        File.WriteAllText(Path.Combine(items, "kept.gmtl"), "Subject: kept\r\n\r\nkept");
        foreach (var f in new[] { "kept.gmtl", "abandoned.gmtl" }) File.WriteAllText(Path.Combine(quarantine, f), "");

        using (MailServer.MailServerService.Start($"http://127.0.0.1:{port}/", Path.Combine(reg, "mail")))
        {
            var r = RunWithRegistry(reg, "-tool=CleanGmtlFiles", "-id=" + id);
            Assert.True(r.Code == 0, r.Out);
        }
        Assert.Equal("kept.gmtl", string.Join(",", Directory.GetFiles(quarantine).Select(Path.GetFileName)));
        Assert.Contains("Initialization failed with -1", RunWithRegistry(reg, "-tool=CleanGmtlFiles", "-id=" + (id + 1)).Out);
    }
}
