/*
 * Creates transactions and read-only contexts for the different stores. Generic ones are chosen by
 * entity type; fixed ones serve TC, clerk, TNT and object access. TC contexts can also be scoped
 * to a master config, a server or a tenant. Some read-only factories return ReadonlyContext and
 * others return a plain SellenorDBContext.
 */
using MelvoRa.Gemini;
using TC;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
	public interface ITransactionFactory
	{
		ITransaction CreateTransaction<TGeminiType>(ReferenceResolving referenceResolving) where TGeminiType : SellenorDBEntity, new();

    ReadonlyContext CreateReadOnlyContext<TGeminiType>(ReferenceResolving referenceResolving) where TGeminiType : SellenorDBEntity, new();

    ITransaction CreateTransactionTC(ReferenceResolving referenceResolving, bool keepLock);
		/// <summary>
		/// This is the only factory where referenceResolving defaults to null.
		/// </summary>
		SellenorDBContext CreateReadonlyContextTC(ReferenceResolving referenceResolving = null);
		SellenorDBContext CreateReadonlyContextTCForMasterConfig(MasterConfig masterConfig);
		SellenorDBContext CreateReadonlyContextTCForServerConfig(Server server);
		SellenorDBContext CreateReadonlyContextTCForTenant(Tenant tenant);

		ITransaction CreateTransactionClerk(bool keepLock);
    ITransaction CreateTransactionTCForTenant(Tenant tenant, bool keepLock);
    ITransaction CreateTransactionTNT(bool keepLock);
		SellenorDBContext CreateReadonlyContextClerk();
		ReadonlyContext CreateReadonlyContextTNT();
		ReadonlyContext CreateReadonlyContextObjAccess();
	}
}
