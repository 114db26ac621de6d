/*
 * Runs a task that merges one or more master configurations into their assigned tenants. For each
 * master it builds a source context once. Each selected tenant in state 1 gets its own
 * transaction: objects from a different, previously applied master are removed, the master is
 * merged, and missing override objects are created. The transaction is executed only if something
 * changed. Each tenant that finishes without an exception gets an AppliedMasterConfig record,
 * which goes into the JSON task result, and a change log entry. At the end, failures mark the task
 * failed, and those tenants get their applied master and date stored.
 */
namespace MelvoRa.Msx.Frontend.Webclient.MasterConfigs.Tasks;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using ConfigData;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using MelvoRa.Msx.Frontend.Webclient.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Newtonsoft.Json;
using ObjAccess;
using TNT;

public class ApplyMasterConfigTask : TaskRunner
{
    private readonly IReadOnlyCollection<MasterConfig>? _masterConfigurations;

    private readonly IReadOnlyCollection<long> _tenantIds;

    /// <summary>
    /// The related objects are computed from the raw arguments for the base constructor, before any
    /// field of this instance is set.
    /// </summary>
    public ApplyMasterConfigTask( IReadOnlyCollection<MasterConfig> masterConfigurations, string redirectUri, IReadOnlyCollection<long>? tenantIds, bool verbose, int waitTime, ITasksService tasksService, Authentication.User? runAsUser )
        : base( new Parameters( "Apply master configurations", DBSchema.Root.TaskType.TNT_ApplyMasterConfig, redirectUri, runAsUser )
                { Verbose = verbose, WaitTimeSeconds = waitTime, InitialRelatedObjects = CreateInitialRelatedObjects( masterConfigurations, tenantIds ) },
                tasksService )
    {
        // A null tenant list becomes empty, which RunTask treats as all tenants assigned to each
        // master configuration.
        _tenantIds = tenantIds ?? Array.Empty<long>();
        _masterConfigurations = masterConfigurations;
    }

    /// <summary>
    /// Collects the Gemini IDs of the master configurations plus the involved tenants: with null
    /// tenant IDs, every tenant assigned to any of the masters; otherwise IDs built from the given
    /// numbers. Distinct means a tenant assigned to two masters appears once.
    /// </summary>
    private static IEnumerable<string> CreateInitialRelatedObjects( IEnumerable<MasterConfig> mcs, IEnumerable<long>? tenantIds )
    {
        IEnumerable<string> childIds = mcs.Select( mc => mc.GeminiID );

        if ( tenantIds is null )
        {
            childIds = childIds.Concat( mcs.SelectMany( mc => mc.Tenants.Select( t => t.GeminiID ) ) );
        }
        else
        {
            childIds = childIds.Concat( tenantIds.Select( id => Tenant.ClassSchema.CreateGeminiId( id ) ) );
        }

        return childIds.Distinct();
    }

