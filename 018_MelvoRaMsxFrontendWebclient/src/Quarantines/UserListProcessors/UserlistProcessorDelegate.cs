/*
 * Base decorator for IUserlistProcessor that forwards every call unchanged to a wrapped parent
 * processor. Subclasses override only the virtual members they need to intercept, and the rest
 * still reach the parent.
 */
using System.Collections.Generic;
using DBSchema.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.UserListProcessors
{
    public abstract class UserlistProcessorDelegate : IUserlistProcessor
    {
        /// <summary>
        /// The parent does all the work for any member a subclass does not override.
        /// </summary>
        protected UserlistProcessorDelegate(IUserlistProcessor parent)
        {
            Parent = parent;
        }

        protected IUserlistProcessor Parent { get; }

        public virtual void AddToWhitelist(string userid, string addresses, string delegatedBy = null)
        {
            Parent.AddToWhitelist(userid, addresses, delegatedBy);
        }

        public virtual void AddToBlacklist(string userid, string addresses, string delegatedBy = null)
        {
            Parent.AddToBlacklist(userid, addresses, delegatedBy);
        }

        public virtual void RemoveFromWhitelist(string userid, string addresses, string delegatedBy = null)
        {
            Parent.RemoveFromWhitelist(userid, addresses, delegatedBy);
        }

        public virtual void RemoveFromBlacklist(string userid, string addresses, string delegatedBy = null)
        {
            Parent.RemoveFromBlacklist(userid, addresses, delegatedBy);
        }

        public virtual ICollection<Userlist> GetWhitelist(string userid)
        {
            return Parent.GetWhitelist(userid);
        }

        public virtual ICollection<Userlist> GetBlacklist(string userid)
        {
            return Parent.GetBlacklist(userid);
        }
    }
}
