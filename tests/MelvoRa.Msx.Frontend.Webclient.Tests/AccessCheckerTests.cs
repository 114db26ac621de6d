/*
 * Checks how the access checker weighs explicit access rights: a right counts only if its accessor
 * is the current user or one of that user's groups, and a deny from such an accessor beats an
 * allow. Fake implements every service interface the checker takes and returns the in-memory
 * Rights and Accessors lists. Every member the check does not use throws, so reaching any other
 * path fails the test. Rights are added step by step, and the same checker is asked again after
 * each change.
 */
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Gemini.ObjectAccess;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Roles;
using ObjAccess;
using Xunit;
using Access = ObjAccess.Root.Access;

public class AccessCheckerTests
{
    [Fact]
    public void OnlyTheUsersRightsCountAndTheirDenyWins()
    {
        // Only the ObjectIDs matter here: me and myGroup are the current user's accessors, and
        // stranger is not.
        var me = new DirectoryUser { ObjectID = 1 };
        var myGroup = new DirectoryGroup { ObjectID = 2 };
        var stranger = new DirectoryUser { ObjectID = 3 };
        var schema = TNT.Tenant.ClassSchema;
        // All rights target the same object id, 7 in the tenant class schema.
        var id = schema.CreateGeminiId(7);
        var fake = new Fake();
        fake.Accessors.Add(me);
        fake.Accessors.Add(myGroup);
        // The same fake is passed for all five services the checker needs.
        var checker = new ControllerServicesAccessChecker(fake, fake, fake, fake, fake);
        // Creates a full-access right, resets every entry to the given access, binds it to the
        // object id and adds it to the rights the fake returns.
        AccessRight Right(Access access)
        {
            var right = AccessRightServices.FullAccess(schema);
            AccessRightServices.ResetAll(right, access);
            right.GeminiIdentifier = id;
            fake.Rights.Add(right);
            return right;
        }

        Right(Access.Allowed).AccessorUser_RefID = me.ObjectID;
        // A deny for a user outside the accessor list must be ignored, so the allow for me
        // decides.
        Right(Access.Denied).AccessorUser_RefID = stranger.ObjectID;
        Assert.True(checker.IsAccessAllowedBySchemaElement(id, schema, AccessRightViewable.MemberSchema.View));
        // Now a deny reaches the user through the group, and it outranks the user's own allow.
        Right(Access.Denied).AccessorGroup_RefID = myGroup.ObjectID;
        Assert.False(checker.IsAccessAllowedBySchemaElement(id, schema, AccessRightViewable.MemberSchema.View));
    }

    private class Fake : ICurrentUserService, ISecurityContextManager, ISecurityContext, IAccessorsManager, IRolesManagerInternal, IAccessService
    {
        /// <summary>
        /// Returned by GetAccessors as the current user's accessors.
        /// </summary>
        public readonly List<DirectoryItem> Accessors = new List<DirectoryItem>();
        public readonly SellenorDBCollection<AccessRight> Rights = new SellenorDBCollection<AccessRight>();
        private readonly User _user = new User(null) { Email = "me@example.com" };

        public User GetCurrentUser() => _user;
        public User GetCurrentUser(SessionData session) => throw null;
        public bool HasCurrentUser() => true;
        public ISecurityContext GetSecurityContextReadOnly(User user) => this;
        public ISecurityContext GetSecurityContextReadOnly(string tenantId, Root.TokenType type) => throw null;
        public ISecurityContext GetSecurityContextKeepLock(User user) => throw null;
        public ISecurityContext GetSecurityContextKeepLock(string tenantId, Root.TokenType type) => throw null;
        public void SecurityContextAutomaticUpdate() => throw null;
        public bool Exists => true;
        public bool KeepLock => false;
        public bool NoIdOnObjectAccess() => throw null;
        public SellenorDBContext Context => throw null;
        public void Load() => throw null;
        public void ReInit() => throw null;
        public void Save(bool changedOnly = false) => throw null;
        public void AutomaticUpdate() => throw null;
        public void AutomaticCleanup() => throw null;
        public void AddTenantGroupsAndUsers() => throw null;
        /// <summary>
        /// Ignores the selector and always hands out the whole Rights list and its count.
        /// </summary>
        public long LoadAccessRights(out SellenorDBCollection<AccessRight> accessRights, SellenorDBSelector selector = null)
        {
            accessRights = Rights;
            return Rights.Count;
        }
        public long LoadDirectoryItems<T>(out SellenorDBCollection<T> items, SellenorDBSelector selector = null) where T : DirectoryItem, new() => throw null;
        public long LoadRoles(out SellenorDBCollection<Role> roles, SellenorDBSelector selector = null) => throw null;
        public void Dispose() { }
        public IList<DirectoryItem> GetDirectoryAccessors(User user = null) => throw null;
        public IList<DirectoryItem> GetAccessors(User user) => Accessors;
        public IList<DirectoryItem> GetAccessorsNoCache(User user) => throw null;
        public IList<DirectoryItem> GetAccessorsNoCacheForOtherTenant(User user, string tenantId) => throw null;
        public IList<DirectoryItem> GetAccessorsNoCacheForMasterConfig(User user, string configId) => throw null;
        public IList<DirectoryItem> GetAccessorsNoCacheForServer(User user, string configId) => throw null;
        public IEnumerable<Role> GetByLogin(string userLoginName) => throw null;
        /// <summary>
        /// Returns no roles and, below, Access.None for the model schema, so neither grants
        /// anything.
        /// </summary>
        public ICollection<Role> GetForUser(User user) => new List<Role>();
        public ICollection<Role> GetRolesForAccessors(ICollection<DirectoryItem> accessors) => throw null;
        public ICollection<Role> GetByIdentifier(string userid, out User user) => throw null;
        public Access GetAccessByModelSchema(User user, SellenorRFLSchema schema, SellenorRFLSchemaElement schemaElement) => Access.None;
        public Access GetAccessByPermissionSchema(User user, SellenorRFLSchema schema, SellenorRFLSchemaElement schemaElement, out string forbiddenRoleName) => throw null;
        public Access GetAccessByPermissionSchema(User user, SellenorRFLSchema schema, List<SellenorRFLSchemaElement> schemaElements, out string forbiddenRoleName) => throw null;
        public Access GetAccess(Role role, SellenorRFLSchema schema, SellenorRFLSchemaElement schemaElement) => throw null;
        public Access GetAccess(Permission permission, SellenorRFLSchemaElement schemaElement) => throw null;
    }
}
