/*
 * Holds one User per thread in a ThreadLocal. A lookup fails when this thread never set a user or
 * set null. Code that resumes on another thread after an await sees that thread's value instead.
 */
using System.Threading;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication;

public static class ThreadLocalCurrentUser
{
    public static bool TryGetThreadLocalUser(out User user)
    {
        if (!CurrentUser.IsValueCreated || CurrentUser.Value == null)
        {
            user = null;
            return false;
        }

        user = CurrentUser.Value;
        return true;
    }

    public static void SetCurrentUserForThread(User user)
    {
        CurrentUser.Value = user;
    }

    private static readonly ThreadLocal<User> CurrentUser = new();
}
