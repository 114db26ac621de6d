/*
 * Checks how IsLoginDomain matches tenants. Tenant a lists shared.example as a login domain.
 * Tenant b lists it too, but uses its assigned domains for login, so shared.example finds only a,
 * while b is found by its assigned b.example. The upper-case query shows that case does not
 * matter.
 */
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Tenant.Extensions;
using TNT;
using Xunit;

public class TenantLookupTests
{
    [Fact]
    public void TenantIsFoundByAssignedDomainWhenItLogsInWithThem()
    {
        var ctx = SellenorDBDatabase.CreateMemoryContext();
        // The TNT schema must be registered before Tenant entities can be created in this context.
        ctx.SchemaSet.RegisterSchemaForTNT();
        var a = Contexts.CreateInstance<TNT.Tenant>(ctx);
        a.LoginDomains = new SellenorWStringArray("a.example;shared.example");
        ctx.UpdateEntity(a);
        var b = Contexts.CreateInstance<TNT.Tenant>(ctx);
        b.LoginDomains = new SellenorWStringArray("shared.example");
        b.AssignedDomains = new SellenorWStringArray("b.example");
        b.UseAssignedDomainsForLogin = true;
        ctx.UpdateEntity(b);

        var tenants = ctx.LoadEntities<TNT.Tenant>();
        Assert.Equal(new[] { a.ID }, tenants.Where(t => t.IsLoginDomain("SHARED.example")).Select(t => t.ID));
        Assert.Equal(new[] { b.ID }, tenants.Where(t => t.IsLoginDomain("b.example")).Select(t => t.ID));
    }
}
