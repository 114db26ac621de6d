/*
 * Holds a display name and a lock owner; a null or empty owner means unlocked, and IsLockedBy
 * requires an exact string match with a non-null owner.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Configurations
{
    public class CheckForLock : ICheckForLock
    {
        public CheckForLock(string displayName, string lockedBy)
        {
            DisplayName = displayName;
            LockedBy = lockedBy;
        }

        public string DisplayName { get; }
        public string LockedBy { get; }

        public bool IsLocked()
        {
            return !string.IsNullOrEmpty(LockedBy);
        }

        public bool IsLockedBy(string identifier)
        {
            return LockedBy != null && LockedBy.Equals(identifier);
        }
    }
}
