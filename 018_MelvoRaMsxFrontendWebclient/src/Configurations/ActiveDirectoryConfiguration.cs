using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations
{
    /// <summary>
    /// Settings for the directory lookup. The AccountForest settings mirror the primary ones for a
    /// separate forest, and UseAccountForest turns them on.
    /// </summary>
    public class ActiveDirectoryConfiguration
    {
        public bool LdapOverSsl { get; set; }

        public List<string> Servers { get; set; }

        /// <summary>
        /// The domain-user from which to query data from
        /// Let it null to use the default user. This property is needed if different users are needed for the auth-server and the AD.
        /// </summary>
        public string User { get; set; }

        /// <summary>
        ///     Password for the user
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        ///     Search filter for groups
        /// </summary>
        public string FilterGroup { get; set; }

        /// <summary>
        ///     Search filter for users
        /// </summary>
        public string FilterUser { get; set; }

        /// <summary>
        ///     Search depth of groups
        /// </summary>
        public int GroupSearchDepth { get; set; }

        /// <summary>
        ///     Root group
        ///     Search starts at root group and continues below
        /// </summary>
        public string RootGroup { get; set; }

        /// <summary>
        ///     Root user
        ///     Search starts at root user and continues below
        /// </summary>
        public string RootUser { get; set; }

        public bool UseAccountForest { get; set; }

        /// <summary>
        ///     Servers as account forest
        /// </summary>
        public List<string> AccountForestServers { get; set; }

        /// <summary>
        /// The domain-user from which to query data from (account-forest)
        /// </summary>
        public string AccountForestUser { get; set; }

        /// <summary>
        ///     Password for the account forest server
        /// </summary>
        public string AccountForestPassword { get; set; }

        /// <summary>
        ///     Account forest filter for groups
        /// </summary>
        public string AccountForestFilterGroup { get; set; }

        /// <summary>
        ///     Account forest filter for users
        /// </summary>
        public string AccountForestFilterUser { get; set; }

        /// <summary>
        ///     Account forest search depth of groups
        /// </summary>
        public int AccountForestGroupSearchDepth { get; set; }

        /// <summary>
        ///     Root group of account forest
        /// </summary>
        public string AccountForestRootGroup { get; set; }

        /// <summary>
        ///     Root user of account forest
        /// </summary>
        public string AccountForestRootUser { get; set; }
    }
}
