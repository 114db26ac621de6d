/*
 * Serves create, read, update and delete requests for antivirus external programs by configuring a
 * generic controller service through per-call lambdas that set the bulk loader, the required
 * access right and hook callbacks. Creation checks the schema name against a fixed set of scanner
 * types, prepares the entity with that schema's dependency and applies multi-tenant changes, after
 * which hooks reject duplicate names and disallowed updaters. Updates block tenant tokens from
 * master entities. Deletes are refused while an updater or jobs are attached. All work runs
 * synchronously inside completed tasks.
 */
namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms
{ // global::MelvoRa.Msx.Frontend.Webclient.ExternalPrograms
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.Poco;
    using MelvoRa.Gemini.ToolConfiguration;
    using MelvoRa.Msx.Frontend.Webclient.Authentication;
    using MelvoRa.Msx.Frontend.Webclient.Configurations;
    using MelvoRa.Msx.Frontend.Webclient.Data;
    using MelvoRa.Msx.Frontend.Webclient.Exceptions;
    using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
    using Microsoft.Extensions.Options;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using TC;
    using static System.Net.Mime.MediaTypeNames;
    using static ObjAccess.AccessRightEditable.MemberSchema;
    using static ObjAccess.AccessRightRemovable.MemberSchema;
    using static ObjAccess.AccessRightViewable.MemberSchema;
    using static ObjAccess.Root;
    using static ObjAccess.Root.TokenType;
    using static TC.Root;

    public class VirusScannerServices : IVirusScannerServices
    {

        /// <summary>
        /// Class names of the five scanner schemas that may be created; the same list supplies the
        /// dependencies registered by the read and update loader.
        /// </summary>
        private static readonly IEnumerable<string> AllowedVirusScanners = [EPAVSavapi2.ClassSchema.ClassName, EPAVSophos4.ClassSchema.ClassName, EPAVSophos3.ClassSchema.ClassName, EPAVSophosSXL.ClassSchema.ClassName, EPAVMcAfee3.ClassSchema.ClassName];
        private readonly ICurrentUserService _currentUserService;
        private readonly IToolConfigurationDependencyManager _dependencyManager;
        private readonly IControllerServices<TC.Poco.EPAntivirus, TC.EPAntivirus> _virusScannerServices;
        private readonly WebClientConfiguration _webClientConfiguration;

        public VirusScannerServices(IControllerServices<TC.Poco.EPAntivirus, TC.EPAntivirus> virusScannerServices, IToolConfigurationDependencyManager dependencyManager, ICurrentUserService currentUserService, IOptionsMonitor<WebClientConfiguration> webClientConfiguration)
        {
            _virusScannerServices = virusScannerServices;
            _dependencyManager = dependencyManager;
            _currentUserService = currentUserService;
            // CurrentValue is read once here, so this instance keeps the configuration that was
            // current at construction, including the MultiTenant flag.
            _webClientConfiguration = webClientConfiguration.CurrentValue;
        }

        public Task<SellenorList<TC.Poco.EPAntivirus>> GetAllAsync(CancellationToken cancellationToken = default)
        {
            // Results are ordered by DisplayName through GetSorter and need View access; the
            // loader registers every allowed scanner schema because the list can mix them.
            return Task.FromResult(_virusScannerServices.GetFiltered(GetSorter(), parameters =>
            {
                parameters.Bulk = CreateBulkLoaderRemoting();
                parameters.AccessRight = View;
            }));
        }

        public Task<TC.Poco.EPAntivirus> GetAsync(long id, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_virusScannerServices.GetSingle(id, parameters =>
            {
                parameters.Bulk = CreateBulkLoaderRemoting();
                parameters.AccessRight = View;
            }));
        }

        public Task<TC.Poco.EPAntivirus> CreateAsync(string schemaname, TC.Poco.EPAntivirus4Create epAntivirus, CancellationToken cancellationToken = default)
        {
            // The schema check comes first, so a disallowed name raises ExceptionForbidden before
            // any dependency lookup or change to the entity.
            CheckForDisallowedSchema(schemaname);
            IObjectDependency dependency = _dependencyManager.ForSchema(schemaname);
            epAntivirus.Prepare(dependency);
            // The caller's token type decides whether PrepareForMultiTenant also resets values for
            // the master configuration.
            TokenType token = _currentUserService.GetCurrentTokenType();
            PrepareForMultiTenant(epAntivirus, token);

            return Task.FromResult<TC.Poco.EPAntivirus>(_virusScannerServices.CreateSingle(schemaname, epAntivirus, parameters =>
            {
                // The create loader carries only the dependency of the requested schema, unlike
                // the read and update loader.
                parameters.Bulk = CreateBulkLoaderRemoting(dependency);
                parameters.AccessRight = Edit;
                // Passing null excludes no entity from the display-name check, so any stored
                // scanner with the same name causes a conflict.
                parameters.AfterEntityExport = e => CheckForExistingEntity(e, null);
                parameters.AfterReferencedObjects = CheckForVirusScannerWithUpdateInfo;
            }));
        }

        public Task<TC.Poco.EPAntivirus> UpdateAsync(long id, TC.Poco.EPAntivirus epAntivirus, CancellationToken cancellationToken = default)
        {
            TokenType token = _currentUserService.GetCurrentTokenType();
            PrepareForMultiTenant(epAntivirus, token);
            return Task.FromResult<TC.Poco.EPAntivirus>(_virusScannerServices.UpdateSingle(id, epAntivirus, parameters =>
            {
                parameters.Bulk = CreateBulkLoaderRemoting();
                parameters.AccessRight = Edit;
                // The entity's own id is excluded from the name check, so saving it with its
                // unchanged name does not conflict with itself.
                parameters.AfterEntityExport = e => CheckForExistingEntity(e, id);
                // The check runs on the loaded entity with the token captured above, so a tenant
                // token fails with ExceptionBadRequest when that entity is a master entity.
                parameters.AfterLoad = e => ThrowIfTenantAndMasterEntity(token, e);
            }));
        }

        public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default)
        {
            // Bulk and single deletes share BeforeDeleteHandler and the Delete right, so both
            // apply the same updater and job checks.
            return Task.FromResult(_virusScannerServices.DeleteMulti(ids, parameter =>
            {
                parameter.BeforeDelete = BeforeDeleteHandler;
                parameter.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
            }));
        }

        public Task DeleteAsync(long id, CancellationToken cancellationToken = default)
        {
            _virusScannerServices.DeleteSingle(id, parameter =>
            {
                parameter.BeforeDelete = BeforeDeleteHandler;
                parameter.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
            });
            return Task.CompletedTask;
        }

        /// <summary>
        /// Dependencies are checked before references are removed, so a scanner that fails the
        /// check throws while its references are still in place.
        /// </summary>
        private void BeforeDeleteHandler(EPAntivirus e)
        {
            CheckForDependencies(e);
            _dependencyManager.RemoveReferences(e);
        }

        private static void CheckForDependencies(EPAntivirus epAntivirus)
        {
            if (epAntivirus.Updater != null)
            {
                throw new ExceptionPreconditionFailed("Virus scanner " + epAntivirus.DisplayName + " cannot be deleted. It has an updater.");
            }

            // For example, a scanner used by 2 jobs fails with "used in 2 job(s)". The updater
            // check runs first, so a scanner with both an updater and jobs reports only the
            // updater.
            if (epAntivirus.Jobs.Count > 0)
            {
                throw new ExceptionPreconditionFailed($"Virus scanner {epAntivirus.DisplayName} cannot be deleted. It is used in {epAntivirus.Jobs.Count} job(s).");
            }
        }

        private static SellenorDBSelector GetSorter()
        {
            SellenorDBSelector sorter = new(true);
            sorter.OrderBy(ExternalProgram.MemberSchema.DisplayName);
            return sorter;
        }

        private static void CheckForDisallowedSchema(string schemaname)
        {
            // Contains uses default string equality, so the schema name must match an allowed
            // class name exactly, including case.
            if (!AllowedVirusScanners.Contains(schemaname))
            {
                throw new ExceptionForbidden($"No allowed to create object of schema '{schemaname}'.");
            }
        }

        /// <summary>
        /// Creates <see cref="BulkLoaderRemoting"/> object without modifications.
        /// </summary>
        private BulkLoaderRemoting CreateBulkLoaderRemoting()
        {
            // Registers the dependencies of every allowed scanner schema, because a loaded or
            // updated entity may belong to any of them, plus the same referenced schemas as the
            // create variant.
            BulkLoaderRemoting remoting = new(Root.RegisterSchema);
            remoting.Dependencies.AddRange(AllowedVirusScanners.Select(schemaname => _dependencyManager.ForSchema(schemaname)));
            remoting.Add(ProxyServer.ClassSchema);
            remoting.Add(ExternalProgram.ClassSchema);
            remoting.Add(EPUrlScan.ClassSchema);
            remoting.Add(MN_JOWDUS_EPUS.ClassSchema);
            remoting.Add(JobBase.ClassSchema);
            return remoting;
        }

        /// <summary>
        /// Creates <see cref="BulkLoaderRemoting"/> object for create case. 
        /// In contrast to <see cref="CreateBulkLoaderRemoting()"/> dependency is added.
        /// </summary>
        private static BulkLoaderRemoting CreateBulkLoaderRemoting(IObjectDependency dependency)
        {
            BulkLoaderRemoting remoting = new(Root.RegisterSchema)
            {
                Dependencies =
                {
                    dependency
                }
            };
            remoting.Add(ProxyServer.ClassSchema);
            remoting.Add(ExternalProgram.ClassSchema);
            remoting.Add(EPUrlScan.ClassSchema);
            remoting.Add(MN_JOWDUS_EPUS.ClassSchema);
            remoting.Add(JobBase.ClassSchema);

            return remoting;
        }

        /// <summary>
        /// This method checks if the name of <paramref name="epAntivirus"/> already exists. The parameter <paramref name="objectid"/> is used to
        /// exclude the own object.
        /// </summary>
        /// <param name="epAntivirus">object that shall be checked for existence</param>
        /// <param name="objectid">optional id of current object, that is excluded from check; usually id of active object in update case</param>
        /// <exception cref="ExceptionConflict">if <paramref name="epAntivirus"/> exists, resulting in a conflict</exception>
        private static void CheckForExistingEntity(EPAntivirus epAntivirus, long? objectid)
        {
            // The name comparison runs through the entity's own DBContext against the DisplayName
            // field of stored entities.
            epAntivirus.DBContext.CheckForExistingEntity(new SellenorDBField(ExternalProgram.MemberSchema.DisplayName, epAntivirus.DisplayName), null, objectid);
        }

        /// <summary>
        /// Fails if master entity and token is tenant.
        /// </summary>
        private static void ThrowIfTenantAndMasterEntity(TokenType tokenType, EPAntivirus e)
        {
            // Both conditions are needed: a master token may change master entities, and a tenant
            // token may change entities that are not master entities.
            if (tokenType == ObjAccess.Root.TokenType.Tenant && e.IsMasterEntity())
            {
                throw new ExceptionBadRequest("Cannot change virus scanner given in master configuration.");
            }
        }

        /// <summary>
        /// Virus scanner may only have one updater (count = 0 or 1). 
        /// As the test is quite complicated, all virus scanners are loaded and then tested.
        /// </summary>
        /// <param name="virusscanner">entity</param>
        private void CheckForVirusScannerWithUpdateInfo(EPAntivirus virusscanner)
        {
            // A scanner without an updater passes at once, since the remaining checks concern only
            // updaters.
            if (virusscanner.Updater == null)
            {
                return;
            }

            // In multi-tenant mode any updater is rejected with 409 Conflict, whatever other
            // scanners exist.
            if (_webClientConfiguration.MultiTenant)
            {
                throw new ExceptionStatusCode(System.Net.HttpStatusCode.Conflict, "VírusScanner must not have an updater.");
            }

            // Otherwise all stored scanners of the same schema are loaded. For example, if one of
            // them already has an updater, a new one with an updater fails with 409.
            if (virusscanner.DBContext.LoadEntitiesBySchema(virusscanner.Schema).Any(scanner => ((EPAntivirus)scanner).Updater != null))
            {
                throw new ExceptionStatusCode(System.Net.HttpStatusCode.Conflict, $"VírusScanner of type {virusscanner.Schema.ClassName} with Updater already exists.");
            }
        }

        private void PrepareForMultiTenant(TC.Poco.EPAntivirus epAntivirus, TokenType tokenType)
        {
            // Outside multi-tenant mode the entity passes through unchanged. In multi-tenant mode
            // it is always configured for that mode, and master tokens then also get
            // ResetForMasterConfig.
            if (_webClientConfiguration.MultiTenant)
            {
                epAntivirus.ConfigureForMultitenant();
                if (tokenType == Master)
                {
                    epAntivirus.ResetForMasterConfig();
                }
            }
        }

    }
} // global::MelvoRa.Msx.Frontend.Webclient.ExternalPrograms
