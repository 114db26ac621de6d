/*
 * Looks up users by running Get-User through the PSCommand base class and wraps each result in a
 * UserItem that reads WindowsEmailAddress and Guid when asked. A single lookup first tries
 * -Identity and falls back to a -Filter query on one field only when identity does not give
 * exactly one user. AddFilterParam merges the mail-enabled restriction with any field filter. A
 * lookup by a list of addresses sends one -Identity command per address through RunCommandsSeq.
 */
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Cymerel.Logging;
using System.Management.Automation;
using PSObject = MelvoRa.Msx.PowerShell.PSObject;

namespace MelvoRa.Quamevik.PowerShell
{
    /// <inheritdoc />
    public class GetUserCmd : PSCommand
    {
        /// <inheritdoc />
        public GetUserCmd(bool connectExchangeOnline, string remoteServerName, string user, string password) :
            base(connectExchangeOnline, remoteServerName, user, password, false)
        {
        }

        /// <summary>
        /// Adds -Filter only when there is a filter to add. With onlyMailEnabled true and
        /// additionalFilter "Guid -eq 'x'", the filter becomes "(RecipientType -eq 'UserMailbox'
        /// -or RecipientType -eq 'MailUser') -and Guid -eq 'x'". With false and no additional
        /// filter, nothing is added and Get-User runs unfiltered.
        /// </summary>
        private void AddFilterParam(ICollection<Param> param, bool onlyMailEnabled, string additionalFilter = null)
        {
            string filter = null;
            if (onlyMailEnabled)
            {
                filter = "RecipientType -eq 'UserMailbox' -or RecipientType -eq 'MailUser'";

                if (additionalFilter != null)
                {
                    filter = $"({filter}) -and {additionalFilter}";
                }
            }
            else
            {
                if (additionalFilter != null)
                {
                    filter = additionalFilter;
                }
            }

            if (filter != null)
            {
                param.Add(new Param("-Filter", filter));
            }
        }

        public struct GetUserParams
        {
            public bool OnlyMailEnabled;
            public string MailAddress;
        }

        public struct GetUsersParams
        {
            public bool OnlyMailEnabled;
            public IEnumerable<string> MailAddresses;
        }

        public List<UserItem> GetUsers(bool onlyMailEnabled)
        {
            var param = new List<Param>();
            AddFilterParam(param, onlyMailEnabled);
            // -ResultSize unlimited lifts Get-User's default cap on how many objects it returns.
            param.Add(new Param("-ResultSize", "unlimited"));
            var userMailboxes = RunCommand(new Cmd("Get-User", param));
            return userMailboxes.Select(o => new UserItem(o)).ToList();
        }

        /// <summary>
        /// Returns null when neither the -Identity lookup nor the field filter yields exactly one
        /// user. onlyMailEnabled only affects the second, filter-based attempt.
        /// </summary>
        private UserItem GetUser(string user, bool onlyMailEnabled, string field)
        {
            if (TryGetUserItemViaIdentity(user, out var userViaIdentity))
            {
                return userViaIdentity;
            }

            return TryGetUserViaFieldFilter(user, onlyMailEnabled, field, out var userViaFilter) ? userViaFilter : null;
        }
        
        private bool TryGetUserViaFieldFilter(string user, bool onlyMailEnabled, string field, out UserItem userViaFilter)
        {
            var param = new List<Param>();
            // Single quotes in the value are doubled so the value stays inside the quoted filter
            // literal; for example a'b becomes a''b. A null user gives an empty literal.
            AddFilterParam(param, onlyMailEnabled, $"{field} -eq '{user?.Replace("'", "''")}'");
            param.Add(new Param("-ResultSize", "unlimited"));
            var usersList = RunCommand(new Cmd("Get-User", param));
            // Zero matches and several matches both count as failure, so an ambiguous value never
            // picks one user.
            if (usersList?.Count == 1)
            {
                userViaFilter = new UserItem(usersList[0]);
                return true;
            }

            userViaFilter = null;
            return false;
        }

        private bool TryGetUserItemViaIdentity(string user, out UserItem userViaIdentity)
        {
            var param = new List<Param>() {new Param("-Identity", user)};
            var usersList = RunCommand(new Cmd("Get-User", param));
            if (usersList?.Count == 1)
            {
                userViaIdentity = new UserItem(usersList[0]);
                return true;
            }

            userViaIdentity = null;
            return false;
        }

        /// <summary>
        /// Each address becomes its own Get-User -Identity command. RunCommandsSeq runs the
        /// commands, and every object it returns is wrapped in a UserItem.
        /// </summary>
        private List<UserItem> GetUsers(IEnumerable<string> users, bool onlyMailEnabled, string field)
        {
            var cmds = new List<Cmd>();
            foreach (var user in users)
            {
                var param = new List<Param>() {new Param("-Identity", user)};

                cmds.Add(new Cmd("Get-User", param));
            }

            return RunCommandsSeq(cmds).Select(c => new UserItem(c)).ToList();
        }

        public UserItem GetUserByGuid(string user, bool onlyMailEnabled)
        {
            return GetUser(user, onlyMailEnabled, "Guid");
        }

        public UserItem GetUserByMailAddress(GetUserParams prms)
        {
            return GetUser(prms.MailAddress, prms.OnlyMailEnabled, "WindowsEmailAddress");
        }

        /// <summary>
        /// determines the exisitng mailbox of a email address.
        /// </summary>
        public List<UserItem> GetUsersByMailAddress(GetUsersParams prms)
        {
            return GetUsers(prms.MailAddresses, prms.OnlyMailEnabled, "WindowsEmailAddress");
        }

        public class UserItem : PSObject
        {
            internal UserItem(PSObject psObject) : base(psObject.AutomationPSObject)
            {
            }

            /// <summary>
            /// Both values are read from the wrapped object on every access, with an empty string
            /// passed as the default.
            /// </summary>
            public string EmailAddress => GetPropertyAsString("WindowsEmailAddress", string.Empty);
            public string Guid => GetPropertyAsString("Guid", string.Empty);
        }
    }
}
