/*
 * Collects mailbox statistics by running Get-Mailbox followed by Get-MailboxStatistics in one
 * RunCommands call. The query can be limited to a server for on-premises connections and switched
 * to archive mailboxes on both commands. Results can be filtered locally by excluded MailboxType
 * values. They are then turned into MailboxStatsItem snapshots and sorted by display name, server,
 * type, type detail and archive flag. The class can only be built from an existing Connection.
 */
using MelvoRa.Cymerel.Util;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;

namespace MelvoRa.Msx.PowerShell
{
    public class GetMailboxStatsCmd : PSCommand
    {
        public GetMailboxStatsCmd(Connection connection) : base(connection) {}

        public class MailboxStatsItem : PSObject, System.IComparable
        {
            public string DisplayName { get; set; } = string.Empty;
            public string ServerName { get; set; } = string.Empty;
            public string MbxType { get; set; } = string.Empty;
            public string MbxTypeDetail { get; set; } = string.Empty;
            public bool IsArchiveMailbox { get; set; }

            internal MailboxStatsItem(PSObject obj, bool isArchiveMailbox, bool connectExchangeOnline) : base(obj.AutomationPSObject)
            {
                DisplayName = GetPropertyAsString("DisplayName", NotSetText);
                // On Exchange Online the server name is a fixed host instead of the statistics
                // object's ServerName.
                ServerName = connectExchangeOnline ? "outlook.office365.com" : GetPropertyAsString("ServerName", NotSetText);
                MbxType = GetPropertyAsString("MailboxType", NotSetText);
                MbxTypeDetail = GetPropertyAsString("MailboxTypeDetail", NotSetText);
                IsArchiveMailbox = isArchiveMailbox;
            }

            /// <summary>
            /// Compares field by field and moves to the next field only on a tie, so equal display
            /// names fall through to server, type, detail and finally the archive flag, with false
            /// before true. A null argument or one of another type makes this item sort after it.
            /// </summary>
            public int CompareTo(object obj)
            {
                if (obj == null || obj.GetType() != typeof(MailboxStatsItem)) return 1;
                var o = obj as MailboxStatsItem;
                int r;
                r = DisplayName.CompareTo(o.DisplayName);
                if (r != 0) return r;
                r = ServerName.CompareTo(o.ServerName);
                if (r != 0) return r;
                r = MbxType.CompareTo(o.MbxType);
                if (r != 0) return r;
                r = MbxTypeDetail.CompareTo(o.MbxTypeDetail);
                if (r != 0) return r;
                return IsArchiveMailbox.CompareTo(o.IsArchiveMailbox);
            }
        }

        /// <summary>
        /// Get a list of mailbox statistics
        /// </summary>
        /// <param name="server"></param>
        /// <param name="excludedMailboxTypes">List of mailbox types that will be excluded</param>
        /// <param name="isArchiveMailbox"></param>
        /// <returns></returns>
        public List<MailboxStatsItem> GetMailboxStatistics(string server, List<string> excludedMailboxTypes = null, bool isArchiveMailbox = false)
        {
            var param = new List<Param> {
                new Param("-ResultSize", "unlimited")
            };
            // -Server is added only when a server is given and ConnectO365 is false.
            if (!string.IsNullOrEmpty(server) && !this.ConnectO365)
            {
                param.Add(new Param("-Server", server));
            }
            if (isArchiveMailbox)
            {
                param.Add(new Param("-Archive"));
            }
            // Get-MailboxStatistics gets only -Archive; it receives no -Server or -ResultSize
            // here.
            var statsParam = new List<Param>();
            if (isArchiveMailbox)
            {
                statsParam.Add(new Param("-Archive"));
            }
            var cmds = new List<Cmd> { new Cmd("Get-Mailbox", param), new Cmd("Get-MailboxStatistics", statsParam) };
            var psObjects = this.RunCommands(cmds);
            if (excludedMailboxTypes != null && excludedMailboxTypes.Count > 0)
            {
                // For example, excluding A and B gives $_.MailboxType -ne 'A' -and $_.MailboxType
                // -ne 'B', with any single quote in a type doubled for PowerShell.
                var types = excludedMailboxTypes.Select(type => $"$_.MailboxType -ne '{type?.Replace("'", "''")}'");
                var filterText = string.Join(" -and ", types);
                psObjects = this.ApplyFilter(psObjects, ScriptBlock.Create(filterText));
            }
            // Convert psobjects to mailbox stats items and store them into a list
            var result = new List<MailboxStatsItem>();
            foreach (var obj in psObjects)
            {
                // isArchiveMailbox is copied from the request; it is not read from the result.
                result.Add(new MailboxStatsItem(obj, isArchiveMailbox, this.ConnectO365));
            }

            // Sort the result list
            result.Sort((x, y) => x.CompareTo(y));
            return result;
        }
    }
}
