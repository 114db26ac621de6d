/*
 * Tests TenantManager paging and the guard that keeps a nested address list from being deleted.
 * Services<TP, TG> implements IControllerServices with a fixed list for GetAll and a DeleteSingle
 * that runs the caller's before-delete hook on one chosen entity. Every other member throws
 * NotSupportedException, so a call the tests do not expect fails at once.
 */
using System;
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.AddressLists;
using MelvoRa.Msx.Frontend.Webclient.Administration;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Xunit;

/// <summary>
/// xUnit runs all test classes sharing this collection name one after another rather than in
/// parallel.
/// </summary>
[Collection("Gemini schemas")]
public class TenantManagerAddressListTests
{
    [Fact]
    public void TenantGetAllPagesAfterCountingTheTotal()
    {
        // The TNT schema is registered in a new schema set before any tenant object is created.
        TNT.Root.RegisterSchema(SellenorRFLSchemaSet.Create());
        // Three tenants, "a", "b" and "c", in that order.
        var tenants = new Services<TNT.Poco.Tenant, TNT.Tenant> { All = new SellenorList<TNT.Poco.Tenant>(new[] {
            new TNT.Poco.Tenant { DisplayName = "a" }, new TNT.Poco.Tenant { DisplayName = "b" }, new TNT.Poco.Tenant { DisplayName = "c" } }) };
        // Only the data services and the bulk loader factory are given; all other dependencies are
        // null.
        var manager = new TenantManager(null, tenants, null, null, null, null, null, null, null, new TenantManagerBulkLoaderFactory(null), null, null, null, null, null, null);

        // Offset 1 and limit 1 skip "a" and keep one tenant.
        var page = (SellenorListTotal<TNT.Poco.Tenant>)manager.GetAll(new TenantPagingOptions { Offset = 1, Limit = 1 }, viewMode: MelvoRa.Msx.Frontend.Serializing.ViewMode.Compact);

        // The total counts all three tenants, not just the page.
        Assert.Equal(3, page.TotalCount);
        Assert.Equal("b", Assert.Single(page.Entities).DisplayName);
    }

    [Fact]
    public void AddressListNestedInAnotherIsNotDeleted()
    {
        var ctx = TC.Poco.Services.CreateMemoryContext();
        var child = TC.Poco.Services.CreateEntity<TC.AddressListGlobal>(ctx);
        var parent = TC.Poco.Services.CreateEntity<TC.AddressListGlobal>(ctx);
        ctx.UpdateEntity(child);
        ctx.UpdateEntity(parent);
        var lists = new Services<TC.Poco.AddressListNamed, TC.AddressListGlobal> { Entity = child };
        var service = new AddressListService(null, lists);

        // The first delete passes, because no list contains the child yet; the fake deletes
        // nothing, so the child is still there.
        service.DeleteAsync(child.ObjectID).Wait();
        parent.ChildrenListAdd(new SellenorDBCollection<TC.AddressListBase>(child));
        // Once the parent lists the child, the delete hook must refuse with
        // ExceptionPreconditionFailed.
        Assert.Throws<ExceptionPreconditionFailed>(() => service.DeleteAsync(child.ObjectID).Wait());
    }

    /// <summary>Stands in for the data layer: hands out fixed results and runs the delete hook on one entity.</summary>
    private sealed class Services<TP, TG> : IControllerServices<TP, TG> where TP : PocoEntity, new() where TG : SellenorDBEntity, new()
    {
        /// <summary>
        /// Returned as-is by GetAll, whatever parameters are given.
        /// </summary>
        public SellenorList<TP> All;
        /// <summary>
        /// The entity each delete hook runs on, whatever id is passed.
        /// </summary>
        public TG Entity;
        public SellenorList<TP> GetAll(Action<GetParameters<TG>> p = null) => All;
        /// <summary>
        /// The parameter action is invoked directly, so callers must pass one; it fills the
        /// parameters, and their BeforeDelete hook then runs on Entity.
        /// </summary>
        public void DeleteSingle(long id, Action<DeleteParameters<TG>> p = null) { var d = new DeleteParameters<TG>(); p(d); d.BeforeDelete(Entity); }
        public SellenorList<TP> GetFiltered(SellenorDBSelector s, Action<GetParameters<TG>> p = null) => throw new NotSupportedException();
        public TP GetSingle(long id, Action<GetParameters<TG>> p = null) => throw new NotSupportedException();
        public TG GetSingle(long id, Action<GetParameters<TG>> p, out ObjAccess.AccessRight a) => throw new NotSupportedException();
        public TP GetSingle(SellenorDBSelector s, Action<GetParameters<TG>> p = null) => throw new NotSupportedException();
        public TP GetSingle(string n, SellenorDBSelector s, Action<GetParameters<TG>> p = null) => throw new NotSupportedException();
        public TG GetSingleBySchema(string n, SellenorDBSelector s, Action<GetParameters<TG>> p, out ObjAccess.AccessRight a) => throw new NotSupportedException();
        public TP CreateSingle(string n, TP poco, Action<CreationParameters<TG>> p = null) => throw new NotSupportedException();
        public TP CreateSingle(TP poco, Action<CreationParameters<TG>> p = null) => throw new NotSupportedException();
        public TP CreateSingleBySchema(SellenorRFLSchema s, TP poco, Action<CreationParameters<TG>> p = null) => throw new NotSupportedException();
        public TP UpdateSingleInstance(TP poco, Action<UpdateParameters<TG>> p = null) => throw new NotSupportedException();
        public TP UpdateSingle(long id, TP poco, Action<UpdateParameters<TG>> p = null) => throw new NotSupportedException();
        public TP UpdateSingle(SellenorDBSelector s, TP poco, Action<UpdateParameters<TG>> p = null) => throw new NotSupportedException();
        public SellenorList<TP> UpdateMulti(IEnumerable<TP> pocos, Action<UpdateMultiParameters<TG>> p = null) => throw new NotSupportedException();
        public DeleteMultipleResult DeleteMulti(IEnumerable<long> ids, Action<DeleteParameters<TG>> p = null) => throw new NotSupportedException();
    }
}
