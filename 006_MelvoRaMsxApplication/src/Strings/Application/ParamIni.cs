/*
 * Supplies a fixed file name, backup file extensions and node and attribute names as read-only
 * static string properties grouped in nested static classes. Each getter only returns its literal;
 * nothing here holds state or touches the file system. Because these are properties rather than
 * const fields, callers read the value from this assembly at run time instead of copying it in at
 * compile time.
 */
namespace MelvoRa.Msx.Application.Strings.Application
{
    public static class ParamIni
    {
        public static string Filename { get { return "param.ini"; } }
    }

    /// <summary>
    /// Every extension begins with a dot, so it can be appended straight onto a full file name, for
    /// example "param.ini" + ".initial" gives "param.ini.initial", with no separator to add.
    /// </summary>
    public static class SBE
    {
        public static string ConfigBackupExtensionLastChange { get { return ".lastChange"; } }
        public static string ConfigBackupExtensionLastMonth { get { return ".lastMonth"; } }
        public static string ConfigBackupExtensionInitial { get { return ".initial"; } }
    }

    public static class MergeInfo
    {
        public static class Nodes
        {
            /// <summary>
            /// The root name's text is "MergeInfo2", not the enclosing class name "MergeInfo", so
            /// code that builds the name from the class name would not match it.
            /// </summary>
            public static string Root { get { return "MergeInfo2"; } }
            public static string Sender { get { return "Sender"; } }
            public static string SenderID { get { return "SenderID"; } }
            public static string SCL { get { return "SCL"; } }
            public static string RetryCount { get { return "RetryCount"; } }
            public static string LastRetryDate { get { return "LastRetryDate"; } }
            public static string Tan { get { return "Tan"; } }
            public static string Recipient { get { return "Recipient"; } }
            public static string Address { get { return "Address"; } }
            public static string X400Address { get { return "X400Address"; } }
            public static string X500Address { get { return "X500Address"; } }
            public static string LegacyExDNAddress { get { return "LegacyExDNAddress"; } }
        }

        public static class Attributes
        {
            public static string IsValid { get { return "IsValid"; } }
        }
    }
}
