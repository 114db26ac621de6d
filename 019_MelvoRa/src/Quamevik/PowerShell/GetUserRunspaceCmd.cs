/*
 * Runs Get-User asynchronously on an IPSRunspace supplied by the caller and returns the results as
 * GetUserCmd.UserItem wrappers. GetUsersAsync is GetUsersByPrefixAsync with an empty prefix, so it
 * lists all users, or only mail-enabled ones when asked.
 */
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
            // Both branches match the prefix (the trailing * makes it a prefix match, so an empty
            // prefix matches every address); onlyMailEnabled also restricts to mailbox and mail users.
            string filter = $"WindowsEmailAddress -like '{prefix?.Replace("'", "''")}*'";

            if (onlyMailEnabled)
            {
                filter = $"(RecipientType -eq 'UserMailbox' -or RecipientType -eq 'MailUser') -and ({filter})";
            }
            
            var param = new List<IParam>() {new Param<string>("-Filter", filter), new Param<string>("-ResultSize", "unlimited")};

            // ConfigureAwait(false) lets the continuation run without going back to the caller's
            // synchronization context.
            var userMailboxes = await RunCommandAsync(new Cmd($"Get-User", param)).ConfigureAwait(false);
            return userMailboxes.Select(o => new GetUserCmd.UserItem(o)).ToList();
        }

        public async Task<GetUserCmd.UserItem> GetUserAsync(string emailAddress)
        {
            // This is an exact-match filter with single quotes doubled. No -ResultSize is given,
            // and FirstOrDefault gives null when nothing matches and the first object when several
            // match.
            var param = new List<IParam>() {new Param<string>("-Filter", "WindowsEmailAddress -eq '" + emailAddress?.Replace("'", "''") + "'")};
            return (await RunCommandAsync(new Cmd("Get-User", param)).ConfigureAwait(false))
                .Select(o => new GetUserCmd.UserItem(o)).FirstOrDefault();
        }
    }
}
