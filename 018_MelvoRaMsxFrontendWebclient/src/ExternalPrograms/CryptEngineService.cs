/*
 * Reads, creates, updates and deletes crypt engines through the generic controller services. Each
 * call passes a callback that sets a bulk loader, the required access right and hook delegates.
 * Create and update run the same chain: multi-tenant preparation, the controller call, then a
 * duplicate display-name check after export and validation after referenced objects are resolved.
 * Update also rejects tenant changes to master entities after load. Deletion refuses engines that
 * still have jobs, then removes references. Two engine templates are loaded from fixed object ids,
 * while the plain PGP template is built in an in-memory context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Extensions.FluentValidator;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using MelvoRa.Msx.Frontend.Webclient.Validation;
using Microsoft.Extensions.Options;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms;

/// <inheritdoc cref="ICryptEngineService" />
public class CryptEngineService : ICryptEngineService
{
    /// <summary>
    /// Schemas that may be created here. The list also supplies the dependencies of the read-side
    /// bulk loader, so reads can load any of these engine types.
    /// </summary>
    private static readonly IEnumerable<string> AllowedCryptEngines = new[]
    {
        TC.EPSMIME.ClassSchema.ClassName,
        TC.EPPGP.ClassSchema.ClassName,
        TC.EPPGP2.ClassSchema.ClassName,
    };
    /// <summary>
    /// Fixed object ids of the stored templates. They are read with IgnoreObjectId set; see
    /// GetSmimeEngineTemplateAsync and GetSynchronizedPgpEngineTemplateAsync.
    /// </summary>
    private const long SmimeTemplateId = -42L;
    private const long SychronizedPgpTemplateId = -46L;

    private readonly IControllerServices<EPCrypt, TC.EPCrypt> _controllerServices;
    private readonly ICurrentUserService _currentUserService;
    private readonly Frontend.Webclient.Configurations.WebClientConfiguration _webClientConfiguration;
    private readonly GeminiValidatorFactory _geminiValidatorFactory;
    private readonly IToolConfigurationDependencyManager _dependencyManager;

    /// <summary>
    /// Creates an instance of the class <see cref="CryptEngineService"/>
    /// </summary>
    /// <param name="controllerServices">A <see cref="IControllerServices{TPoco,TGeminiEntity}"/> instance that provides basic functionalities for MSX frontend communication with MSX Business Logic</param>
    /// <param name="dependencyManager">A <see cref="IToolConfigurationDependencyManager"/> instance that provides functionality for MSX frontend communication with MSX Business Logic backend in regards to tool configuration.</param>
    /// <param name="currentUserService">A <see cref="ICurrentUserService"/> instance that provides basic functionalities related to the current user</param>
    /// <param name="geminiValidatorFactory">A <see cref="GeminiValidatorFactory"/> instance that provides basic functionalities for validation in a Gemini environment</param>
    /// <param name="webClientConfiguration">A <see cref="IOptionsMonitor{WebClientConfiguration}"/> instance that provides the webclient configuration.</param>
    public CryptEngineService(
        IControllerServices<EPCrypt, TC.EPCrypt> controllerServices,
        IToolConfigurationDependencyManager dependencyManager,
        ICurrentUserService currentUserService,
        GeminiValidatorFactory geminiValidatorFactory,
        IOptionsMonitor<WebClientConfiguration> webClientConfiguration
    )
    {
        _controllerServices = controllerServices;
        _currentUserService = currentUserService;
        _geminiValidatorFactory = geminiValidatorFactory;
        _dependencyManager = dependencyManager;
        // CurrentValue is read once here, so this instance keeps the multi-tenant setting it was
        // built with even if the options change later.
        _webClientConfiguration = webClientConfiguration.CurrentValue;
    }

    /// <inheritdoc cref="ICryptEngineService.GetAllAsync"/>
    public Task<SellenorList<EPCrypt>> GetAllAsync(CancellationToken cancellationToken = default)
    {
        // Each method wraps a result computed synchronously in a completed task. This list is
        // sorted by display name and needs only view rights.
        return Task.FromResult(_controllerServices.GetFiltered(GetSorter(), parameters =>
        {
            parameters.Bulk = CreateBulkLoaderRemoting();
            parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
        }));
    }

    /// <inheritdoc cref="ICryptEngineService.GetAsync"/>
    public Task<EPCrypt?> GetAsync(long id, CancellationToken cancellationToken = default)
    {
        return Task.FromResult(_controllerServices.GetSingle(id, parameters =>
        {
            parameters.Bulk = CreateBulkLoaderRemoting();
            parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
        }));
    }

    /// <inheritdoc cref="ICryptEngineService.CreateAsync"/>
    public Task<EPCrypt> CreateAsync(string schemaname, EPCrypt4Create poco,
        CancellationToken cancellationToken = default)
    {
        // The schema check comes first, so a disallowed schema throws ExceptionForbidden before
        // any dependency lookup or change to the poco.
        CheckForDisallowedSchema(schemaname);
        var dependency = _dependencyManager.ForSchema(schemaname);
        poco.Prepare(dependency);
        var tokenType = _currentUserService.GetCurrentTokenType();
        PrepareForMultiTenant(poco, tokenType);
        return Task.FromResult<EPCrypt>(_controllerServices.CreateSingle(schemaname, poco, parameters =>
        {
            parameters.Bulk = CreateBulkLoaderRemoting(dependency);
            parameters.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;
            // Null is passed as the object id because a new entity has none yet, while UpdateAsync
            // passes the id of the entity being updated.
            parameters.AfterEntityExport = e => CheckForExistingEntity(e, null);
            parameters.AfterReferencedObjects = CheckConstraints;
        }));
    }

    /// <inheritdoc cref="ICryptEngineService.UpdateAsync"/>
    public Task<EPCrypt> UpdateAsync(long id, EPCrypt poco, CancellationToken cancellationToken = default)
    {
        var tokenType = _currentUserService.GetCurrentTokenType();
        // The dependency comes from the schema name that the submitted poco carries, not from a
        // parameter.
        var dependency = _dependencyManager.ForSchema(poco._SchemaName);
        PrepareForMultiTenant(poco, tokenType);
        return Task.FromResult(_controllerServices.UpdateSingle(id, poco, parameters =>
        {
            parameters.Bulk = CreateBulkLoaderRemoting(dependency);
            parameters.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;
            parameters.AfterEntityExport = e => CheckForExistingEntity(e, id);
            // The tenant check runs after load, on the stored entity, so the check is judged by
            // the existing record rather than by the submitted poco.
            parameters.AfterLoad = e => ThrowIfTenantAndMasterEntity(tokenType, e);
            parameters.AfterReferencedObjects = CheckConstraints;
        }));
    }

    /// <inheritdoc cref="ICryptEngineService.DeleteAsync(long,CancellationToken)"/>
    public Task DeleteAsync(long id, CancellationToken cancellationToken = default)
    {
        _controllerServices.DeleteSingle(id,
            parameters =>
            {
                // Single and multi delete share one handler, so both refuse engines that are used
                // by jobs.
                parameters.BeforeDelete = BeforeDeleteHandler;
                parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
            });
        return Task.CompletedTask;
    }

    /// <inheritdoc cref="ICryptEngineService.DeleteAsync(IEnumerable{long},CancellationToken)"/>
    public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids,
        CancellationToken cancellationToken = default)
    {
        return Task.FromResult(_controllerServices.DeleteMulti(ids,
            parameters =>
            {
                parameters.BeforeDelete = BeforeDeleteHandler;
                parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
            }));
    }

    /// <inheritdoc cref="ICryptEngineService.GetSmimeEngineTemplateAsync"/>
    public Task<EPCrypt> GetSmimeEngineTemplateAsync(CancellationToken cancellationToken)
    {
        var task = _controllerServices.GetSingle(SmimeTemplateId, parameters =>
        {
            // IgnoreObjectId is set for the fixed template id; the access right is left at its
            // default here.
            parameters.IgnoreObjectId = true;
            parameters.Bulk = CreateBulkLoaderRemoting();
        });

        return Task.FromResult(task);
    }

    /// <inheritdoc cref="ICryptEngineService.GetPgpEngineTemplateAsync"/>
    public Task<EPCrypt> GetPgpEngineTemplateAsync(CancellationToken cancellationToken)
    {
        // Temporary instances in an in-memory context give a PGP engine with both slama children
        // present, so Fill can map them into the poco.
        var context = SellenorDBDatabase.CreateMemoryContext();
        var temporaryPgp = context.CreateTemporaryInstance<TC.EPPGP>();
        temporaryPgp.CertKeySlama = context.CreateTemporaryInstance<TC.FPSlama>();
        temporaryPgp.PGPProcessedSlama = context.CreateTemporaryInstance<TC.FPSlama>();

        var pgp = new EPCrypt();
        pgp.Fill(temporaryPgp, false);

        // Collections are set to empty lists after Fill, so the template always returns empty
        // fingerprint and key-value lists.
        pgp.CertKeySlama.FingerprintsPos = new List<FingerPrint>();
        pgp.CertKeySlama.FingerprintsNeg = new List<FingerPrint>();
        pgp.PGPProcessedSlama.FingerprintsPos = new List<FingerPrint>();
        pgp.PGPProcessedSlama.FingerprintsNeg = new List<FingerPrint>();
        pgp.KeyValueMap = new List<KeyValueMap>();


        return Task.FromResult(pgp);
    }

    /// <inheritdoc cref="ICryptEngineService.GetSynchronizedPgpEngineTemplateAsync"/>
    public Task<EPCrypt> GetSynchronizedPgpEngineTemplateAsync(CancellationToken cancellationToken)
    {
        var task = _controllerServices.GetSingle(SychronizedPgpTemplateId, parameters =>
        {
            parameters.IgnoreObjectId = true;
            parameters.Bulk = CreateBulkLoaderRemoting();
        });

        return Task.FromResult(task);
    }


    private void CheckConstraints(TC.EPCrypt e)
    {
        // Validation throws on the first failing rule set, which stops the create or update.
        _geminiValidatorFactory.CreateValidator(e).ValidateAndThrowNonGeneric(e);
    }

    private void BeforeDeleteHandler(TC.EPCrypt e)
    {
        CheckForDependencies(e);
        // The dependency check runs first, so an engine still used by jobs throws before any of
        // its references are removed.
        _dependencyManager.RemoveReferences(e);
    }

    private static void CheckForDisallowedSchema(string schemaname)
    {
        // Matching ignores case, so schema names differing only in letter case are accepted.
        if (!AllowedCryptEngines.Contains(schemaname, StringComparer.OrdinalIgnoreCase))
        {
            throw new ExceptionForbidden($"Not allowed to create object of schema '{schemaname}'.");
        }
    }

    private static void CheckForExistingEntity(TC.EPCrypt crypt, long? objectid)
    {
        // Display names must be unique. The lookup uses the ExternalProgram DisplayName member,
        // and the object id is passed on so an update can be told apart from a new entity.
        crypt.DBContext.CheckForExistingEntity(new SellenorDBField(
                TC.ExternalProgram.MemberSchema.DisplayName,
                crypt.DisplayName),
            null, objectid);
    }

    private static void ThrowIfTenantAndMasterEntity(ObjAccess.Root.TokenType tokenType, TC.EPCrypt e)
    {
        // Only tenant tokens are restricted; a master token may change master entities.
        if (tokenType == ObjAccess.Root.TokenType.Tenant && e.IsMasterEntity())
        {
            throw new ExceptionBadRequest("Cannot change crypt engine given in master configuration.");
        }
    }

    private static void CheckForDependencies(TC.EPCrypt crypt)
    {
        // With 3 jobs the message reads "used in 3 job(s)", and the precondition-failed exception
        // aborts the delete.
        if (crypt.Jobs.Count > 0)
        {
            throw new ExceptionPreconditionFailed(
                $"Crypt engine {crypt.DisplayName} cannot be deleted. It is used in {crypt.Jobs.Count} job(s).");
        }
    }

    private static BulkLoaderRemoting CreateBulkLoaderRemoting(IObjectDependency dependency)
    {
        // The write-side loader registers only the dependency of the schema being written, plus
        // the related classes the engine references.
        var bulkLoader = new BulkLoaderRemoting(TC.Root.RegisterSchema) { Dependencies = { dependency } };
        bulkLoader.Add(TC.ExternalProgram.ClassSchema);
        bulkLoader.Add(TC.JobBase.ClassSchema);
        bulkLoader.Add(TC.FPSlama.ClassSchema);
        bulkLoader.Add(TC.KeyValueMap.ClassSchema);
        bulkLoader.Add(TC.FingerPrint.ClassSchema);
        return bulkLoader;
    }

    private BulkLoaderRemoting CreateBulkLoaderRemoting()
    {
        var bulkLoader = new BulkLoaderRemoting(TC.Root.RegisterSchema);
        // The read-side loader registers dependencies for every allowed engine schema, because a
        // read may return any of them.
        bulkLoader.Dependencies.AddRange(AllowedCryptEngines.Select(_dependencyManager.ForSchema));
        bulkLoader.Add(TC.JobBase.ClassSchema);
        bulkLoader.Add(TC.ExternalProgram.ClassSchema);

        return bulkLoader;
    }

    private void PrepareForMultiTenant(EPCrypt poco, ObjAccess.Root.TokenType tokenType)
    {
        // Without multi-tenancy the poco is left exactly as submitted.
        if (_webClientConfiguration.MultiTenant is false)
            return;

        poco.ConfigureForMultitenant();

        // After the multi-tenant setup, a master token additionally resets the poco for master
        // configuration.
        if (tokenType == ObjAccess.Root.TokenType.Master)
        {
            poco.ResetForMasterConfig();
        }
    }

    private static SellenorDBSelector GetSorter()
    {
        var sorter = new SellenorDBSelector(true);

        sorter.OrderBy(TC.ExternalProgram.MemberSchema.DisplayName);

        return sorter;
    }
}
