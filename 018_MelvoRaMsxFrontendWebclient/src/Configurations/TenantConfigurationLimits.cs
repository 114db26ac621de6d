/*
 * Enforces a tenant's limits on active jobs, enabled external programs and quarantine locations.
 * It counts the matching entities in the database and throws ExceptionBadRequest when a count
 * exceeds its limit. A limit of zero, or no limits at all, turns that check off. CheckBySchema
 * runs the checks registered for a schema and, if asked, for its parent schemas. The static entry
 * points load the current user's tenant; one runs only the job check, and the other resets PGP
 * options and then runs all three checks.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.ToolConfiguration.Extensions;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using System;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations
{
    public class TenantConfigurationLimits
    {
        /// <summary>
        /// The tenant whose ConfigLimits every check reads, so it must be non-null whenever
        /// CheckBySchema finds a registered check.
        /// </summary>
        private readonly TNT.Tenant _tenant;
        /// <summary>
        /// Common signature of the limit checks, which lets SchemaCheck list them per schema.
        /// </summary>
        private delegate void CheckFunction(TNT.ConfigLimits limits, SellenorDBContext ctx);
        
        /// <summary>
        /// Maps a schema to the checks it triggers. A schema with no entry runs nothing unless an
        /// ancestor has an entry and ancestors are checked.
        /// </summary>
        private static readonly Dictionary<SellenorRFLSchema, IEnumerable<CheckFunction>> SchemaCheck =
            new Dictionary<SellenorRFLSchema, IEnumerable<CheckFunction>>
            {
                { TC.JobBase.ClassSchema, new CheckFunction[] {LimitActiveJobs} },
                { TC.ExternalProgram.ClassSchema, new CheckFunction[] {LimitActiveEngines} },
                { TC.LocationBase.ClassSchema, new CheckFunction[] {LimitQuarantines} },
            };

        public TenantConfigurationLimits(TNT.Tenant tenant)
        {
            _tenant = tenant;
        }

        private static void LimitActiveEngines(TNT.ConfigLimits limits, SellenorDBContext context)
        {
            // Zero means unlimited, so the database query is skipped entirely.
            if (limits == null || limits.MaxActiveEngines == 0)
            {
                return;
            }

            // Selects every enabled external program whose MasterID is 0.
            var selector = new SellenorDBSelector(true);
            selector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.MasterID, 0));
            selector.AddNode(SellenorDBFilter.F(TC.ExternalProgram.MemberSchema.Enabled, true));
            context.LoadEntities(out SellenorDBCollection<TC.ExternalProgram> foundEntities, selector);

            // The comparison is strict: with a limit of 3, three enabled programs pass and a
            // fourth throws.
            if (foundEntities.Count > limits.MaxActiveEngines)
            {
                throw new ExceptionBadRequest($"Number of active engines is limited to {limits.MaxActiveEngines}.");
            }
        }
        
        private static void LimitQuarantines(TNT.ConfigLimits limits, SellenorDBContext context)
        {
            if (limits == null || limits.MaxQuarantines == 0)
            {
                return;
            }

            var selector = new SellenorDBSelector(true);
            selector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.MasterID, 0));
            // GT keeps only location types above Quarantine, so locations of type Quarantine or
            // lower do not count toward MaxQuarantines.
            selector.AddNode(SellenorDBFilter.F(TC.LocationBase.MemberSchema.LocType, TC.Root.LocationType.Quarantine, SellenorDBFilter.Compare.GT));
            context.LoadEntities(out SellenorDBCollection<TC.LocationBase> foundEntities, selector);

            if (foundEntities.Count > limits.MaxQuarantines)
            {
                throw new ExceptionBadRequest($"Number of quarantines is limited to {limits.MaxQuarantines} (BADMAIL not included).");
            }
        }

        /// <summary>
        /// Walks from the given schema up through Parent until null and runs every check registered
        /// for each schema it visits. With checkAncestors false, only the given schema is examined.
        /// A null schema runs nothing. Example: a schema whose Parent chain reaches JobBase's
        /// schema runs LimitActiveJobs when checkAncestors is true.
        /// </summary>
        public void CheckBySchema(SellenorRFLSchema schema, SellenorDBContext context, bool checkAncestors)
        {
            for (; schema != null; schema = schema.Parent)
            {
                if (SchemaCheck.TryGetValue(schema, out var funcs))
                {
                    foreach (var func in funcs)
                    {
                        // The null-conditional call skips null entries in a check list.
                        func?.Invoke(_tenant.ConfigLimits, context);
                    }
                }

                // Stops after the first schema when ancestors are not wanted.
                if (!checkAncestors)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Checks whether a scheduled job can be activated considering the tenant's restrictions
        /// </summary>
        /// <param name="context">DB context.</param>
        /// <param name="currentUserService">The current user service.</param>
        /// <param name="tenantService">The tenant service.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="currentUserService"/> or
        /// <paramref name="tenantService"/> is <c>null</c>.
        /// </exception>
        public static void CheckJobsForCurrentTenant(SellenorDBContext context, ICurrentUserService currentUserService, ITenantReaderService tenantService)
        {
            if (currentUserService == null)
            {
                throw new ArgumentNullException(nameof(currentUserService));
            }

            if (tenantService == null)
            {
                throw new ArgumentNullException(nameof(tenantService));
            }

            var currentUser = currentUserService.GetCurrentUser();
            var tenant = tenantService.GetTenant(currentUser.TenantId, true, false);

            var tenantLimits = new TenantConfigurationLimits(tenant);

            // Only the active-job limit is checked here. The quarantine and engine limits and the
            // PGP reset happen only in CheckForCurrentTenant.
            LimitActiveJobs(tenantLimits._tenant.ConfigLimits, context);
        }

        /// <summary>
        /// Counts active non-template jobs whose MasterID is 0, so template jobs never use up the
        /// limit. A limit of 5 allows five such jobs and throws on the sixth.
        /// </summary>
        private static void LimitActiveJobs(TNT.ConfigLimits limits, SellenorDBContext context)
        {
            if (limits == null || limits.MaxActiveJobs == 0)
            {
                return;
            }

            var selector = new SellenorDBSelector(true);
            selector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.MasterID, 0));
            selector.AddNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.Active, true));
            selector.AddNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.IsTemplate, false));
            context.LoadEntities(out SellenorDBCollection<TC.JobBase> foundEntities, selector);

            if (foundEntities.Count > limits.MaxActiveJobs)
            {
                throw new ExceptionBadRequest($"Number of active jobs is limited to {limits.MaxActiveJobs}.");
            }
        }

        /// <summary>
        /// Checks the tenant can activate a Job and enable an external program considering the tenant's restrictions
        /// </summary>
        /// <param name="context">DB context.</param>
        /// <param name="currentUserService">The current user service.</param>
        /// <param name="tenantService">The tenant service.</param>
        public static void CheckForCurrentTenant(SellenorDBContext context, ICurrentUserService currentUserService, ITenantService tenantService)
        {
            if ( currentUserService == null )
            {
                throw new ArgumentNullException(nameof(currentUserService));
            }

            if ( tenantService == null )
            {
                throw new ArgumentNullException(nameof(tenantService));
            }

            // get current tenant
            var currentUser = currentUserService.GetCurrentUser();
            var tenant = tenantService.GetTenant(currentUser.TenantId, true, false);

            var tenantLimits = new TenantConfigurationLimits(tenant);

            CheckLimits(tenantLimits._tenant.ConfigLimits, context);
        }

        /// <summary>
        /// Checks the given limits e.g whether a scheduled job can be activated considering the tenant's limitations
        /// </summary>
        /// <param name="limits">The limits.</param>
        /// <param name="context">The ctx.</param>
        /// <exception cref="ExceptionBadRequest">Number of active jobs is limited to.</exception>
        private static void CheckLimits(TNT.ConfigLimits limits, SellenorDBContext context)
        {
            // Missing limits skip everything, including the PGP option reset below.
            if (limits == null)
            {
                return;
            }

            // The reset runs whenever limits exist, even when every individual limit is zero.
            ResetCriticalValuesIfNecessary(context);

            // The checks run in this order, so when several limits are exceeded, the job limit's
            // exception is thrown first and the later checks do not run.
            LimitActiveJobs(limits, context);
            LimitQuarantines(limits, context);
            LimitActiveEngines(limits, context);
        }

        /// <summary>
        /// Resets sensitive values of the PGP executable options of the tenant.
        /// </summary>
        /// <param name="context">
        /// The DB context for loading the entities.
        /// </param>
        /// <seealso cref="PGPExeOptionsExtensions.ResetCriticalValuesForTenant(SellenorDBCollection{TC.PGPExeOptions})"/>
        private static void ResetCriticalValuesIfNecessary(SellenorDBContext context)
        {
            // Loads all PGP executable option entities without a selector before resetting them.
            context.LoadEntities(out SellenorDBCollection<TC.PGPExeOptions> pgpExeOptions);
            pgpExeOptions.ResetCriticalValuesForTenant();
        }
    }
}
