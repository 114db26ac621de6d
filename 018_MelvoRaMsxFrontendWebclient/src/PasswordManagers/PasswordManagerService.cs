/*
 * Provides create, read, update and delete for password managers through a generic controller
 * service, adding per operation the references to preload, the required access right and
 * validation hooks; it also lists database connections and notification templates for selection.
 * Every method runs synchronously and wraps its result with Task.FromResult, and no cancellation
 * token is consulted. Create and update reject a duplicate display name and missing mandatory
 * references; delete refuses a manager used by jobs and removes its complexity object with it.
 */
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using ObjAccess;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.PasswordManagers;

public class PasswordManagerService : IPasswordManagerService
{
    /// <summary>
    /// Maps between the POCO and the entity; every create, read, update and delete call goes
    /// through it with a parameter callback.
    /// </summary>
    private readonly IControllerServices<OBDALIA.Poco.PwdMgmt, TC.PwdMgmt> _pwdMgmtService;
    /// <summary>
    /// Used only to open read-only contexts for the selection lists.
    /// </summary>
    private readonly ITransactionFactory _transactionFactory;

    public PasswordManagerService(IControllerServices<OBDALIA.Poco.PwdMgmt, TC.PwdMgmt> pwdMgmtService,
                                  ITransactionFactory transactionFactory)
    {
        _pwdMgmtService = pwdMgmtService;
        _transactionFactory = transactionFactory;
    }

    /// <summary>
    /// Each read builds a new instance, so no call can change the settings another call receives;
    /// related objects are resolved two levels deep.
    /// </summary>
    private static ReferenceResolving PreloadReferences
    {
        get
        {
            ReferenceResolving referenceResolving = new ReferenceResolving();
            SellenorRFLSchema schema = TC.PwdMgmt.ClassSchema;
            referenceResolving.ReferencedSchemataToAdd[schema] = new List<SellenorRFLSchema>
            {
                TC.PwdMgmtComplex.ClassSchema,
                TC.PwdMgmtJob.ClassSchema,
                TC.JobBase.ClassSchema,
                TC.DBConnection.ClassSchema,
                TC.NotificationTPL.ClassSchema
            };
            referenceResolving.ReferenceDepth = 2;
            return referenceResolving;
        }
    }

    /// <summary>
    /// With any reference handling other than IncludeReferences, no references are preloaded, but
    /// the view right is still required.
    /// </summary>
    public Task<SellenorList<OBDALIA.Poco.PwdMgmt>> GetAllAsync(ReferenceHandling referenceHandling = ReferenceHandling.IncludeReferences, CancellationToken cancellationToken = new CancellationToken())
    {
        return Task.FromResult(_pwdMgmtService.GetAll(parameters =>
        {
            if (referenceHandling == ReferenceHandling.IncludeReferences)
            {
                parameters.ReferenceResolving = PreloadReferences;
            }

            parameters.AccessRight = AccessRightViewable.MemberSchema.View;
        }));
    }

    public Task<OBDALIA.Poco.PwdMgmt> GetAsync(long id, CancellationToken cancellationToken = new CancellationToken())
    {
        return Task.FromResult(_pwdMgmtService.GetSingle(id, parameters =>
        {
            parameters.ReferenceResolving = PreloadReferences;
            parameters.AccessRight = AccessRightViewable.MemberSchema.View;
        }));
    }

    /// <summary>
    /// Returns an unsaved entity with a temporary empty complexity object, so a client can fill in
    /// the complexity without creating one itself.
    /// </summary>
    public Task<OBDALIA.Poco.PwdMgmt> GetTemplateAsync(CancellationToken cancellationToken = new CancellationToken())
    {
        TC.PwdMgmt template = TC.Poco.Services.CreateEntity<TC.PwdMgmt>();
        TC.PwdMgmtComplex emptyComplexity = template.DBContext.CreateTemporaryInstance<TC.PwdMgmtComplex>()!;
        template.Complexity = emptyComplexity;

        return Task.FromResult(new OBDALIA.Poco.PwdMgmt(template, true));
    }

    public Task<OBDALIA.Poco.PwdMgmt> CreateAsync(OBDALIA.Poco.PwdMgmt pm, CancellationToken cancellationToken = new CancellationToken())
    {
        return Task.FromResult(_pwdMgmtService.CreateSingle(pm, parameters =>
        {
            parameters.ReferenceResolving = PreloadReferences;

            parameters.AfterEntityExport = pwdMgmt =>
            {
                // Rejects a new manager whose display name already exists.
                pwdMgmt.DBContext.CheckForExistingEntity(
                    new SellenorDBField(TC.PwdMgmt.MemberSchema.DisplayName, pwdMgmt.DisplayName)
                );
            };

            // Runs CheckMandatoryReferences once references are resolved, on update as well as
            // create.
            parameters.AfterReferencedObjects = CheckMandatoryReferences;
        }));
    }

