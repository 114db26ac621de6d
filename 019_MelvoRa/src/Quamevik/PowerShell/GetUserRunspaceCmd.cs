using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Threading.Tasks;

namespace MelvoRa.Quamevik.PowerShell
{
    public class GetUserRunspaceCmd : PSRunspaceCommand
    {
        public GetUserRunspaceCmd(IPSRunspace runspace) : base(runspace) { }

        public async Task<List<GetUserCmd.UserItem>> GetUsersAsync(bool onlyMailEnabled)
        {
            return await GetUsersByPrefixAsync(string.Empty, onlyMailEnabled);
        }

        public async Task<List<GetUserCmd.UserItem>> GetUsersByPrefixAsync(string prefix, bool onlyMailEnabled)
        {
            // Both branches restrict to mailbox and mail users; onlyMailEnabled only adds the
            // prefix condition.
            string filter = "RecipientType -eq 'UserMailbox' -or RecipientType -eq 'MailUser'";

            if (onlyMailEnabled)
            {
                // The trailing * makes this a prefix match, so an empty prefix matches every
                // address. The prefix is ignored unless onlyMailEnabled is true.
                filter = $"({filter}) -and (WindowsEmailAddress -like '{prefix?.Replace("'", "''")}*')";
            }
            
            var param = new List<IParam>() {new Param<string>("-Filter", filter), new Param<string>("-ResultSize", "unlimited")};

            var userMailboxes = await RunCommandAsync(new Cmd($"Get-User", param)).ConfigureAwait(false);
            return userMailboxes.Select(o => new GetUserCmd.UserItem(o)).ToList();
        }

        public async Task<GetUserCmd.UserItem> GetUserAsync(string emailAddress)
        {
            // Several matches are possible; only the first is returned, and null when there are
            // none.
            var param = new List<IParam>() {new Param<string>("-Filter", "WindowsEmailAddress -eq '" + emailAddress?.Replace("'", "''") + "'")};
            return (await RunCommandAsync(new Cmd("Get-User", param)).ConfigureAwait(false))
                .Select(o => new GetUserCmd.UserItem(o)).FirstOrDefault();
        }
    }
}
