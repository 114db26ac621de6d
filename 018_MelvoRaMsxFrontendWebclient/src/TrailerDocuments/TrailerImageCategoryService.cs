/*
 * Trailer image categories are listed, loaded, created, updated and deleted through a generic
 * controller service. Each call is configured with reference resolving that adds trailer images to
 * the category schema, and with the matching access right. Create and update pass the category's
 * DisplayName to CheckForExistingEntity after export, and the update also passes the category's
 * own ObjectID. Before any delete, each image in the category has its ImageCategory cleared, so
 * the images remain but no longer point to the removed category. Service calls run synchronously,
 * and their results are wrapped in completed tasks.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using TC;
using TC.Poco;
using TrailerImageCategory = TC.Poco.TrailerImageCategory;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments
{
    /// <summary>
    /// Implements ITrailerImageCategoryService with one injected controller service and no other
    /// state.
    /// </summary>
    public class TrailerImageCategoryService : ITrailerImageCategoryService
    {
        private readonly IControllerServices<TrailerImageCategory,TC.TrailerImageCategory> _trailerImageService;

        public TrailerImageCategoryService(IControllerServices<TrailerImageCategory,TC.TrailerImageCategory> trailerImageService)
        {
            _trailerImageService = trailerImageService;
        }

        /// <summary>
        /// Built fresh on each read, it lists TrailerImage as a referenced schema to add for
        /// TrailerImageCategory, so a category's images are resolved along with it.
        /// </summary>
        private static ReferenceResolving PreloadedReferences
        {
            get
            {
                ReferenceResolving resolving = new ReferenceResolving();
                SellenorRFLSchema trailerImageCategorySchema = TC.TrailerImageCategory.ClassSchema;
                resolving.ReferencedSchemataToAdd[trailerImageCategorySchema] = new List<SellenorRFLSchema> {TC.TrailerImage.ClassSchema};
                return resolving;
            }
        }

        /// <summary>
        /// Returns all categories the caller may view, with their images resolved.
        /// </summary>
        public Task<SellenorList<TrailerImageCategory>> GetAllAsync(CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_trailerImageService.GetAll(parameters =>
                                         {
                                             parameters.ReferenceResolving = PreloadedReferences;
                                             parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
                                             return;
                                         }));
        }

        /// <summary>
        /// Loads one category by id with View rights and the same image resolving.
        /// </summary>
        public Task<TrailerImageCategory> GetAsync(long id, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_trailerImageService.GetSingle(id, parameters =>
                                                                  {
                                                                      parameters.ReferenceResolving =
                                                                          PreloadedReferences;
                                                                      parameters.AccessRight =
                                                                          ObjAccess.AccessRightViewable.MemberSchema
                                                                                   .View;
                                                                      return;
                                                                  }));
        }

        /// <summary>
        /// The only hook on create is the DisplayName check, which runs after the POCO has been
        /// exported to the entity.
        /// </summary>
        public Task<TrailerImageCategory> CreateAsync(TrailerImageCategory cat,
                                                      CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_trailerImageService.CreateSingle(cat, parameters =>
                                                                          {
                                                                              parameters.ReferenceResolving =
                                                                                  PreloadedReferences;
                                                                              parameters.AfterEntityExport =
                                                                                  trailerImageCategory =>
                                                                                  {
                                                                                      trailerImageCategory.DBContext
                                                                                                          .CheckForExistingEntity(
                                                                                                           new SellenorDBField(TC.TrailerImageCategory.MemberSchema.DisplayName, trailerImageCategory.DisplayName));
                                                                                      return;
                                                                                  };
                                                                              return;
                                                                          }));
        }

        public Task<TrailerImageCategory> UpdateAsync(long id, TrailerImageCategory cat,
                                                      CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_trailerImageService.UpdateSingle(id, cat, parameters =>
                                                                              {
                                                                                  parameters.ReferenceResolving =
                                                                                      PreloadedReferences;
                                                                                  parameters.AccessRight =
                                                                                      ObjAccess.AccessRightEditable
                                                                                               .MemberSchema.Edit;
                                                                                  parameters.AfterEntityExport =
                                                                                      trailerImageCategory =>
                                                                                      {
                                                                                          // Same check as on create, except that the
                                                                                          // category's own ObjectID is passed as well.
                                                                                          trailerImageCategory.DBContext
                                                                                                              .CheckForExistingEntity(
                                                                                                               new SellenorDBField(TC.TrailerImageCategory.MemberSchema.DisplayName, trailerImageCategory.DisplayName), trailerImageCategory.ObjectID);
                                                                                          return;
                                                                                      };
                                                                                  return;
                                                                              }));
        }


        /// <summary>
        /// Deletes several categories with Delete rights, detaching the images from each category
        /// before it is removed.
        /// </summary>
        public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids,
                                                      CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_trailerImageService.DeleteMulti(ids, parameters =>
                                                                         {
                                                                             parameters.BeforeDelete = RemoveReferences;
                                                                             parameters.ReferenceResolving =
                                                                                 PreloadedReferences;
                                                                             parameters.AccessRight =
                                                                                 ObjAccess.AccessRightRemovable
                                                                                          .MemberSchema.Delete;
                                                                             return;
                                                                         }));
        }

        /// <summary>
        /// Single-item delete with the same hook and rights; the work is done before the completed
        /// task is returned.
        /// </summary>
        public Task DeleteAsync(long id, CancellationToken cancellationToken = default)
        {
            _trailerImageService.DeleteSingle(id, parameters =>
                                                  {
                                                      parameters.BeforeDelete = RemoveReferences;
                                                      parameters.ReferenceResolving = PreloadedReferences;
                                                      parameters.AccessRight =
                                                          ObjAccess.AccessRightRemovable.MemberSchema.Delete;
                                                      return;
                                                  });
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sets ImageCategory to null on each image in the category. An empty Images collection
        /// leaves nothing to do, and this method does not delete the images themselves.
        /// </summary>
        private static void RemoveReferences(TC.TrailerImageCategory trailerImageCategory)
        {
            foreach (TC.TrailerImage trailerImage in trailerImageCategory.Images)
            {
                trailerImage.ImageCategory = null;
            }
        }
    }
}
