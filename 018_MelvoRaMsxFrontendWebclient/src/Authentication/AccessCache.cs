/*
 * Pairs an access object with a forbidden role name, both settable.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    public sealed class AccessCache
    {
        public ObjAccess.Root.Access MyAccess { get; set; }

        public string ForbiddenRoleName { get; set; }
    }
}