    protected override void RunTask( Report report, TaskParameter taskParameter, ITasksService tasksService, IChangeLogService changeLogService, ILifetimeScope taskLifetimeScope )
    {
        ITransactionFactory transactionFactory = taskLifetimeScope.Resolve<ITransactionFactory>();
        IMasterConfigManager masterConfigManager = taskLifetimeScope.Resolve<IMasterConfigManager>();
        ITenantService tenantService = taskLifetimeScope.Resolve<ITenantService>();
        IMultiTenantDatabaseConfigurationInvalidator invalidator = taskLifetimeScope.Resolve<IMultiTenantDatabaseConfigurationInvalidator>();
        // AppliedMasterConfig records are created in this separate context only so they can be
        // gathered in the collection below and serialized as the task result.
        SellenorDBContext appliedMasterConfigsContext = SellenorDBDatabase.CreateMemoryContext();
        SellenorDBCollection<AppliedMasterConfig>? appliedMasterConfigsCollection = new();
        // Holds only the failure message of the last master configuration with failed tenants; a
        // non-null value makes the task fail at the end.
        string lastError = null;
        // One timestamp is shared by every AppliedMasterConfig record and by UpdateChangedTenants,
        // so all tenants of this run get the same applied date.
        SellenorDateTime now = SellenorDateTime.Now;
        // Gets every tenant processed without an exception, whether or not its configuration
        // changed; failed and skipped tenants are left out.
        List<Tenant> changedTenants = new();
        
        // Iterate over all master configurations
        foreach ( MasterConfig masterConfiguration in _masterConfigurations! )
        {
            report.Add( "Started applying master configuration '" + masterConfiguration.DisplayName + "'..." );
            // Built once per master configuration and reused as the merge source for every one of
            // its tenants.
            SellenorDBContext masterConfigContext = masterConfigManager.GetMasterConfigContext( masterConfiguration );
            ConfigMerger merger = new( masterConfiguration.DisplayName, masterConfiguration.Identifier, ConfigMergerOptionTemplates.MasterConfigMerge );

            int unchangedTenantCount = 0;
            int failedTenantCount = 0;
            int tenantUpdatesCount = 0;

            IEnumerable<Tenant> tenantsToUpdate;
                
            if ( _tenantIds.Count == 0 )
            {
                tenantsToUpdate = masterConfiguration.Tenants;
            }
            else
            {
                // Every requested ID must be assigned to this master. E.g. requested {5, 7} with
                // assigned {5} leaves [7] and throws "Assigned tenant with ID 7 not found"; [7, 9]
                // gives "tenants with IDs 7, 9". The throw is outside the per-tenant try, so it
                // ends the whole task, including later masters.
                List<long> remaining = _tenantIds.Except( masterConfiguration.Tenants.Select( t => t.ObjectID ) )
                                                                .ToList();
                if ( remaining.Count != 0 )
                {
                    string names = remaining.Count == 1 ? "" : "s";
                    throw new ExceptionBadRequest( nameof( ApplyMasterConfigTask ),
                        $"Assigned tenant{names} with ID{names} {string.Join( ", ", remaining )} not found" );
                }

                tenantsToUpdate = masterConfiguration.Tenants.Where( t => _tenantIds.Contains( t.ObjectID ) );
            }
            
            foreach( Tenant tenant in tenantsToUpdate )
            {
                bool anyChange = false;
                // Per-tenant messages are collected here and copied into the main report only when
                // the tenant changed or failed.
                Report repTenant = new( report.Verbose );
                // Tenants whose State is not 1 are reported and skipped without counting as
                // failed, unchanged or updated.
                if ( tenant.State != 1 )
                {
                    report.Add( $"Ignoring unprovisioned tenant '{tenant.DisplayName}'." );
                    continue;
                }

                repTenant.Add( "Processing tenant '" + tenant.DisplayName + "':" );
                // The stored task data is refreshed from the main report before each tenant is
                // processed.
                UpdateTaskData( report, tasksService );

                try
                {
                    bool configWasUpdated = false;

                    // Get the context of the tenant
                    // ReSharper disable once UseAwaitUsing
                    using ( ITransaction tenantTransaction = transactionFactory.CreateTransactionTCForTenant( tenant, true ) )
                    {
                        tenantTransaction.Start();

                        // First, remove all objects from the old master config
                        if ( tenant.AppliedMasterConfig is not null )
                        {
                            // Not the same master configuration
                            if ( tenant.AppliedMasterConfig != masterConfiguration )
                            {
                                repTenant.AddVerbose( $"Removing objects from old master configuration '{tenant.AppliedMasterConfig.DisplayName}'." );
                                // A removal that changed something makes the transaction execute
                                // even when the merge itself changes nothing.
                                anyChange |= merger.RemoveMasterObjects( tenantTransaction.Context, true, report: repTenant ).Changed;
                            }
                            else
                            {
                                repTenant.AddVerbose( "Updating from same master configuration." );
                            }
                        }
                        
                        // Then, apply the new master configuration
                        ReportDelegate repMerge = new( repTenant, " * " );
                        ConfigMerger.Result? res = null;
                        // res is assigned only inside the callback, so reading res below depends
                        // on UpdateTenant having run it; the override objects are created after
                        // the merge within the same callback.
                        tenantService.UpdateTenant( tenant, tenantTransaction.Context,
                                                    () =>
                                                    {
                                                        // Merge the master into the tenant
                                                        res = merger.Merge( masterConfigContext, tenantTransaction.Context, repMerge );

                                                        // Must be done *after* the merge
                                                        CreateOverrideObjects( tenantTransaction );
                                                    }
                                                  , false, out configWasUpdated );
                        
                        anyChange |= res!.Changed;

                        // Save the changes
                        if ( anyChange )
                        {
                            // Without a change from removal or merge the transaction is disposed
                            // without Execute.
                            tenantTransaction.Execute();
                        }
                    }

                    // Invalidation follows UpdateTenant's configWasUpdated output rather than
                    // anyChange, and runs after the tenant transaction is disposed.
                    if ( configWasUpdated )
                    {
                        invalidator.Invalidate( tenant.Identifier );
                    }
                }
                catch ( Exception exc )
                {
                    // On any exception the tenant's collected messages and the error go to the
                    // report and the failure is counted. The tenant then gets no applied record,
                    // no change log entry and no applied date.
                    report.Add( repTenant, "" );
                    report.Add( "Update FAILED for tenant '" + tenant.DisplayName + "': " + exc.Message );
                    ++failedTenantCount;

                    continue; // with next tenant
                }

                // Add to applied master configurations
                AppliedMasterConfig amc = appliedMasterConfigsContext.CreateInstance<AppliedMasterConfig>();
                // The record holds display names and the tenant identifier as plain values for the
                // serialized task result.
                amc.ApplicationDate = now;
                amc.MasterConfig = masterConfiguration.DisplayName;
                amc.AppliedToTenant = tenant.DisplayName;
                amc.AppliedToTenantIdentifier = tenant.Identifier;
                appliedMasterConfigsCollection.Add( amc );
                ++tenantUpdatesCount;

                repTenant.Add( "Tenant '" + tenant.DisplayName + "' done." );
                // Logged for every tenant processed without an exception, including tenants whose
                // configuration did not change.
                changeLogService.AddGeneralChange( ObjAccess.Root.ChangeType.Apply,
                                                   "Master configuration '" + masterConfiguration.DisplayName + "' was applied",
                                                   tenant.Identifier,
                                                   new TokenRepresentationByTenant( tenant ) );

                if ( anyChange )
                {
                    report.Add( repTenant, "" );
                }
                else
                {
                    ++unchangedTenantCount;
                    report.Add( "Processing tenant '" + tenant.DisplayName + "' did not change the configuration." );
                }
                
                changedTenants.Add( tenant );
            }

            // tenantUpdatesCount includes unchanged tenants; e.g. 3 successful tenants with 1
            // unchanged reports "applied to 3 tenants (1 unchanged)".
            string s = tenantUpdatesCount == 1 ? "" : "s";
            report.Add( $"Master configuration '{masterConfiguration.DisplayName}' was applied to {tenantUpdatesCount} tenant{s} ({unchangedTenantCount} unchanged)." );
            if ( failedTenantCount > 0 )
            {
                string str = failedTenantCount == 1 ? "" : "s";
                // Each later master with failures overwrites this, so only the last message
                // reaches SetFailed; every message is still in the report.
                lastError = $"Master configuration '{masterConfiguration.DisplayName}' failed on {failedTenantCount} tenant{str}.";
                report.Add( lastError );
            }

            changeLogService.AddGeneralChange( ObjAccess.Root.ChangeType.Apply,
                                               $"Master configuration was applied to {tenantUpdatesCount} tenant{s}",
                                               masterConfiguration.Identifier,
                                               new TokenRepresentationByMasterConfig( masterConfiguration ) );
        }

        // The result data is written before SetFailed, so a failed task still carries the JSON of
        // the tenants that succeeded.
        FinishTaskData( Serialize( appliedMasterConfigsCollection ), report, tasksService );

        if ( lastError is not null )
        {
            tasksService.SetFailed( TaskIdentifier, lastError );
        }
        
        // Runs even when the task was marked failed; only tenants in changedTenants get their
        // applied master and date stored.
        masterConfigManager.UpdateChangedTenants( changedTenants, now );
    }

