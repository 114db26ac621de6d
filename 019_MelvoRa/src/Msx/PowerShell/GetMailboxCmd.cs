/*
 * Reads Exchange mailboxes through Get-Mailbox and turns each into a MailboxItem holding
 * addresses, server, GUID, type and custom attributes. GetMailboxes lists all mailboxes and can be
 * limited to a server for on-premises connections, switched to archives, widened with
 * IgnoreDefaultScope, and filtered locally by excluded RecipientTypeDetails; the result is then
 * sorted. Single lookups by GUID or primary SMTP address try -Identity first, and if that fails
 * they fetch everything and filter on the named field. Each public read has a Locked twin that
 * makes calls wait on one static lock.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;

namespace MelvoRa.Msx.PowerShell
{
    public class GetMailboxCmd : PSCommand
    {
        const string MyCmd = "Get-Mailbox";

        /// <summary>
        /// Adds -IgnoreDefaultScope to single-mailbox lookups only; GetAllMailboxIgnoreDefaultScope
        /// controls the same switch for the listing in GetMailboxes.
        /// </summary>
        public bool GetMailboxIgnoreDefaultScope { get; set; }
        public bool GetAllMailboxIgnoreDefaultScope { get; set; }

        public GetMailboxCmd(bool connectExchangeOnline, string remoteServerName, string user, string password) :
            base(connectExchangeOnline, remoteServerName, user, password)
        {
        }
        public GetMailboxCmd(Connection connection) : base(connection)
        {
        }

        public class MailboxItem : PSObject, IComparable
        {
            public string DisplayName { get; set; }
            public string EmailAdress { get; set; }
            public string UserPrincipalName { get; set; }
            public string ServerName { get; set; }
            public string Guid { get; set; }
            public bool IsArchiveMailbox { get; set; }
            /// <summary>
            /// MbxType holds RecipientTypeDetails, the same property that GetMailboxes uses for its
            /// exclusion filter.
            /// </summary>
            public string MbxType { get; set; }
            public string[] CustomAttributes { get; set; }
            public string[][] ExtensionCustomAttributes { get; set; }

            /// <summary>
            /// isArchiveMailbox is stored exactly as the caller passes it; it is not read from the
            /// object.
            /// </summary>
            public MailboxItem(PSObject obj, bool isArchiveMailbox, bool connectExchangeOnline) : base(obj.AutomationPSObject)
            {
                EmailAdress = GetPropertyAsString("WindowsEmailAddress", NotSetText);
                // On Exchange Online the server name is a fixed host instead of the object's
                // ServerName property.
                ServerName = connectExchangeOnline ? "outlook.office365.com" : GetPropertyAsString("ServerName", NotSetText);
                DisplayName = GetPropertyAsString("DisplayName", NotSetText);
                Guid = GetPropertyAsString("Guid", NotSetText);
                UserPrincipalName = GetPropertyAsString("UserPrincipalName", NotSetText);
                MbxType = GetPropertyAsString("RecipientTypeDetails", NotSetText);
                IsArchiveMailbox = isArchiveMailbox;

                // Always holds 15 entries, CustomAttribute1 through CustomAttribute15 in order,
                // with string.Empty passed as the fallback for each.
                CustomAttributes = GetCustomProps("CustomAttribute", 15);
                // Unlike CustomAttributes, this array only gets an entry for each
                // ExtensionCustomAttribute1 to 5 that returned a non-null array. Its length can be
                // anywhere from 0 to 5, so the position of an entry does not tell which attribute
                // number it came from.
                ExtensionCustomAttributes = GetMultiCustomProps("ExtensionCustomAttribute", 5);
            }

            /// <summary>
            /// Only the first non-empty field on this item decides the order, checked as
            /// EmailAdress, then UserPrincipalName, then Guid, then MbxType, and it is compared
            /// with the other item's same field. Later fields are never used to break a tie: two
            /// items with equal addresses compare as 0 even if their GUIDs differ. A null argument
            /// or one of another type makes this item sort after it.
            /// </summary>
            public int CompareTo(object obj)
            {
                if (obj == null) return 1;
                if (obj.GetType() != typeof(MailboxItem)) return 1;
                var o = obj as MailboxItem;
                if (!string.IsNullOrEmpty(EmailAdress)) return EmailAdress.CompareTo(o.EmailAdress);
                if (!string.IsNullOrEmpty(UserPrincipalName)) return UserPrincipalName.CompareTo(o.UserPrincipalName);
                if (!string.IsNullOrEmpty(Guid)) return Guid.CompareTo(o.Guid);
                if (!string.IsNullOrEmpty(MbxType)) return MbxType.CompareTo(o.MbxType);
                return IsArchiveMailbox.CompareTo(o.IsArchiveMailbox);
            }

            private string[][] GetMultiCustomProps(string name, int count)
            {
                var result = new List<string[]>();
                for (var i = 1; i <= count; i++)
                {
                    var pv = GetPropertyAsStringArray($"{name}{i}");
                    if (pv != null)
                    {
                        var list = new List<string>();
                        foreach (var item in pv)
                        {
                            list.Add(item);
                        }
                        result.Add(list.ToArray());
                    }
                }
                return result.ToArray();
            }

            private string[] GetCustomProps(string name, int count)
            {
                var result = new List<string>();
                for (var i = 1; i <= count; i++)
                {
                    result.Add(GetPropertyAsString($"{name}{i}", string.Empty));
                }
                return result.ToArray();
            }
        }

        /// <summary>
        /// Static, so every GetMailboxCmd instance shares it and Locked calls on different
        /// instances also run one at a time.
        /// </summary>
        private static readonly object RunCmdLock = new object();

        public List<MailboxItem> GetMailboxesLocked(string server, List<string> excludedRecipientTypeDetails = null, bool isArchiveMailbox = false)
        {
            lock (RunCmdLock)
            {
                return GetMailboxes(server, excludedRecipientTypeDetails, isArchiveMailbox);
            }
        }
        public List<MailboxItem> GetMailboxes(string server, List<string> excludedRecipientTypeDetails = null, bool isArchiveMailbox = false)
        {
            var result = new List<MailboxItem>();
            var param = new List<Param> {
                new Param("-ResultSize", "unlimited")
            };
            // -Server is sent only when a server is given and ConnectO365 is false; for Office 365
            // connections the server argument is ignored.
            if (!string.IsNullOrEmpty(server) && !this.ConnectO365)
            {
                param.Add(new Param("-Server", server));
            }
            if (isArchiveMailbox)
            {
                param.Add(new Param("-Archive"));
            }
            if (GetAllMailboxIgnoreDefaultScope)
            {
                param.Add(new Param("-IgnoreDefaultScope"));
            }
            var resultItems = this.RunCommand(new Cmd(MyCmd, param));
            if (excludedRecipientTypeDetails != null && excludedRecipientTypeDetails.Count > 0)
            {
                var including = new List<string>();
                foreach (var type in excludedRecipientTypeDetails)
                {
                    // Each excluded type becomes a clause such as $_.RecipientTypeDetails -ne
                    // 'A''B' for the type A'B, with single quotes doubled for PowerShell. The
                    // clauses are joined with -and, so an item stays only if it matches none of
                    // the excluded types.
                    including.Add($"$_.RecipientTypeDetails -ne '{type?.Replace("'", "''")}'");
                }
                var filterText = string.Join(" -and ", including);
                resultItems = this.ApplyFilter(resultItems, ScriptBlock.Create(filterText));
            }
            foreach (var obj in resultItems)
            {
                result.Add(new MailboxItem(obj, isArchiveMailbox, this.ConnectO365));
            }
            // Sort the result list
            result.Sort((x, y) => x.CompareTo(y));
            return result;
        }

        private MailboxItem GetMailbox(string user, bool isArchiveMailbox, string field)
        {
            var param = new List<Param>
            {
                new Param("-Identity", user)
            };
            if (isArchiveMailbox)
            {
                param.Add(new Param("-Archive"));
            }
            if (GetMailboxIgnoreDefaultScope)
            {
                param.Add(new Param("-IgnoreDefaultScope"));
            }
            param.Add(new Param("-ResultSize", "1"));
            var psObjects = this.RunCommand(new Cmd(MyCmd, param));
            // If the identity lookup returns nothing or more than one object, the parameters are
            // rebuilt without -Identity, all mailboxes are fetched, and the result is narrowed by
            // a script-block equality test on the given field. For example,
            // GetMailboxByMailAddress("a'b@x") filters on $_.PrimarySmtpAddress -eq 'a''b@x'.
            if (psObjects == null || psObjects.Count != 1)
            {
                // Try again with out using the -Identity parameter
                param.Clear();
                if (isArchiveMailbox)
                {
                    param.Add(new Param("-Archive"));
                }
                if (GetMailboxIgnoreDefaultScope)
                {
                    param.Add(new Param("-IgnoreDefaultScope"));
                }
                param.Add(new Param("-ResultSize", "unlimited"));
                psObjects = this.RunCommand(new Cmd(MyCmd, param));

                var filter = $"$_.{field} -eq '{user?.Replace("'", "''")}'";
                psObjects = this.ApplyFilter(psObjects, ScriptBlock.Create(filter));
            }

            // Exactly one match is still required after the fallback; zero or several matches
            // return null.
            if (psObjects != null && psObjects.Count == 1)
            {
                return new MailboxItem(psObjects[0], isArchiveMailbox, this.ConnectO365);
            }
            return null;
        }

        public MailboxItem GetMailboxByGuidLocked(string user, bool isArchiveMailbox)
        {
            lock (RunCmdLock)
            {
                return GetMailboxByGuid(user, isArchiveMailbox);
            }
        }
        /// <summary>
        /// Get Mailbox by it's GUID
        /// </summary>
        /// <param name="user"></param>
        /// <param name="isArchiveMailbox"></param>
        /// <returns></returns>
        public MailboxItem GetMailboxByGuid(string user, bool isArchiveMailbox)
        {
            return GetMailbox(user, isArchiveMailbox, "Guid");
        }

        public MailboxItem GetMailboxByMailAddressLocked(string user, bool isArchiveMailbox)
        {
            lock (RunCmdLock)
            {
                return GetMailboxByMailAddress(user, isArchiveMailbox);
            }
        }
        /// <summary>
        /// Get Mailbox by it's Primary SMTP Address
        /// </summary>
        /// <param name="user"></param>
        /// <param name="isArchiveMailbox"></param>
        /// <returns></returns>
        public MailboxItem GetMailboxByMailAddress(string user, bool isArchiveMailbox)
        {
            return GetMailbox(user, isArchiveMailbox, "PrimarySmtpAddress");
        }
    }
}
