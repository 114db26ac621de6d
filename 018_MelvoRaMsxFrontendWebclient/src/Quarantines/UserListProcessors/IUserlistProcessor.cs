/*
 * Adds, removes and reads whitelist and blacklist entries per user id. Each change takes its
 * addresses as one string, plus an optional delegatedBy name that is null by default.
 */
using DBSchema.Poco;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.UserListProcessors
{
    public interface IUserlistProcessor
    {
        void AddToWhitelist(string userid, string addresses, string delegatedBy = null);

        void AddToBlacklist(string userid, string addresses, string delegatedBy = null);

        void RemoveFromWhitelist(string userid, string addresses, string delegatedBy = null);

        void RemoveFromBlacklist(string userid, string addresses, string delegatedBy = null);

        ICollection<Userlist> GetWhitelist(string userid);

        ICollection<Userlist> GetBlacklist(string userid);
    }
}
