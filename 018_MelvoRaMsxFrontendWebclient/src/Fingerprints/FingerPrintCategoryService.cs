using MelvoRa.Gemini.Poco;
using MelvoRa.Msx;
using MelvoRa.Msx.Frontend.Webclient.Data;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TC.Poco;
using ObjAccess;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;

namespace MelvoRa.Msx.Frontend.Webclient.Fingerprints {
    /// <summary>
    /// Provides functionality for CRUD operations on <see cref="TC.Poco.FingerPrintCategory"/>s.
    /// </summary>
    public class FingerPrintCategoryService : IFingerPrintCategoryService {
        /// <summary>
        /// The reference resolving we always want to perform when working with fingerprint categories.
        /// </summary>
        private static ReferenceResolving PreloadReferences {
            // A new instance is built on every access, so callers can change the returned
            // resolving without affecting other requests.
            get {
                var refResolving = new ReferenceResolving();
                // Reading a category also loads its fingerprints, the related job and crypt
                // configurations, and the other listed schemas.
                refResolving.ReferencedSchemataToAdd[TC.FingerPrintCategory.ClassSchema] = new List<SellenorRFLSchema> { TC.FingerPrint.ClassSchema, TC.FPSlama.ClassSchema, TC.JobBase.ClassSchema, TC.EPCrypt.ClassSchema, TC.CryptProImportConf.ClassSchema };
                // The depth of two also loads the references of the directly referenced objects.
                refResolving.ReferenceDepth = 2;
                return refResolving;
            }
        }


        private readonly IControllerServices<FingerPrintCategory, TC.FingerPrintCategory> _fingerPrintCategoryService;


        /// <summary>
        /// Constructor with dependencies for constructor injection by DI container.
        /// </summary>
        public FingerPrintCategoryService(IControllerServices<FingerPrintCategory, TC.FingerPrintCategory> fingerPrintCategoryService) {
            _fingerPrintCategoryService = fingerPrintCategoryService;
        }


        /// <summary>
        /// Async requests all existing fingerprint categories  and returns them.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        public Task<SellenorList<FingerPrintCategory>> GetAllAsync(CancellationToken cancellationToken = default) {
            return Task.FromResult(_fingerPrintCategoryService.GetAll(parameters => {
                parameters.ReferenceResolving = PreloadReferences;
                parameters.AccessRight = AccessRightViewable.MemberSchema.View;
            }));
        }

