/*
 * Wraps a SellenorDBContext that holds roles, access rights and directory items. Load, Save and
 * ReInit act on it, and further calls handle automatic update, cleanup and adding tenant groups
 * and users. It is IDisposable, so each holder should dispose it after use.
 */
using System;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    /// <summary>
    /// Access to the security context (roles, access rights and directory items) of a configuration.
    /// </summary>
    public interface ISecurityContext : IDisposable
    {
        bool Exists { get; }
        bool KeepLock { get; }
        bool NoIdOnObjectAccess();
        SellenorDBContext Context { get; }
        void Load();
        void ReInit();
        void Save(bool changedOnly = false);
        void AutomaticUpdate();
        void AutomaticCleanup();
        void AddTenantGroupsAndUsers();
        /// <summary>
        /// Each Load method passes the loaded collection out and returns a long; the selector
        /// defaults to null.
        /// </summary>
        long LoadAccessRights(out SellenorDBCollection<ObjAccess.AccessRight> accessRights, SellenorDBSelector selector = null);
        long LoadDirectoryItems<T>(out SellenorDBCollection<T> items, SellenorDBSelector selector = null) where T : ObjAccess.DirectoryItem, new();
        long LoadRoles(out SellenorDBCollection<ObjAccess.Role> roles, SellenorDBSelector selector = null);
    }
}
