/*
 * Stores a consent application ID on one tenant's Azure directory settings inside a database
 * transaction.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.Application;
using MelvoRa.Msx.Frontend.Webclient.Data;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication;

public class ConsentTenantUpdater : IConsentTenantUpdater
{
    private readonly ITransactionFactory _transactionFactory;

    public ConsentTenantUpdater(ITransactionFactory transactionFactory)
    {
        _transactionFactory = transactionFactory;
    }

    public void UpdateLastConsentedId(string tenantIdentifier,
                                      string consentAppId)
    {
        using var transaction = _transactionFactory.CreateTransaction<Tenant>(null);
        // The transaction must be started before its context is used to read the tenant.
        transaction.Start(null);

        SellenorDBContext serverContext = transaction.Context;
        SellenorDBSelector tenantSelector = new SellenorDBSelector(true);
        // The selector matches the tenant whose Identifier equals tenantIdentifier.
        tenantSelector.AddNode(SellenorDBFilter.F(Tenant.MemberSchema.Identifier, tenantIdentifier));
        Tenant tenant = serverContext.GetSingleInstance<Tenant>(tenantSelector);
        using (new SellenorDBEntity.KeepValueIfUnchanged(tenant))
        {
            tenant.DirectoryAzure.LastConsentedId = consentAppId;
        }

        // Execute runs only when the context reports changed entities; otherwise the transaction
        // is disposed without executing.
        if (serverContext.HasChangedEntities())
        {
            transaction.Execute();
        }
    }
}
