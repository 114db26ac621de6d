/*
 * Serves deputy notification templates by passing each list, read, create, update and delete to a
 * shared controller-services object, usually with a callback that sets the required access right
 * and hooks in checks. Creating or updating a template flagged IsTemplate needs the SetTemplate
 * permission, a DisplayName must not repeat an existing one, and type 0 needs an attachment name.
 * Deletion is refused while any absence still uses the template. Previews load the template with
 * View access and pass its body to the preview resolver. Every public method works synchronously
 * and wraps its result in a completed task, so failures are thrown by the call itself rather than
 * stored in the returned task.
 */
using Clerk;
using Poco = Clerk.Poco;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule;

public class DeputyNotificationTplService : IDeputyNotificationTplService
{
  private readonly IControllerServices<Poco.NotificationTpl, DeputyNotificationTpl> _notificationService;

  private readonly IMimeTypeResolver _mimeTypeResolver;

  private readonly IResolverPreview _resolverPreview;

  private readonly IAccessService _accessService;

  private readonly ICurrentUserService _currentUserService;

  public DeputyNotificationTplService(IControllerServices<Poco.NotificationTpl, DeputyNotificationTpl> notificationService, IMimeTypeResolver mimeTypeResolver, IResolverPreview resolverPreview, IAccessService accessService, ICurrentUserService currentUserService)
  {
    _notificationService = notificationService;
    _mimeTypeResolver = mimeTypeResolver;
    _resolverPreview = resolverPreview;
    _accessService = accessService;
    _currentUserService = currentUserService;
  }

  /// <summary>
  /// Lists all templates sorted by DisplayName and asks the controller service to apply the View
  /// access right.
  /// </summary>
  public Task<SellenorList<Poco.NotificationTpl>> GetAllAsync()
  {
    SellenorDBSelector selector = CreateSortByDisplayNameSelector();
    return Task.FromResult(_notificationService.GetFiltered(selector, delegate (GetParameters<DeputyNotificationTpl> parameters)
    {
      parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
    }));
  }

  /// <summary>
  /// Uses the same sorted selector but passes no parameter callback, so no access right is set
  /// here; each entity is reduced to its reference object.
  /// </summary>
  public Task<IEnumerable<Poco.NotificationTpl.ReferenceObject>> GetAllReferences()
  {
    SellenorDBSelector selector = CreateSortByDisplayNameSelector();
    return Task.FromResult(_notificationService.GetFiltered(selector).Entities.Select((Poco.NotificationTpl poco) => poco.AsReferenceObject()));
  }

  public Task<Poco.NotificationTpl> GetAsync(long id)
  {
    return Task.FromResult(_notificationService.GetSingle(id, delegate (GetParameters<DeputyNotificationTpl> parameters)
    {
      parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
    }));
  }

  public Task<Poco.NotificationTpl> CreateAsync(Poco.NotificationTpl tpl)
  {
    // The current user is read once, before the call, so the permission check inside the callback
    // uses this value.
    User currentUser = _currentUserService.GetCurrentUser();
    return Task.FromResult(_notificationService.CreateSingle(tpl, delegate (CreationParameters<DeputyNotificationTpl> parameters)
    {
      // The export callback runs three checks in a fixed order: SetTemplate permission, then a
      // duplicate DisplayName, then CheckValidity; the first failure throws and the later checks
      // do not run.
      parameters.AfterEntityExport = delegate (DeputyNotificationTpl e)
      {
        // An entity flagged IsTemplate is rejected unless the SetTemplate permission resolves to
        // Allowed. The same check runs on update after load.
        if (e.IsTemplate && ObjAccess.Root.Access.Allowed != _accessService.GetAccessByPermissionSchema(currentUser, ObjAccess.Perm_Clerk_DeputyNotificationTpl.ClassSchema, ObjAccess.Perm_Clerk_DeputyNotificationTpl.MemberSchema.SetTemplate, out var _))
        {
          throw new ExceptionBadRequest("Not allowed to create deputy notification template templates [Perm_Clerk_DeputyNotificationTpl:SetTemplate]");
        }
        ((Gemini.SellenorDBEntity)e).DBContext.CheckForExistingEntity(new SellenorDBField(Clerk.NotificationTpl.MemberSchema.DisplayName, e.DisplayName));
        // Runs only when the permission and duplicate-name checks have not thrown.
        CheckValidity(e);
      };
    }));
  }

