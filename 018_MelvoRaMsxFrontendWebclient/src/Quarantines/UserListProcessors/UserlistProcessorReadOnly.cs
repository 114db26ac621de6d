/*
 * Decorator that blocks all four list changes by throwing ExceptionReadOnly with the operation's
 * name, without calling the parent. GetWhitelist and GetBlacklist are not overridden, so reads
 * still pass through to the wrapped processor.
 */
using MelvoRa.Msx.Frontend.Webclient.Exceptions;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.UserListProcessors
{
    public class UserlistProcessorReadOnly : UserlistProcessorDelegate
    {
        public UserlistProcessorReadOnly(IUserlistProcessor parent) : base(parent)
        {
        }

        public override void AddToWhitelist(string userid, string addresses, string delegatedBy = null)
        {
            throw new ExceptionReadOnly("AddToWhitelist");
        }

        public override void AddToBlacklist(string userid, string addresses, string delegatedBy = null)
        {
            throw new ExceptionReadOnly("AddToBlacklist");
        }

        public override void RemoveFromWhitelist(string userid, string addresses, string delegatedBy = null)
        {
            throw new ExceptionReadOnly("RemoveFromWhitelist");
        }

        public override void RemoveFromBlacklist(string userid, string addresses, string delegatedBy = null)
        {
            throw new ExceptionReadOnly("RemoveFromBlacklist");
        }
    }
}