        /// <summary>
        /// Async method for reading an individual fingerprint category.
        /// </summary>
        /// <param name="id">The path identifier of the fingerprint category.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public Task<FingerPrintCategory> GetAsync(long id, CancellationToken cancellationToken = default) {
            return Task.FromResult(_fingerPrintCategoryService.GetSingle(id, parameters => {
                parameters.ReferenceResolving = PreloadReferences;
                parameters.AccessRight = AccessRightViewable.MemberSchema.View;
            }));
        }

        /// <summary>
        /// Async method for creating new fingerprint categories.
        /// </summary>
        /// <param name="cat">The fingerprint category to create.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public Task<FingerPrintCategory> CreateAsync(FingerPrintCategory cat, CancellationToken cancellationToken = default) {
            return Task.FromResult(_fingerPrintCategoryService.CreateSingle(cat, parameters => {
                parameters.ReferenceResolving = PreloadReferences;
                parameters.AfterEntityExport = (TC.FingerPrintCategory fingerPrintCategory) => {
                    // The category is cast to the fingerprint type to read its display name. The
                    // exact schema limits the duplicate search to categories, so a fingerprint
                    // with the same name does not count as a clash.
                    fingerPrintCategory.DBContext.CheckForExistingEntity(new SellenorDBField(TC.FingerPrint.MemberSchema.DisplayName, ((TC.FingerPrint)fingerPrintCategory).DisplayName), null, TC.FingerPrintCategory.ClassSchema);
                };
            }));
        }


        /// <summary>
        /// Async method for updating fingerprint categories.
        /// </summary>
        /// <param name="id">The path identifier of the fingerprint category.</param>
        /// <param name="cat">The fingerprint category to update.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public Task<FingerPrintCategory> UpdateAsync(long id, FingerPrintCategory cat, CancellationToken cancellationToken = default) {
            return Task.FromResult(_fingerPrintCategoryService.UpdateSingle(id, cat, parameters => {
                parameters.ReferenceResolving = PreloadReferences;
                parameters.AccessRight = AccessRightEditable.MemberSchema.Edit;
                parameters.AfterEntityExport = (TC.FingerPrintCategory fingerPrintCategory) => {
                    // Here the category's own ID is excluded, so an unchanged name does not
                    // conflict with itself.
                    fingerPrintCategory.DBContext.CheckForExistingEntity(new SellenorDBField(TC.FingerPrint.MemberSchema.DisplayName, ((TC.FingerPrint)fingerPrintCategory).DisplayName), fingerPrintCategory.ObjectID, TC.FingerPrintCategory.ClassSchema);
                };
            }));
        }


        /// <summary>
        /// Async method for deleting existing fingerprint categories.
        /// </summary>
        public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default) {
            return Task.FromResult(_fingerPrintCategoryService.DeleteMulti(ids, parameters => {
                // The reference check runs before each deletion, and the preloaded references give
                // it the usage collections it inspects.
                parameters.BeforeDelete = CheckReferences;
                parameters.ReferenceResolving = PreloadReferences;
                parameters.AccessRight = AccessRightRemovable.MemberSchema.Delete;
            }));
        }

        /// <summary>
        /// Async method for deleting an existing fingerprint category.
        /// </summary>
        public Task DeleteAsync(long id, CancellationToken cancellationToken = default) {
            // The delete runs synchronously, so a failed precondition is thrown directly instead
            // of being returned in a faulted task.
            _fingerPrintCategoryService.DeleteSingle(id, parameters => {
                parameters.BeforeDelete = CheckReferences;
                parameters.ReferenceResolving = PreloadReferences;
                parameters.AccessRight = AccessRightRemovable.MemberSchema.Delete;
            });

            return Task.CompletedTask;
        }


        /// <summary>
        /// Check if the given fpCat is used in other polocies etc. and cannot be deleted before all configs have been updated.
        /// </summary>
        private static void CheckReferences(TC.FingerPrintCategory category) {
            // Each kind of usage is checked in turn and the first one found blocks the deletion,
            // with a Precondition Failed message that gives how many places still use the
            // category.
            if ((category.DLPBLMeanAttaCrits.Count != 0) || (category.DLPBLPerDayAttaCrits.Count != 0)) throw new ExceptionPreconditionFailed($"Could not delete fingerprint category '{category.DisplayName}'. It is used in {category.DLPBLMeanAttaCrits.Count + category.DLPBLPerDayAttaCrits.Count} DLP baseline criteria");
            if (category.DLPCollectConfigs.Count != 0) throw new ExceptionPreconditionFailed($"Could not delete fingerprint category '{category.DisplayName}'. It is used in {category.DLPCollectConfigs.Count} DLP configuration(s)");
            if (category.DLPLDPerDayAttaCrits.Count != 0) throw new ExceptionPreconditionFailed($"Could not delete fingerprint category '{category.DisplayName}'. It is used in {category.DLPLDPerDayAttaCrits.Count} DLP live data criteria");
            if ((category.SlamasNeg.Count != 0) || (category.SlamasPos.Count != 0)) throw new ExceptionPreconditionFailed($"Could not delete fingerprint category '{category.DisplayName}'. It is used in {category.SlamasNeg.Count + category.SlamasPos.Count} job(s)");
            // The fingerprints are cleared only after all usage checks have passed, so a category
            // that is blocked from deletion is left unchanged.
            category.Fingerprints = null;
        }
    }
}
