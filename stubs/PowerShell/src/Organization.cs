// Stand-in for the Exchange organisation (on-premises Exchange and Exchange Online) that the Exchange cmdlets of a
// remote / Exchange Online PowerShell session read and change, for its sign-in and for the module store of
// PowerShellGet: recipients, servers, dynamic groups, public folders and transport agents are held in memory and
// every cmdlet answers from them (transport agent cmdlets change them).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation.Runspaces;
using System.Net;

namespace System.Management.Automation
{
    internal static class Organization
    {
        private const string Tenant = "example.org";
        private const string ExoModule = "ExchangeOnlineManagement";
        private static readonly string[] IdentityProperties =
            { "Identity", "Name", "Alias", "Guid", "Fqdn", "WindowsEmailAddress", "UserPrincipalName", "DistinguishedName" };
        private static readonly object Sync = new object();

        private static readonly Dictionary<string, string> Accounts =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { ["admin@" + Tenant] = "Exchange!2019" };
        private static readonly Dictionary<string, string> Modules = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        private static readonly List<Dictionary<string, object>> Recipients = new List<Dictionary<string, object>>
        {
            Recipient("Anna Berg", "UserMailbox", "UserMailbox", "EX01", true),
            Recipient("Ben Cole", "UserMailbox", "SharedMailbox", "EX02"),
            Recipient("Carl Dunn", "UserMailbox", "UserMailbox", "EX02"),
            Recipient("Dora Eck", "MailUser", "MailUser", null),
            Recipient("Emil Falk", "User", "User", null),
        };

        private static readonly List<Dictionary<string, object>> Servers = new List<Dictionary<string, object>>
        {
            Server("EX01", "Mailbox, ClientAccess, HubTransport", true, "Version 15.2 (Build 1118.7)"),
            Server("EX02", "Mailbox", false, "Version 15.1 (Build 2507.6)"),
        };

        private static readonly List<Dictionary<string, object>> Groups = new List<Dictionary<string, object>>
        {
            Record("Name", "Personal Mailboxes", "DisplayName", "Personal Mailboxes", "Guid", Guid.NewGuid().ToString(),
                "WindowsEmailAddress", "personal@" + Tenant, "RecipientContainer", Tenant + "/Users",
                "RecipientFilter", "RecipientType -eq 'UserMailbox' -and RecipientTypeDetails -ne 'SharedMailbox'"),
        };

        private static readonly List<Dictionary<string, object>> Folders = new List<Dictionary<string, object>>
        {
            Folder("IPM_SUBTREE", "", "\\"), Folder("Projects", "\\", "\\Projects"), Folder("Alpha", "\\Projects", "\\Projects\\Alpha"),
        };

        private static readonly List<Dictionary<string, object>> FolderDatabases = new List<Dictionary<string, object>>
        {
            Record("Identity", "EX01\\Public Folder Database", "Server", "EX01"),
        };

        private static readonly List<Dictionary<string, object>> Agents = new List<Dictionary<string, object>>
        {
            Record("Identity", "Transport Rule Agent", "Enabled", true, "Priority", 1),
        };

        internal static bool SignIn(PSCredential credential) =>
            Accounts.TryGetValue(credential.UserName ?? string.Empty, out var password) &&
            password == new NetworkCredential(string.Empty, credential.Password).Password;