    /// <summary>
    /// Creates all empty objects that are marked by an "override" tag. The objects are accessed via the 
    /// relation named "Override"; use the instance method <see cref="SellenorRFLSchemaElement.GetData(SellenorReflection)"/> of the schema to retrieve it, or 
    /// call  <see cref="SellenorDBContext.GetEntity(SellenorDBEntity, SellenorRFLSchemaElement)"/>.
    /// </summary>
    /// <param name="trans">The transaction</param>
    private static void CreateOverrideObjects( ITransaction trans )
    {
        // A new schema set with the TC schemas is built on each call, i.e. once per tenant merge,
        // and only schemata tagged "overridable" are scanned.
        SellenorRFLSchemaSet sset = SellenorRFLSchemaSet.Create();
        TC.Root.RegisterSchema( sset );
        
        foreach ( SellenorRFLSchema s in sset.Schemata.Where( s => s.Tags.HasTag( "overridable" ) ) )
        {
            // Each overridable schema needs an AllowOverride property and an Override relation,
            // matched case-insensitively; First throws InvalidOperationException if either is
            // missing.
            SellenorRFLSchemaElement allowOverride = s.PropertyElements.First( rel => rel.ColumnName.Equals( "AllowOverride", StringComparison.InvariantCultureIgnoreCase ) );
            SellenorRFLSchemaElement @override = s.RelationElements.First( rel => rel.ColumnName.Equals( "Override", StringComparison.InvariantCultureIgnoreCase ) );
        
            SellenorDBSelector sel = new( true );
            // Only entities whose AllowOverride is true are loaded.
            sel.AddNode( SellenorDBFilter.F( allowOverride, true ) );
        
            // Iterate through all the objects that have "AllowOverride"...
            foreach ( SellenorDBEntity dbe in trans.Context.LoadEntitiesBySchema( s, sel, true ) )
            {
                // Empty relation? new object.
                if ( @override.GetData( dbe ) is null )
                {
                    // A new entity of the related schema is created only where the Override
                    // relation is empty, so existing override objects are left as they are when
                    // this runs again.
                    SellenorDBEntity dbeOverride = trans.Context.CreateInstanceBySchema( @override.RelatedSchema );
                    trans.Context.UpdateEntity( dbeOverride );
                    @override.SetData( dbe, dbeOverride );
                    trans.Context.UpdateEntity( dbeOverride );
                }
            }
        }
    }

    private static string Serialize( IEnumerable<AppliedMasterConfig> col )
    {
        // The entities are converted to POCOs before being written as indented JSON with
        // Newtonsoft.Json.
        SellenorList<TNT.Poco.AppliedMasterConfig> l = PocoEntity.Import<TNT.Poco.AppliedMasterConfig, AppliedMasterConfig>( col );
        using ( TextWriter sw = new StringWriter() )
        {
            JsonSerializer ser = JsonSerializer.Create();
            ser.Formatting = Formatting.Indented;
            ser.Serialize( sw, l );
            sw.Flush();

            return sw.ToString();
        }
    }
}
