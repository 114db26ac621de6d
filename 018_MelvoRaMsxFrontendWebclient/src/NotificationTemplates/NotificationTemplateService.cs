/*
 * Wraps a generic controller service for notification templates and adds access rights, callbacks
 * and guards, returning every result as a task. Reads and updates each pass a configuration lambda
 * that sets the required access right and, only when the current user is a tenant, attaches a
 * callback that prepares the poco for override handling. Reads also attach a bulk loader built per
 * call. Create and update check the display name after export, and deletes run guards that throw
 * when the template has NotificationType 20 or is still referenced. Template variable lookups are
 * forwarded to a repository.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using MelvoRa.Msx.Frontend.Webclient.NotificationTemplates.TemplateVariables;
using ObjAccess;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TC;
using TC.Poco;
using NotificationTPL = TC.NotificationTPL;
using NotificationTPLPoco = TC.Poco.NotificationTPL;
using Root = TC.Root;

namespace MelvoRa.Msx.Frontend.Webclient.NotificationTemplates
{
    public class NotificationTemplateService : INotificationTemplateService
    {
        /// <summary>
        /// Does the actual load, create, update and delete work; each method here only supplies a
        /// parameters callback that configures that work.
        /// </summary>
        private readonly IControllerServices<NotificationTPLPoco, NotificationTPL> _notificationTplService;
        private readonly INotificationTemplateVariablesRepository _notificationTemplateVariablesRepository;
        /// <summary>
        /// Consulted on every read and update to decide whether the tenant-only override callbacks
        /// are attached.
        /// </summary>
        private readonly ICurrentUserService _currentUserService;

        public NotificationTemplateService(IControllerServices<NotificationTPLPoco, NotificationTPL> notificationTplService,
            INotificationTemplateVariablesRepository notificationTemplateVariablesRepository, ICurrentUserService currentUserService)
        {
            _notificationTplService = notificationTplService;
            _notificationTemplateVariablesRepository = notificationTemplateVariablesRepository;
            _currentUserService = currentUserService;
        }

        /// <summary>
        /// Works synchronously and hands back an already completed task; the override option is
        /// captured by the callback, so every poco filled during this call is prepared with the
        /// same option.
        /// </summary>
        public Task<SellenorList<NotificationTPLPoco>> GetAllAsync(OverrideOption? overrideOption = null, CancellationToken cancellationToken = default)
        {
            var notificationTemplateList = _notificationTplService.GetAll(parameters =>
            {
                parameters.AccessRight = AccessRightViewable.MemberSchema.View;
                if (_currentUserService.IsTenant())
                {
                    // Only tenants get the override preparation; for other users pocos are filled
                    // without this callback.
                    parameters.BeforePocoFill = (entity, poco) =>
                    {
                        GetBeforePocoFillCallback(entity, poco, overrideOption);
                    };
                }
                // A new bulk loader is built on each call rather than reused between calls.
                parameters.Bulk = PreloadPossibleReferences();
            });

            return Task.FromResult(notificationTemplateList);
        }

        /// <summary>
        /// Builds a bulk loader rooted at the register schema, with the job and action class
        /// schemas added and a null second argument for each; both read methods hand it to the
        /// controller service as its Bulk parameter.
        /// </summary>
        private BulkLoaderRemoting PreloadPossibleReferences()
        {
            BulkLoaderRemoting bulk = new BulkLoaderRemoting(Root.RegisterSchema);
            bulk.Add(TC.JobBase.ClassSchema, null);
            bulk.Add(TC.ActionBase.ClassSchema, null);
            return bulk;
        }

        /// <summary>
        /// Same configuration as GetAllAsync, applied to the single template with the given id.
        /// </summary>
        public Task<NotificationTPLPoco> GetAsync(long id, OverrideOption? overrideOption = null, CancellationToken cancellationToken = default)
        {
            var notificationTemplate = _notificationTplService.GetSingle(id, parameters =>
            {
                parameters.AccessRight = AccessRightViewable.MemberSchema.View;
                if (_currentUserService.IsTenant())
                {
                    parameters.BeforePocoFill = (entity, poco) =>
                    {
                        GetBeforePocoFillCallback(entity, poco, overrideOption);
                    };

                }

                parameters.Bulk = PreloadPossibleReferences();
            });

            return Task.FromResult(notificationTemplate);
        }

        /// <summary>
        /// Runs before each poco is filled. A poco of any other type is left untouched, and a
        /// matching one gets PrepareForOverride with the caller's option, which may be null.
        /// </summary>
        private static void GetBeforePocoFillCallback(NotificationTPL entity, PocoEntity poco, OverrideOption? overrideOption)
        {
            if (poco is not NotificationTPLPoco notificationTemplatePoco)
            {
                return;
            }

            notificationTemplatePoco.PrepareForOverride(overrideOption);
        }

        public Task<NotificationTPLPoco> CreateAsync(NotificationTPLPoco poco, CancellationToken cancellationToken = default)
        {
            // Checked on the incoming poco before anything is created, so a type 20 template never
            // reaches the controller service.
            if (poco.NotificationType == 20L)
            {
                throw new ExceptionPreconditionFailed("Admin notification template cannot be created.");
            }

            var entity = _notificationTplService.CreateSingle(poco, parameters =>
            {
                // Runs after the poco has been exported into the entity and passes the new display
                // name to the database context's duplicate check; no object ID is passed here,
                // unlike in the update path.
                parameters.AfterEntityExport = notificationTpl =>
                {
                    notificationTpl.DBContext.CheckForExistingEntity(new SellenorDBField(NotificationTPL.MemberSchema.DisplayName, notificationTpl.DisplayName));
                };
            });

            return Task.FromResult(entity);
        }

        /// <summary>
        /// Requires the edit right. For tenants, the after-load callback rewrites the incoming
        /// poco, and the name check passes the template's own ObjectID as a second argument.
        /// </summary>
        public Task<NotificationTPLPoco> UpdateAsync(long id, NotificationTPLPoco poco, CancellationToken cancellationToken = default)
        {
            var entity = _notificationTplService.UpdateSingle(id, poco, parameters =>
            {
                parameters.AccessRight = AccessRightEditable.MemberSchema.Edit;
                if (_currentUserService.IsTenant())
                {
                    parameters.AfterLoad = (al) => { UpdateAfterLoadCallback(al, poco); };
                }

                parameters.AfterEntityExport = notificationTpl =>
                {
                    notificationTpl.DBContext.CheckForExistingEntity(new SellenorDBField(NotificationTPL.MemberSchema.DisplayName, notificationTpl.DisplayName), notificationTpl.ObjectID);
                };
            });

            return Task.FromResult(entity);
        }

        /// <summary>
        /// Acts only on master entities. It calls PrepareForOverride on the poco, then, if the
        /// entity allows override, copies the poco into a new NotificationTPLOverride and assigns
        /// it to poco.Override. The constructor flag is true when the entity has no override yet.
        /// For example, a master entity with AllowOverride true and Override null yields an
        /// override built with true.
        /// </summary>
        private void UpdateAfterLoadCallback(NotificationTPL entity, NotificationTPLPoco poco)
        {
            if (!entity.IsMasterEntity())
            {
                return;
            }

            // Runs before the AllowOverride check, so the poco of every master entity is prepared
            // even when no override object is attached afterwards.
            poco.PrepareForOverride();

            if (!entity.AllowOverride)
            {
                return;
            }

            var notificationPoco = new NotificationTPLOverride(entity.Override is null);
            notificationPoco.Import(poco);
            poco.Override = notificationPoco;
        }

        /// <summary>
        /// Both delete methods use the same before-delete guards and the delete right; the result
        /// from DeleteMulti is returned as is.
        /// </summary>
        public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default)
        {
            var deleteResult = _notificationTplService.DeleteMulti(ids, parameters =>
            {
                parameters.BeforeDelete = (tpl) =>
                {
                    // The type check runs first, so a type 20 template fails with that message
                    // even if it also has references.
                    CheckIfAdminNotification(tpl);
                    CheckReferences(tpl);
                };
                parameters.AccessRight = AccessRightRemovable.MemberSchema.Delete;
            });

            return Task.FromResult(deleteResult);
        }

        /// <summary>
        /// Not async, so an exception thrown by a guard inside DeleteSingle reaches the caller
        /// directly, before any task is returned.
        /// </summary>
        public Task DeleteAsync(long id, CancellationToken cancellationToken = default)
        {
            _notificationTplService.DeleteSingle(id, parameters =>
            {
                parameters.BeforeDelete = (tpl) =>
                {
                    CheckIfAdminNotification(tpl);
                    CheckReferences(tpl);
                };
                parameters.AccessRight = AccessRightRemovable.MemberSchema.Delete;
            });

            return Task.CompletedTask;
        }

        /// <summary>
        /// Each of the three variable lookups simply awaits the repository call for the given type.
        /// </summary>
        public async Task<IEnumerable<NotificationTemplateVariable>> GetTemplateVariablesByAdminNotificationType(Root.AdminTemplateType adminTemplateType)
        {
            return await _notificationTemplateVariablesRepository.GetByAdminNotificationType(adminTemplateType);
        }

        public async Task<IEnumerable<NotificationTemplateVariable>> GetTemplateVariablesByJobType(Root.JobTypes jobType)
        {
            return await _notificationTemplateVariablesRepository.GetByJobType(jobType);
        }

        public async Task<IEnumerable<NotificationTemplateVariable>> GetTemplateVariablesByNotificationType(Root.TemplateType notificationType)
        {
            return await _notificationTemplateVariablesRepository.GetByNotificationType(notificationType);
        }

        /// <summary>
        /// Applies the same type 20 rule as CreateAsync, here to deletion.
        /// </summary>
        private static void CheckIfAdminNotification(NotificationTPL ntp)
        {
            if (ntp.NotificationType == 20L)
            {
                throw new ExceptionPreconditionFailed("Admin notification template cannot be deleted.");
            }
        }

        /// <summary>
        /// Checks the referencing collections one at a time and throws on the first non-empty one,
        /// so the message names only that kind and its count. For example, 0 actions and 3 location
        /// summaries give "still used in 3 location summary(s)", and the later collections are
        /// never counted.
        /// </summary>
        private static void CheckReferences(NotificationTPL ntp)
        {
            int actionsCnt = ntp.Actions.Count;
            if (actionsCnt > 0)
            {
                throw new ExceptionPreconditionFailed(string.Format("Could not delete notification template '{0}'. It is still used in {1} actions(s)",
                    ntp.DisplayName, actionsCnt));
            }

            int locationSummaryCnt = ntp.LocationSummary.Count;
            if (locationSummaryCnt > 0)
            {
                throw new ExceptionPreconditionFailed(string.Format("Could not delete notification template '{0}'. It is still used in {1} location summary(s)",
                    ntp.DisplayName, locationSummaryCnt));
            }

            int summaryBaseCnt = ntp.SummaryBase.Count;
            if (summaryBaseCnt > 0)
            {
                throw new ExceptionPreconditionFailed(string.Format("Could not delete notification template '{0}'. It is still used in {1} summary base(s)",
                    ntp.DisplayName, summaryBaseCnt));
            }

            int reviewOptionsBlockCnt = ntp.ReviewOptionsBlock.Count;
            if (reviewOptionsBlockCnt > 0)
            {
                throw new ExceptionPreconditionFailed(string.Format("Could not delete notification template '{0}'. It is still used in {1} review option(s) for blocking",
                    ntp.DisplayName, reviewOptionsBlockCnt));
            }

            int reviewOptionsReleaseCnt = ntp.ReviewOptionsRelease.Count;
            if (reviewOptionsReleaseCnt > 0)
            {
                throw new ExceptionPreconditionFailed(string.Format("Could not delete notification template '{0}'. It is still used in {1} review option(s) for releasing",
                    ntp.DisplayName, reviewOptionsReleaseCnt));
            }
            
            int reviewOptionsInsertCnt = ntp.ReviewOptionsInsert.Count;
            if (reviewOptionsInsertCnt > 0)
            {
                throw new ExceptionPreconditionFailed(string.Format("Could not delete notification template '{0}'. It is still used in {1} review option(s) for inserting",
                    ntp.DisplayName, reviewOptionsInsertCnt));
            }

            int generatedImagesCnt = ntp.GeneratedImages.Count;
            if (generatedImagesCnt > 0)
            {
                throw new ExceptionPreconditionFailed(string.Format("Could not delete notification template '{0}'. It is still used in {1} generated image(s)",
                    ntp.DisplayName, generatedImagesCnt));
            }

            // The tool domain is a single reference rather than a collection, so only its presence
            // is checked and the message carries no count.
            if (ntp.ToolDom != null)
            {
                throw new ExceptionPreconditionFailed("Could not delete notification template '" + ntp.DisplayName + "'. It is still used in tool domain");
            }
        }
    }
}
