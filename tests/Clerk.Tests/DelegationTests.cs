/*
 * Checks that assigning a second collection to a delegation's deputies replaces the first rather
 * than merging into it.
 */
using System.Linq;
using Clerk;
using MelvoRa.Gemini;
using Xunit;

public class DelegationTests
{
    [Fact]
    public void AssigningDelegatedToUsersReplacesTheDeputies()
    {
        Root.RegisterSchema(SellenorRFLSchemaSet.Create());
        var ctx = SellenorDBDatabase.CreateMemoryContext();
        DirectoryUser U(string id) { var u = Contexts.CreateInstance<DirectoryUser>(ctx); u.DirectoryIdentifier = id; ctx.UpdateEntity(u); return u; }
        DirectoryUser a = U("a"), b = U("b"), c = U("c");
        var d = Contexts.CreateInstance<Delegation>(ctx);
        ctx.UpdateEntity(d);

        d.DelegatedToUsers = new SellenorDBCollection<DirectoryUser> { a, b };
        // The second set shares only b with the first, so a leftover a would show that the
        // assignment merged.
        d.DelegatedToUsers = new SellenorDBCollection<DirectoryUser> { b, c };

        Assert.Equal(new[] { "b", "c" }, d.DelegatedToUsers.Select(u => u.DirectoryIdentifier).OrderBy(s => s));
    }
}
