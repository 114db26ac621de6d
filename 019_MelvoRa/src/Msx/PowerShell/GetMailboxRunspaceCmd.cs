/*
 * Lists mailboxes asynchronously over a shared runspace. Get-Mailbox runs with an unlimited result
 * size and, when a prefix is given, a filter on the server side. Results are wrapped as
 * non-archive Exchange Online MailboxItems, so ServerName is always the fixed online host, and are
 * then sorted with MailboxItem.CompareTo.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MelvoRa.Msx.PowerShell
{
    using IParam = PSRunspaceCommand.IParam;
    using Param = PSRunspaceCommand.Param<string>;
    using Cmd = PSRunspaceCommand.Cmd;
    public class GetMailboxRunspaceCmd : PSRunspaceCommand
    {
        public GetMailboxRunspaceCmd(IPSRunspace runspace) : base (runspace) {}

        public async Task<List<GetMailboxCmd.MailboxItem>> GetMailboxesAsync()
        {
            return await GetMailboxesByPrefixAsync(null);
        }

        public async Task<List<GetMailboxCmd.MailboxItem>> GetMailboxesByPrefixAsync(string? prefix)
        {
            var param = new List<IParam> { new Param("-ResultSize", "unlimited") };
            if (prefix != null)
            {
                // For example, the prefix ab'c produces (WindowsEmailAddress -like 'ab''c*'). A
                // null prefix adds no filter, while an empty prefix matches every address.
                param.Add(new Param("-Filter", $"(WindowsEmailAddress -like '{prefix.Replace("'", "''")}*')"));
            }
            var cmdlets = await RunCommandAsync(new Cmd("Get-Mailbox", param)).ConfigureAwait(false);
            var result = cmdlets.Select(cmdlet => new GetMailboxCmd.MailboxItem(cmdlet, false, true));
            var list = result.ToList();
            // Sort the result list
            list.Sort((x, y) => x.CompareTo(y));
            return list;
        }
    }
}