        internal static List<PSObject> Run(Runspace runspace, Command command, List<PSObject> input)
        {
            var p = command.Parameters.ToDictionary(c => c.Name.TrimStart('-'), c => c.Value ?? true, StringComparer.OrdinalIgnoreCase);
            var name = command.CommandText;
            lock (Sync)
            {
                switch (name.ToLowerInvariant())
                {
                    // Only -FilterScript, read as text, is evaluated, while the real Where-Object
                    // also has the -Property form with comparison switches such as -EQ.
                    case "where-object":
                        return input.Where(o => Filter.Match(o, Text(p, "FilterScript"))).ToList();
                    case "get-installedmodule":
                        return Modules.TryGetValue(Text(p, "Name"), out var version) &&
                               (!p.ContainsKey("MinimumVersion") || new Version(version) >= new Version(Text(p, "MinimumVersion")))
                            ? new List<PSObject> { Copy(Record("Name", Text(p, "Name"), "Version", version)) }
                            : new List<PSObject>();
                    // Nothing is downloaded here: the name is only recorded with -MinimumVersion
                    // or "1.0", and -RequiredVersion is ignored, unlike PowerShellGet's
                    // Install-Module, which fetches the module from a repository.
                    case "install-module":
                        Modules[Text(p, "Name")] = Text(p, "MinimumVersion") ?? "1.0";
                        return new List<PSObject>();
                    case "connect-exchangeonline" when Modules.ContainsKey(ExoModule):
                        var signedIn = p.TryGetValue("Credential", out var credential)
                            ? SignIn((PSCredential)credential)
                            : !string.IsNullOrEmpty(Text(p, "AccessToken")) && Text(p, "Organization") == Tenant;
                        if (!signedIn)
                            throw new RuntimeException("Connect-ExchangeOnline: the sign-in failed.");
                        runspace.ExchangeCmdlets = true;
                        return new List<PSObject>();
                }

                if (!runspace.ExchangeCmdlets)
                    throw NotRecognized(name);

                switch (name.ToLowerInvariant())
                {
                    case "get-mailbox":
                        return Select(Recipients.Where(r => Is(r, "RecipientType", "UserMailbox") &&
                                                            (!p.ContainsKey("Server") || Is(r, "ServerName", Text(p, "Server"))) &&
                                                            (!p.ContainsKey("Archive") || Is(r, "ArchiveStatus", "Active"))), p);
                    case "get-user":
                        return Select(Recipients, p);
                    case "get-recipient":
                        var ou = Text(p, "OrganizationalUnit") ?? string.Empty;
                        return Select(Recipients.Where(r => r["OrganizationalUnit"].ToString().StartsWith(ou, StringComparison.OrdinalIgnoreCase)), p);
                    // Only the pipeline input is read here and -Identity is ignored, while
                    // Exchange's Get-MailboxStatistics also accepts the mailbox by -Identity.
                    case "get-mailboxstatistics":
                        return input.Select(m => Copy(Record("DisplayName", m.Properties["DisplayName"]?.Value,
                            "ServerName", m.Properties["ServerName"]?.Value, "MailboxType", "Primary",
                            "MailboxTypeDetail", m.Properties["RecipientTypeDetails"]?.Value))).ToList();
                    case "get-exchangeserver":
                        return Select(Servers, p);
                    case "get-mailboxserver":
                        return Select(Servers.Where(s => s["Roles"].ToString().Contains("Mailbox")), p);
                    case "get-transportserver":
                    case "get-transportservice":
                        return Select(Servers.Where(s => s["Roles"].ToString().Contains("HubTransport")), p);
                    case "get-dynamicdistributiongroup":
                        return Select(Groups, p);
                    case "get-publicfolder":
                        var root = Text(p, "Identity") ?? "\\";
                        return Folders.Where(f => p.ContainsKey("Recurse")
                                ? f["FolderPath"].ToString().StartsWith(root, StringComparison.OrdinalIgnoreCase)
                                : Is(f, "FolderPath", root))
                            .Select(Copy).ToList();
                    case "get-publicfolderdatabase":
                        return Select(FolderDatabases.Where(d => !p.ContainsKey("Server") || Is(d, "Server", Text(p, "Server"))), p);
                    case "get-transportagent":
                        return Select(Agents, p);
                    // No parameter is required and no assembly is loaded here, while Exchange's
                    // Install-TransportAgent requires -TransportAgentFactory and -AssemblyPath.
                    case "install-transportagent":
                        if (Agents.Any(a => Matches(a, Text(p, "Name"))))
                            throw new RuntimeException($"Transport agent '{Text(p, "Name")}' already exists.");
                        var agent = Record("Identity", Text(p, "Name"), "Enabled", false, "Priority", Agents.Count + 1,
                            "AssemblyPath", Text(p, "AssemblyPath"), "TransportAgentFactory", Text(p, "TransportAgentFactory"));
                        Agents.Add(agent);
                        return new List<PSObject> { Copy(agent) };
                    case "enable-transportagent":
                        Find(Agents, Text(p, "Identity"))["Enabled"] = true;
                        return new List<PSObject>();
                    case "uninstall-transportagent":
                        // ConfirmImpact High: without -Confirm:$false it prompts, which a remote session cannot
                        if (!(p.TryGetValue("Confirm", out var confirm) && confirm is false))
                            throw new RuntimeException("A command that prompts the user failed because the host program or the command type does not support user interaction.");
                        Agents.Remove(Find(Agents, Text(p, "Identity")));
                        return new List<PSObject>();
                    default:
                        throw NotRecognized(name);
                }
            }
        }

