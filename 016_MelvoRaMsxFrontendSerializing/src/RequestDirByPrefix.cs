/*
 * Directory lookup requests: an abstract base that holds a name prefix, with subclasses for
 * mail-enabled objects, groups and roles, plus a separate request for the members of a group. The
 * static Create helpers set the prefix and flags in one call.
 */
namespace MelvoRa.Msx.Frontend.Serializing
{
    public abstract class RequestDirByPrefix
    {
        public string? Prefix { get; set; }
    }

    public class RequestDirMailEnabled : RequestDirByPrefix
    {
        /// <summary>
        /// The parameter default of true differs from the property initializer of false.
        /// Create(prefix) therefore asks for mail-enabled objects only, while a plain new instance
        /// does not.
        /// </summary>
        public static RequestDirMailEnabled Create(string prefix, bool mailEnabledOnly = true)
        {
            return new RequestDirMailEnabled()
            {
                Prefix = prefix,
                MailEnabledOnly = mailEnabledOnly
            };
        }
        public bool? MailEnabledOnly { get; set; } = false;
    }

    public class RequestDirGroups : RequestDirMailEnabled
    {
        /// <summary>
        /// The same defaults rule applies here. Create(prefix) sets both MailEnabledOnly and
        /// IncludeDynamic to true, whereas new RequestDirGroups() leaves them false.
        /// </summary>
        public static RequestDirGroups Create(string prefix, bool mailEnabledOnly = true, bool includeDynamic = true)
        {
            return new RequestDirGroups()
            {
                Prefix = prefix,
                MailEnabledOnly = mailEnabledOnly,
                IncludeDynamic = includeDynamic
            };
        }
        public bool IncludeDynamic { get; set; }
    }

    /// <summary>
    /// Does not derive from RequestDirByPrefix. It names the group by Identifier, and its
    /// MailEnabledOnly is a plain bool, not nullable.
    /// </summary>
    public class RequestDirUsersInGroup
    {
        public string? Identifier { get; set; }
        public bool MailEnabledOnly { get; set; }
        public bool IncludeContacts { get; set; }
    }

    public class RequestDirRoles : RequestDirByPrefix
    {
        public bool? IgnoreTemplates { get; set; } = false;
    }
}