  public Task<Poco.NotificationTpl> UpdateAsync(long id, Poco.NotificationTpl tpl)
  {
    User currentUser = _currentUserService.GetCurrentUser();
    return Task.FromResult(_notificationService.UpdateSingle(id, tpl, delegate (UpdateParameters<DeputyNotificationTpl> parameters)
    {
      // Updating requires the Edit access right, while reads in this class use View.
      parameters.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;
      // This check looks at the IsTemplate flag of the entity as it was loaded, whereas the create
      // path checks the exported entity.
      parameters.AfterLoad = delegate (DeputyNotificationTpl notificationTpl)
      {
        if (notificationTpl.IsTemplate && ObjAccess.Root.Access.Allowed != _accessService.GetAccessByPermissionSchema(currentUser, ObjAccess.Perm_Clerk_DeputyNotificationTpl.ClassSchema, ObjAccess.Perm_Clerk_DeputyNotificationTpl.MemberSchema.SetTemplate, out var _))
        {
          throw new ExceptionBadRequest("Not allowed to change deputy notification template templates [Perm_Clerk_DeputyNotificationTpl:SetTemplate]");
        }
      };
      // Unlike create, the duplicate-name check here also receives the entity's own ObjectID.
      parameters.AfterEntityExport = delegate (DeputyNotificationTpl notificationTpl)
      {
        ((Gemini.SellenorDBEntity)notificationTpl).DBContext.CheckForExistingEntity(new SellenorDBField(Clerk.NotificationTpl.MemberSchema.DisplayName, notificationTpl.DisplayName), ((Gemini.SellenorDBEntity)notificationTpl).ObjectID);
        CheckValidity(notificationTpl);
      };
    }));
  }

  public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids)
  {
    // Each template in the batch goes through CheckReferences before deletion, and the Delete
    // access right is required; the outcome for the batch comes back as a DeleteMultipleResult.
    return Task.FromResult(_notificationService.DeleteMulti(ids, delegate (DeleteParameters<DeputyNotificationTpl> parameters)
    {
      parameters.BeforeDelete = CheckReferences;
      parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
    }));
  }

  /// <summary>
  /// Uses the same reference check and access right as the batch delete; any exception from
  /// DeleteSingle is thrown before the completed task is returned.
  /// </summary>
  public Task DeleteAsync(long id)
  {
    _notificationService.DeleteSingle(id, delegate (DeleteParameters<DeputyNotificationTpl> parameters)
    {
      parameters.BeforeDelete = CheckReferences;
      parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
    });
    return Task.CompletedTask;
  }

  public Task<HttpResponseMessage> PreviewTextAsync(long id, RequestNotificationPreview poco)
  {
    // A missing request body is replaced by a default instance, so callers can request a preview
    // without sending parameters.
    poco ??= new RequestNotificationPreview();
    DeputyNotificationTpl template = GetTemplate(id, poco);
    return Task.FromResult(_resolverPreview.CreateClerkTextPreview(poco, template.BodyText, _mimeTypeResolver));
  }

  public Task<HttpResponseMessage> PreviewHtmlAsync(long id, RequestNotificationPreview poco)
  {
    poco ??= new RequestNotificationPreview();
    DeputyNotificationTpl template = GetTemplate(id, poco);
    // The HTML preview also passes the template's images along with BodyHtml.
    return Task.FromResult(_resolverPreview.CreateClerkHtmlPreview(poco, template.BodyHtml, template.Images, _mimeTypeResolver));
  }

  /// <summary>
  /// Builds a selector whose only node sorts on DisplayName; both list methods share it.
  /// </summary>
  private static SellenorDBSelector CreateSortByDisplayNameSelector()
  {
    SellenorDBSelector sellenorDBSelector = new SellenorDBSelector(true);
    sellenorDBSelector.AddNode(SellenorDBSort.S(NotificationTpl.MemberSchema.DisplayName, true));
    return sellenorDBSelector;
  }

  private DeputyNotificationTpl GetTemplate(long id, RequestNotificationPreview poco)
  {
    // Rejects a missing preview object with a bad-request error before any database access.
    if (poco == null)
    {
      throw new ExceptionBadRequest("Missing preview parameter object");
    }
    // Uses the GetSingle overload with an out access-right value, which is discarded here.
    return _notificationService.GetSingle(id, delegate (GetParameters<DeputyNotificationTpl> parameters)
    {
      parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
    }, out ObjAccess.AccessRight _);
  }

  /// <summary>
  /// Type 0 is reported in the error message as the attachment forward type. For example, Type 0
  /// with AttachmentName " " fails, because whitespace counts as unset. Type 1 with an empty name
  /// passes.
  /// </summary>
  private static void CheckValidity(DeputyNotificationTpl tpl)
  {
    if (tpl.Type == 0L && string.IsNullOrWhiteSpace(tpl.AttachmentName))
    {
      throw new ExceptionPreconditionFailed(string.Format("Must set {0}, if type is set to {1} ({2})", DeputyNotificationTpl.MemberSchema.AttachmentName.Name, Root.ForwardType.Attachment, 0L));
    }
  }

  /// <summary>
  /// Blocks deletion while the template has any absences. With three linked absences, the message
  /// ends "It is used in 3 absence(s)".
  /// </summary>
  private static void CheckReferences(DeputyNotificationTpl tpl)
  {
    if (tpl.Absences.Count != 0)
    {
      throw new ExceptionPreconditionFailed($"Could not delete deputy notification '{((NotificationTpl)tpl).DisplayName}'. It is used in {tpl.Absences.Count} absence(s)");
    }
  }
}
