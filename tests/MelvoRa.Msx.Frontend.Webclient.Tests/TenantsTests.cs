/*
 * Tests how TenantReaderService finds a tenant by identifier or log name and filters by state.
 * Reader fills an in-memory TNT context with tenants given as tuples and serves it through
 * TntOnly, whose only working member is CreateReadonlyContextTNT. Each test then checks which
 * lookups find which tenant.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Microsoft.Extensions.Logging.Abstractions;
using TNT;
using Xunit;

public class TenantsTests
{
    /// <summary>
    /// Each tuple gives a tenant's identifier, unique log name and state.
    /// </summary>
    private static TenantReaderService Reader(params (string id, string logName, Root.TenantState state)[] tenants)
    {
        var ctx = SellenorDBDatabase.CreateMemoryContext();
        // The TNT schema must be registered in the context before tenants are created in it.
        ctx.SchemaSet.RegisterSchemaForTNT();
        foreach (var (id, logName, state) in tenants)
        {
            var t = Contexts.CreateInstance<Tenant>(ctx);
            t.Identifier = id;
            t.UniqueLogName = logName;
            t.State = (long)state;
            ctx.UpdateEntity(t);
        }
        return new TenantReaderService(NullLogger<TenantReaderService>.Instance, new TntOnly(ctx));
    }

    [Fact]
    public void TenantIsResolvedByIdentifierAndByLogNameOnlyWhenAsked()
    {
        var reader = Reader(("T-1", "alpha", Root.TenantState.Provisioned), ("T-2", "beta", Root.TenantState.Provisioned));
        // An identifier is found with the second argument false.
        Assert.Equal("T-2", reader.GetTenant("T-2", false).Identifier);
        // A log name is not matched when only the two arguments are given.
        Assert.Null(reader.GetTenant("alpha", false));
        // With the third argument true, the log name "alpha" resolves to the tenant "T-1".
        Assert.Equal("T-1", reader.GetTenant("alpha", false, true).Identifier);
    }

    [Fact]
    public void UnprovisionedTenantIsNotResolvedWhenProvisionedOrRevokedAreAsked()
    {
        var reader = Reader(("T-1", "alpha", Root.TenantState.Created), ("T-2", "beta", Root.TenantState.Revoked));
        // With the second argument true, a tenant in state Created is not returned.
        Assert.Null(reader.GetTenant("T-1", true));
        // With it false, the same tenant is returned.
        Assert.NotNull(reader.GetTenant("T-1", false));
        // A Revoked tenant is returned even with the flag true.
        Assert.NotNull(reader.GetTenant("T-2", true));
    }

    /// <summary>Hands out one in-memory tenant context; the tenant reader needs nothing else.</summary>
    private sealed class TntOnly : ITransactionFactory
    {
        private readonly SellenorDBContext _ctx;
        public TntOnly(SellenorDBContext ctx) => _ctx = ctx;
        /// <summary>
        /// Every call returns the same context, so the reader sees the tenants added in Reader.
        /// </summary>
        public ReadonlyContext CreateReadonlyContextTNT() => _ctx;
        /// <summary>
        /// All other ways of opening a context or transaction throw, so an unexpected call fails
        /// the test.
        /// </summary>
        public ITransaction CreateTransaction<T>(ReferenceResolving r) where T : SellenorDBEntity, new() => throw new System.NotSupportedException();
        public ReadonlyContext CreateReadOnlyContext<T>(ReferenceResolving r) where T : SellenorDBEntity, new() => throw new System.NotSupportedException();
        public ITransaction CreateTransactionTC(ReferenceResolving r, bool keepLock) => throw new System.NotSupportedException();
        public SellenorDBContext CreateReadonlyContextTC(ReferenceResolving r) => throw new System.NotSupportedException();
        public SellenorDBContext CreateReadonlyContextTCForMasterConfig(MasterConfig m) => throw new System.NotSupportedException();
        public SellenorDBContext CreateReadonlyContextTCForServerConfig(Server s) => throw new System.NotSupportedException();
        public SellenorDBContext CreateReadonlyContextTCForTenant(Tenant t) => throw new System.NotSupportedException();
        public ITransaction CreateTransactionClerk(bool keepLock) => throw new System.NotSupportedException();
        public ITransaction CreateTransactionTCForTenant(Tenant t, bool keepLock) => throw new System.NotSupportedException();
        public ITransaction CreateTransactionTNT(bool keepLock) => throw new System.NotSupportedException();
        public SellenorDBContext CreateReadonlyContextClerk() => throw new System.NotSupportedException();
        public ReadonlyContext CreateReadonlyContextObjAccess() => throw new System.NotSupportedException();
    }
}
