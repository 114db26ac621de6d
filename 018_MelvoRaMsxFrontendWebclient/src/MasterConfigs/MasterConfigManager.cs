/*
 * Builds database contexts from master configurations and records on tenants which master
 * configuration was applied and when. GetMasterConfigContext wraps the master configuration and
 * the web client settings in a MasterConfigInfo. It asks the tenant maintenance services for that
 * configuration's XML and turns the XML into a context. UpdateChangedTenants reloads the given
 * tenants inside its own TNT transaction so the writes go through that transaction's context, then
 * executes the transaction once for the whole list.
 */
namespace MelvoRa.Msx.Frontend.Webclient.MasterConfigs;

using System.Collections.Generic;
using System.Linq;
using MelvoRa.Cymerel.Util;
using ConfigData;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using DBSchema;
using Microsoft.Extensions.Options;
using ObjAccess;

public interface IMasterConfigManager
{
    SellenorDBContext GetMasterConfigContext( TNT.MasterConfig masterConfig );

    void UpdateChangedTenants( IList<TNT.Tenant> tenants, SellenorDateTime when );
}

public class MasterConfigManager : IMasterConfigManager
{
    private readonly WebClientConfiguration                 _webClientConfiguration;
    private readonly Tenants.ITenantMaintenanceServices     _tenantMaintenanceServices;
    private readonly ITransactionFactory                    _transactionFactory;

    public MasterConfigManager( IOptionsMonitor<WebClientConfiguration> webClientConfiguration, ITransactionFactory transactionFactory, Tenants.ITenantMaintenanceServices tenantMaintenanceServices )
    {
        // CurrentValue is read once here and kept, so later changes to the monitored options are
        // not seen by this instance.
        _webClientConfiguration = webClientConfiguration.CurrentValue;
        _transactionFactory = transactionFactory;
        _tenantMaintenanceServices = tenantMaintenanceServices;
    }

    public void UpdateChangedTenants( IList<TNT.Tenant> tenants, SellenorDateTime when )
    {
        // An empty list returns before any transaction is created, so no database work happens; a
        // null list throws from Any.
        if ( ! tenants.Any() )
        {
            return;
        }

        using ITransaction transaction  = _transactionFactory.CreateTransactionTNT(true);
        transaction.Start();
        SellenorDBContext ctxTnt = transaction.Context;

        // Load tenants to ensure correct context data
        SellenorDBSelector sel = new( SellenorDBFilter.Binding.OR );
        // Binding.OR combined with one ID filter per tenant; the tenants are reloaded in this
        // transaction's context, so the updates below apply to the context's own copies and not to
        // the objects passed in.
        sel.AddNodes( tenants.Select( t => SellenorDBFilter.F( SellenorDBEntity.MemberSchema.ID, t.ObjectID ) ) );
        ctxTnt.LoadEntities( out SellenorDBCollection<TNT.Tenant> tenantsInTc, sel );

        // Update the tenants
        foreach ( TNT.Tenant mcOnTenant in tenantsInTc )
        {
            using ( new SellenorDBEntity.KeepValueIfUnchanged( mcOnTenant ) )
            {
                // The tenant's current MasterConfig becomes its AppliedMasterConfig, and every
                // tenant in the list gets the same passed-in date.
                mcOnTenant.AppliedMasterConfig = mcOnTenant.MasterConfig;
                mcOnTenant.AppliedMasterConfigDate = when;
                ctxTnt.UpdateEntity( mcOnTenant );
            }
        }

        // Execute is reached only after every loaded tenant has been updated, so the updates are
        // executed together; an exception in the loop leaves the using block without reaching it.
        transaction.Execute();
    }

    public SellenorDBContext GetMasterConfigContext( TNT.MasterConfig masterConfig )
    {
        MasterConfigInfo                   info            = new( masterConfig, _webClientConfiguration );
        
        // Whatever GetConfiguration returns, null included, is passed as is to
        // CreateContextFromXml.
        string? configXml = _tenantMaintenanceServices.GetConfiguration( info );
        
        SellenorDBContext context = RemotingContextHelper.CreateContextFromXml( configXml, true );
        return context;
    }
}
