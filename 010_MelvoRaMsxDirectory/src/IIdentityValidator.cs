/*
 * Turns a Windows identity into a directory User, with the reason reported through an out string.
 */
using System.Security.Principal;

namespace MelvoRa.Msx.Directory
{
    public interface IIdentityValidator
    {
        User ValidateIdentity(WindowsIdentity identity, bool useUpnAsUsername, out string reason);
    }
}
