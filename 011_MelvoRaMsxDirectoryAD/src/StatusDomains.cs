/*
 * Domain tags that the log calls pass to group Active Directory messages.
 */
namespace MelvoRa.Msx.Directory.AD
{
    public static class StatusDomains
    {
        public const string ActiveDirectory = "ADACC";

        public const string ActiveDirectoryUser = "AD User";

        public const string ActiveDirectoryTextResolver = "AD.TextResolver";
    }
}