        /// <summary>Applies -Identity, -Filter / -RecipientPreviewFilter and -ResultSize; returns copies.</summary>
        private static List<PSObject> Select(IEnumerable<Dictionary<string, object>> records, Dictionary<string, object> p)
        {
            var identity = Text(p, "Identity");
            var filter = Text(p, "Filter") ?? Text(p, "RecipientPreviewFilter");
            var result = records.Where(r => identity == null || Matches(r, identity)).Select(Copy)
                .Where(o => filter == null || Filter.Match(o, filter));
            // Without -ResultSize every match is returned here, whereas Exchange's Get-Mailbox,
            // Get-User and Get-Recipient return at most 1000 by default.
            var size = Text(p, "ResultSize");
            if (size != null && !size.Equals("unlimited", StringComparison.OrdinalIgnoreCase))
                result = result.Take(int.Parse(size));
            return result.ToList();
        }

        private static Dictionary<string, object> Find(List<Dictionary<string, object>> records, string identity) =>
            records.FirstOrDefault(r => Matches(r, identity)) ??
            throw new RuntimeException($"The operation couldn't be performed because object '{identity}' couldn't be found.");

        private static bool Matches(Dictionary<string, object> record, string identity) =>
            IdentityProperties.Any(k => record.ContainsKey(k) && Is(record, k, identity));

        private static bool Is(Dictionary<string, object> record, string key, string value) =>
            string.Equals(record[key]?.ToString(), value, StringComparison.OrdinalIgnoreCase);

        private static string Text(Dictionary<string, object> p, string key) => p.TryGetValue(key, out var v) ? v?.ToString() : null;

        /// <summary>
        /// PowerShell reports an unknown command with CommandNotFoundException, a subclass of
        /// RuntimeException, but here it is a plain RuntimeException with the same message.
        /// </summary>
        private static RuntimeException NotRecognized(string name) =>
            new RuntimeException($"The term '{name}' is not recognized as the name of a cmdlet, function, script file, or operable program.");

        private static PSObject Copy(Dictionary<string, object> record) => new PSObject(record, new Dictionary<string, object>(record));

        private static Dictionary<string, object> Record(params object[] namesAndValues)
        {
            var record = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (var i = 0; i < namesAndValues.Length; i += 2)
                record[(string)namesAndValues[i]] = namesAndValues[i + 1];
            return record;
        }

        private static Dictionary<string, object> Recipient(string name, string type, string details, string server, bool archive = false)
        {
            var alias = name.Split(' ')[0].ToLowerInvariant();
            var mail = type == "User" ? null : alias + "@" + Tenant;
            return Record("Name", name, "DisplayName", name, "Alias", alias, "Guid", Guid.NewGuid().ToString(),
                "WindowsEmailAddress", mail, "PrimarySmtpAddress", mail, "UserPrincipalName", alias + "@" + Tenant,
                "RecipientType", type, "RecipientTypeDetails", details, "ServerName", server, "OrganizationalUnit", Tenant + "/Users",
                "ExternalDirectoryObjectId", Guid.NewGuid().ToString(), "ArchiveStatus", archive ? "Active" : "None",
                "CustomAttribute1", "staff", "ExtensionCustomAttribute1", new PSObject(new ArrayList { alias }));
        }

        private static Dictionary<string, object> Server(string name, string roles, bool clientAccess, string version) =>
            Record("Name", name, "Fqdn", name.ToLowerInvariant() + "." + Tenant, "Guid", Guid.NewGuid().ToString(),
                "DistinguishedName", $"CN={name},CN=Servers,CN=Exchange Administrative Group,DC=example,DC=org",
                "Roles", roles, "IsClientAccessServer", clientAccess, "AdminDisplayVersion", version);

        private static Dictionary<string, object> Folder(string name, string parent, string path) =>
            Record("Name", name, "ParentPath", parent, "FolderPath", path, "Identity", path, "EntryId", Guid.NewGuid().ToString("N"));
    }
}