    public Task<OBDALIA.Poco.PwdMgmt> UpdateAsync(long id, OBDALIA.Poco.PwdMgmt pm, CancellationToken cancellationToken = new CancellationToken())
    {
        return Task.FromResult(_pwdMgmtService.UpdateSingle(id, pm, parameters =>
        {
            parameters.ReferenceResolving = PreloadReferences;
            parameters.AccessRight = AccessRightEditable.MemberSchema.Edit;

            parameters.AfterEntityExport = pwdMgmt =>
            {
                // The record's own ObjectID is passed so that saving without renaming doesn't
                // count as a clash with itself.
                pwdMgmt.DBContext.CheckForExistingEntity(
                    new SellenorDBField(TC.PwdMgmt.MemberSchema.DisplayName, pwdMgmt.DisplayName),
                    pwdMgmt.ObjectID
                );
            };

            parameters.AfterReferencedObjects = CheckMandatoryReferences;
        }));
    }

    /// <summary>
    /// Uses the same hooks and delete right as the single delete below, applied to each id.
    /// </summary>
    public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = new CancellationToken())
    {
        return Task.FromResult(_pwdMgmtService.DeleteMulti(ids, parameters =>
        {
            parameters.NotifyBeforeDelete = NotifiyDependentObjects;
            parameters.BeforeDelete = CheckAndDeleteReferences;
            parameters.ReferenceResolving = PreloadReferences;
            parameters.AccessRight = AccessRightRemovable.MemberSchema.Delete;
        }));
    }

    public Task DeleteAsync(long id, CancellationToken cancellationToken = new CancellationToken())
    {
        _pwdMgmtService.DeleteSingle(id, parameters =>
        {
            parameters.NotifyBeforeDelete = NotifiyDependentObjects;
            parameters.BeforeDelete = CheckAndDeleteReferences;
            parameters.ReferenceResolving = PreloadReferences;
            parameters.AccessRight = AccessRightRemovable.MemberSchema.Delete;
        });

        return Task.CompletedTask;
    }

    public Task<IEnumerable<TC.Poco.DBConnection.ReferenceObject>> GetDbConnectionsAsync(CancellationToken cancellationToken = new CancellationToken())
    {
        // Opened with a null argument, and detached after loading so the returned references no
        // longer use the database; results are sorted by display name.
        SellenorDBContext transient = _transactionFactory.CreateReadonlyContextTC(null);
        SellenorDBSelector selector = new SellenorDBSelector(true);
        selector.AddNode(SellenorDBSort.S(TC.DBConnection.MemberSchema.DisplayName, true));
        transient.LoadEntities(out SellenorDBCollection<TC.DBConnection> dbConnections, selector);
        transient.DetachDatabase();

        return Task.FromResult(TC.Poco.Services.CreateRefCollection<TC.Poco.DBConnection.ReferenceObject, TC.DBConnection>(dbConnections).AsEnumerable());
    }

    public Task<IEnumerable<TC.Poco.NotificationTPL.ReferenceObject>> GetNotificationTemplatesAsync(CancellationToken cancellationToken = new CancellationToken())
    {
        SellenorDBContext transient = _transactionFactory.CreateReadonlyContextTC(null);
        SellenorDBSelector selector = new SellenorDBSelector(true);
        selector.AddNode(SellenorDBSort.S(TC.NotificationTPL.MemberSchema.DisplayName, true));
        // Only templates whose NotificationType equals 17 are listed.
        selector.AddNode(SellenorDBFilter.F(TC.NotificationTPL.MemberSchema.NotificationType, 17L));
        transient.LoadEntities(out SellenorDBCollection<TC.NotificationTPL> dbConnections, selector);
        transient.DetachDatabase();

        return Task.FromResult(TC.Poco.Services.CreateRefCollection<TC.Poco.NotificationTPL.ReferenceObject, TC.NotificationTPL>(dbConnections).AsEnumerable());
    }

    /// <summary>
    /// Requires a complexity, a password notification template, and a non-blank path or a database;
    /// e.g. Path "  " with no Database is a bad request, while Path "  " with a Database passes.
    /// </summary>
    private static void CheckMandatoryReferences(TC.PwdMgmt pm)
    {
        if (pm.Complexity == null)
        {
            throw new ExceptionBadRequest("Complexity MUST be set");
        }

        if (pm.PasswordNotificationTpl == null)
        {
            throw new ExceptionBadRequest("Password notification template MUST be set");
        }

        if (string.IsNullOrWhiteSpace(pm.Path) && (pm.Database == null))
        {
            throw new ExceptionBadRequest("Database reference OR local path MUST be set");
        }
    }

    /// <summary>
    /// Reports the complexity member as deleted before the delete runs, so listeners learn of the
    /// removed complexity too.
    /// </summary>
    private static void NotifiyDependentObjects(IChangeCollector clob, TC.PwdMgmt pm)
    {
        clob.AddDeletedSingle(TC.PwdMgmt.MemberSchema.Complexity, false);
    }

    /// <summary>
    /// A manager referenced by any job config is refused with the count in the message; otherwise
    /// its complexity entity is deleted explicitly, which relies on the complexity being set as
    /// CheckMandatoryReferences requires on create and update.
    /// </summary>
    private static void CheckAndDeleteReferences(TC.PwdMgmt pm)
    {
        if (pm.JobConfigs.Count != 0)
        {
            throw new ExceptionPreconditionFailed($"Could not delete password manager '{pm.DisplayName}'. It is used in {pm.JobConfigs.Count} job(s)");
        }

        pm.DBContext.DeleteEntity(pm.Complexity!);
    }
}
