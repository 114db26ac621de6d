/*
 * Tests the PowerShell command wrappers: mailbox listing with a type filter, the install, enable
 * and uninstall cycle of a transport agent, and the Microsoft 365 login check and user lookup by
 * prefix. The Exchange commands all share one static Connection, while each Microsoft 365 call
 * builds its own PSRunspaceMS365 from user and password credentials.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MelvoRa.Msx.PowerShell;
using MelvoRa.Msx.PowerShell.TransportAgentCmd;
using MelvoRa.Quamevik.PowerShell;
using Xunit;

// The commands run against the PowerShell stand-in (stubs/PowerShell); the Exchange server setting points at 127.0.0.1.
public class PowerShellCommandTests
{
    private const string Admin = "admin@example.org", Password = "Exchange!2019";
    /// <summary>
    /// Built once for the class and handed to every Exchange command, so each of those commands
    /// reaches the same server with the same login.
    /// </summary>
    private static readonly Connection Server = new Connection(Admin, Password, "127.0.0.1", false, false);

    [Fact]
    public void GetMailboxesLeavesOutExcludedTypes()
    {
        // The second argument lists the mailbox types to drop. Assert.Equal compares the sequences
        // in order, so the two remaining addresses must also come back in this order.
        var mailboxes = new GetMailboxCmd(Server).GetMailboxes(null, new List<string> { "SharedMailbox" });
        Assert.Equal(new[] { "anna@example.org", "carl@example.org" }, mailboxes.Select(m => m.EmailAdress));
    }

    [Fact]
    public void TransportAgentInstallEnableUninstall()
    {
        // The steps depend on one another: the Identity returned by the install is what enable
        // takes, while uninstall and lookup go by display name.
        var agent = new InstallTransportAgentCmd(Server).InstallTransportAgent("Test Agent", "Test.dll", "Test.Factory");
        new EnableTransportAgentCmd(Server).EnableTransportAgent(agent.Identity);
        // Enabled is compared as the string "True", not as a bool.
        Assert.Equal("True", new GetTransportAgentCmd(Server).GetTransportAgent("Test Agent").Enabled);
        new UninstallTransportAgentCmd(Server).UninstallTransportAgent("Test Agent", false);
        // After the uninstall, the lookup by name gives null rather than throwing.
        Assert.Null(new GetTransportAgentCmd(Server).GetTransportAgent("Test Agent"));
    }

    [Fact]
    public async Task M365LoginCheckNeedsValidCredentials()
    {
        Assert.True(await new CheckM365LoginCmd(new PSRunspaceMS365(new UserPasswordCredentials(Admin, Password))).CheckLogin());
        // A wrong password gives false instead of an exception, and each check opens a fresh
        // runspace.
        Assert.False(await new CheckM365LoginCmd(new PSRunspaceMS365(new UserPasswordCredentials(Admin, "wrong"))).CheckLogin());
    }

    [Fact]
    public async Task UsersByPrefixMatchThePrefixAlsoWithoutMailRestriction()
    {
        var users = await new GetUserRunspaceCmd(new PSRunspaceMS365(new UserPasswordCredentials(Admin, Password))).GetUsersByPrefixAsync("ca", false);
        // The prefix "ca" matches only carl, so anna is left out.
        Assert.Equal(new[] { "carl@example.org" }, users.Select(u => u.EmailAddress));
    }
}
