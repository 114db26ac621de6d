/*
 * Serves trailer attachment categories to the webclient by wrapping a generic controller service
 * in task-returning methods. Each call passes a parameters callback that sets a freshly built
 * reference-preloading rule and, for every call except create, the access right the operation
 * needs. Create and update hook a display-name duplicate check that runs after the entity is
 * exported. Both delete paths first detach attachments from the category through RemoveReferences.
 * All work runs synchronously, and the results are wrapped in already completed tasks.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments
{
    public class TrailerAttachmentCategoryService : ITrailerAttachmentCategoryService
    {
        /// <summary>
        /// Generic service that performs the actual reads and writes, typed by the Poco category
        /// shape and the TC category shape.
        /// </summary>
        private readonly IControllerServices<OBDALIA.Poco.TrailerAttaCategory, TC.TrailerAttaCategory> _trailerAttaCategoryService;

        public TrailerAttachmentCategoryService(IControllerServices<OBDALIA.Poco.TrailerAttaCategory, TC.TrailerAttaCategory> trailerAttaCtegoryService)
        {
            _trailerAttaCategoryService = trailerAttaCtegoryService;
        }

        /// <summary>
        /// Builds a new ReferenceResolving on every access, so the parameters of one call never
        /// share or mutate the instance used by another.
        /// </summary>
        private static ReferenceResolving PreloadReferences
        {
            get
            {
                var result = new ReferenceResolving();

                var myClassSchema = TC.TrailerAttaCategory.ClassSchema;
                // Registers the attachment schema as referenced from the category schema, so
                // attachments are resolved together with categories.
                result.ReferencedSchemataToAdd[myClassSchema] = new List<SellenorRFLSchema>()
                {
                    TC.TrailerAtta.ClassSchema
                };
                result.ReferenceDepth = 3;

                return result;
            }
        }

        public Task<SellenorList<OBDALIA.Poco.TrailerAttaCategory>> GetAllAsync(CancellationToken cancellationToken = default)
        {
            // GetAll finishes before Task.FromResult runs, so the caller receives a task that is
            // already complete.
            return Task.FromResult(_trailerAttaCategoryService.GetAll(parameters =>
            {
                parameters.ReferenceResolving = PreloadReferences;
                // Reading the list requires the View right.
                parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
            }));
        }

        public Task<OBDALIA.Poco.TrailerAttaCategory> GetAsync(long id, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_trailerAttaCategoryService.GetSingle(id, parameters =>
            {
                parameters.ReferenceResolving = PreloadReferences;
                parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
            }));
        }

        public Task<OBDALIA.Poco.TrailerAttaCategory> CreateAsync(OBDALIA.Poco.TrailerAttaCategory trailerAttachemntCategory, CancellationToken cancellationToken = default)
        {
            return Task.FromResult<OBDALIA.Poco.TrailerAttaCategory>(_trailerAttaCategoryService.CreateSingle(trailerAttachemntCategory, parameters =>
            {
                parameters.ReferenceResolving = PreloadReferences;
                // Create sets no access right here, unlike the read, update and delete calls.
                parameters.AfterEntityExport = (trailerAttaCategory) =>
                {
                    // Looks for another category with the same display name after export.
                    trailerAttaCategory.DBContext.CheckForExistingEntity(new SellenorDBField(TC.TrailerAttaCategory.MemberSchema.DisplayName
                        , trailerAttaCategory.DisplayName));
                };
            }));
        }

        public Task<OBDALIA.Poco.TrailerAttaCategory> UpdateAsync(long id, OBDALIA.Poco.TrailerAttaCategory trailerAttachemntCategory, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_trailerAttaCategoryService.UpdateSingle(id, trailerAttachemntCategory, parameters =>
            {
                parameters.ReferenceResolving = PreloadReferences;
                // Updating requires the Edit right.
                parameters.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;
                parameters.AfterEntityExport = (trailerAttaCategory) =>
                {
                    // Unlike create, the check also receives the entity's ObjectID as a second
                    // argument.
                    trailerAttaCategory.DBContext.CheckForExistingEntity(new SellenorDBField(TC.TrailerAttaCategory.MemberSchema.DisplayName
                        , trailerAttaCategory.DisplayName), trailerAttaCategory.ObjectID);
                };
            }));
        }

        public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_trailerAttaCategoryService.DeleteMulti(ids, parameters =>
            {
                // Each category is detached from its attachments before it is deleted, both here
                // and in the single-id overload.
                parameters.BeforeDelete = RemoveReferences;
                parameters.ReferenceResolving = PreloadReferences;
                parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
            }));
        }

        public Task DeleteAsync(long id, CancellationToken cancellationToken = default)
        {
            // The single delete discards the service's result and returns a completed task once
            // DeleteSingle has returned.
            _trailerAttaCategoryService.DeleteSingle(id, parameters =>
            {
                parameters.BeforeDelete = RemoveReferences;
                parameters.ReferenceResolving = PreloadReferences;
                parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
            });

            return Task.CompletedTask;
        }

        /// <summary>
        /// Sets AttachmentCategory to null on each attachment in the category, so the attachments
        /// are left without a category rather than pointing at the removed one. An empty
        /// Attachments collection makes this a no-op.
        /// </summary>
        private static void RemoveReferences(TC.TrailerAttaCategory trailerAttaCategory)
        {
            foreach (var trailerAttachemnt in trailerAttaCategory.Attachments)
            {
                trailerAttachemnt.AttachmentCategory = null;
            }
        }
    }
}
