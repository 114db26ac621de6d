/*
 * Checks how PermissionServices.Combine merges two delegation permissions for the same user into
 * one. Allowed beats None, and Denied beats Allowed.
 */
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Gemini.ObjectAccess;
using ObjAccess;
using Xunit;

namespace TC.Tests
{
    using Access = ObjAccess.Root.Access;

    [Collection("Gemini schemas")]
    public class PermissionCombineTests
    {
        /// <summary>
        /// Both entries live in one memory context, and only EditOthers is set. Single also asserts
        /// that the merge leaves exactly one delegation permission.
        /// </summary>
        private static Perm_DelegationUser Combine(Access first, Access second)
        {
            var ctx = MelvoRa.Gemini.ObjectAccess.Services.CreateMemoryContext();
            var a = MelvoRa.Gemini.ObjectAccess.Services.CreateEntity<Perm_DelegationUser>(ctx);
            var b = MelvoRa.Gemini.ObjectAccess.Services.CreateEntity<Perm_DelegationUser>(ctx);
            a.EditOthers = (long)first;
            b.EditOthers = (long)second;
            return PermissionServices.Combine(new List<Permission> { a, b }).OfType<Perm_DelegationUser>().Single();
        }

        [Fact]
        public void AllowedInOneRoleAllows()
        {
            Assert.Equal((long)Access.Allowed, Combine(Access.Allowed, Access.None).EditOthers);
        }

        [Fact]
        public void DeniedInOneRoleRefusesDespiteAllowed()
        {
            Assert.Equal((long)Access.Denied, Combine(Access.Allowed, Access.Denied).EditOthers);
        }
    }
}
