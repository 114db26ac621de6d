/*
 * Implements create, read, update and delete for sender notification templates on top of
 * IControllerServices. All work runs synchronously, and the results are wrapped in completed
 * tasks; the cancellation tokens are not consulted. Hooks on the parameters add rules. Marking or
 * changing a template whose IsTemplate flag is set requires the SetTemplate permission, and
 * display names must not repeat. Deletion is refused while any absence still references the
 * template.
 */
using Clerk;
using Clerk.Poco;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Resolver;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using ObjAccess;
using static ObjAccess.Root;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using NotificationTpl = Clerk.Poco.NotificationTpl;

namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule
{
    /// <inheritdoc />
    public class SenderNotificationTemplatesService : ISenderNotificationTemplatesService
    {
        private readonly IControllerServices<NotificationTpl, SenderNotificationTpl> _notificationService;
        private readonly IAccessService _accessService;
        private readonly ICurrentUserService _currentUserService;

        /// <summary>
        /// Initializes a new instance of the <see cref="SenderNotificationTemplatesService "/> class.
        /// </summary>
        /// <param name="notificationService"/>
        /// <param name="accessService"></param>
        /// <param name="currentUserService"></param>
        public SenderNotificationTemplatesService(
            IControllerServices<NotificationTpl, SenderNotificationTpl> notificationService,
            IAccessService accessService,
            ICurrentUserService currentUserService)
        {
            _notificationService = notificationService;
            _accessService = accessService;
            _currentUserService = currentUserService;
        }

        /// <inheritdoc />
        public Task<SellenorList<NotificationTpl>> GetAllAsync(CancellationToken cancellationToken = default)
        {
            // The list is ordered by the selector from GetSortByDisplayName and filtered to
            // templates the caller may view.
            SellenorList<NotificationTpl> all = _notificationService.GetFiltered(GetSortByDisplayName(), parameters =>
            {
                parameters.AccessRight = AccessRightViewable.MemberSchema.View;
            });
            return Task.FromResult(all);
        }

        /// <inheritdoc />
        public Task<NotificationTpl> GetAsync(long id, CancellationToken cancellationToken = default)
        {
            var template = _notificationService.GetSingle(id, parameters =>
            {
                parameters.AccessRight = AccessRightViewable.MemberSchema.View;
            });
            return Task.FromResult<NotificationTpl>(template);
        }

        /// <inheritdoc />
        public Task<NotificationTpl> CreateAsync(NotificationTpl tpl, CancellationToken cancellationToken = default)
        {
            // The current user is fetched once, outside the callback, and the hook closes over it.
            var currentUser = _currentUserService.GetCurrentUser();
            NotificationTpl created = _notificationService.CreateSingle(tpl, parameters =>
            {
                // Runs after the incoming data has been applied to the entity. This lets the check
                // see the new IsTemplate value. Setting the flag without SetTemplate throws
                // ExceptionBadRequest before the name check.
                parameters.AfterEntityExport = tplSellenor =>
                {
                    SenderNotificationTpl catt = tplSellenor;
                    if (catt.IsTemplate && Access.Allowed != _accessService.GetAccessByPermissionSchema(currentUser,
                        Perm_Clerk_SenderNotificationTpl.ClassSchema,
                        Perm_Clerk_SenderNotificationTpl.MemberSchema.SetTemplate, out string _))
                    {
                        throw new ExceptionBadRequest("Not allowed to create sender/VIP notification template templates [Perm_Clerk_SenderNotificationTpl:SetTemplate]");
                    }
                    // Checks the new display name against existing templates. Only the name is
                    // passed here, because the entity has no stored counterpart yet.
                    catt.DBContext.CheckForExistingEntity(new SellenorDBField(Clerk.NotificationTpl.MemberSchema.DisplayName, catt.DisplayName));
                };
            });
            return Task.FromResult(created);
        }

        /// <inheritdoc />
        public Task<NotificationTpl> UpdateAsync(long id, NotificationTpl tpl, CancellationToken cancellationToken = default)
        {
            var currentUser = _currentUserService.GetCurrentUser();
            NotificationTpl updated = _notificationService.UpdateSingle(id, tpl, parameters =>
            {
                parameters.AccessRight = AccessRightEditable.MemberSchema.Edit;
                // Checks the stored state. A template that is already flagged as a template cannot
                // be changed without SetTemplate, even if the update clears the flag.
                parameters.AfterLoad = tplSellenor =>
                {
                    SenderNotificationTpl catt = tplSellenor;
                    if (catt.IsTemplate && Access.Allowed != _accessService.GetAccessByPermissionSchema(currentUser,
                        Perm_Clerk_SenderNotificationTpl.ClassSchema,
                        Perm_Clerk_SenderNotificationTpl.MemberSchema.SetTemplate, out string _))
                    {
                        throw new ExceptionBadRequest("Not allowed to change sender/VIP notification template templates [Perm_Clerk_SenderNotificationTpl:SetTemplate]");
                    }
                };
                //Before saving we check for duplicate names
                parameters.AfterEntityExport = tplSellenor =>
                {
                    SenderNotificationTpl catt = tplSellenor;
                    if (catt.IsTemplate && Access.Allowed != _accessService.GetAccessByPermissionSchema(currentUser,
                        Perm_Clerk_SenderNotificationTpl.ClassSchema,
                        Perm_Clerk_SenderNotificationTpl.MemberSchema.SetTemplate, out string _))
                    {
                        throw new ExceptionBadRequest("Not allowed to change sender/VIP notification template templates [Perm_Clerk_SenderNotificationTpl:SetTemplate]");
                    }
                    // Unlike the create path, this also passes the template's own ObjectID along
                    // with the name.
                    catt.DBContext.CheckForExistingEntity(new SellenorDBField(Clerk.NotificationTpl.MemberSchema.DisplayName, catt.DisplayName),
                        catt.ObjectID);
                };
            });
            return Task.FromResult(updated);
        }

        /// <inheritdoc />
        public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default)
        {
            DeleteMultipleResult result = _notificationService.DeleteMulti(ids, parameters =>
            {
                // The same reference check guards both single and multiple deletes.
                parameters.BeforeDelete = CheckReferences;
                parameters.AccessRight = AccessRightRemovable.MemberSchema.Delete;
            });

            return Task.FromResult(result);
        }

        /// <inheritdoc />
        public Task DeleteAsync(long id, CancellationToken cancellationToken = default)
        {
            _notificationService.DeleteSingle(id, parameters =>
            {
                parameters.BeforeDelete = CheckReferences;
                parameters.AccessRight = AccessRightRemovable.MemberSchema.Delete;
            });
            return Task.CompletedTask;
        }

        /// <summary>
        /// Builds the selector that orders by the DisplayName member.
        /// </summary>
        private static SellenorDBSelector GetSortByDisplayName()
        {
            SellenorDBSelector sel = new(true);
            sel.AddNode(SellenorDBSort.S(Clerk.NotificationTpl.MemberSchema.DisplayName, true));
            return sel;
        }

        /// <summary>
        /// Counts both the Absences and the AbsencesRetro references. For example, two absences and
        /// one retro absence throw ExceptionPreconditionFailed saying it is used in 3 absence(s).
        /// </summary>
        private static void CheckReferences(SenderNotificationTpl tpl)
        {
            if(tpl.Absences.Count > 0 || tpl.AbsencesRetro.Count > 0)
            {
                throw new ExceptionPreconditionFailed($"Could not delete sender/VIP notification '{tpl.DisplayName}'. It is used in {tpl.Absences.Count + tpl.AbsencesRetro.Count} absence(s)");
            }
        }
    }
}
