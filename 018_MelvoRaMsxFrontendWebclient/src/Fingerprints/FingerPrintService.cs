/*
 * Exposes fingerprint list, read, create, update and delete operations by forwarding each call to
 * the injected controller service. Each call passes a lambda that fills in the request parameters:
 * which references to preload, which entities to deny, which access right is needed, and hooks
 * that run around export or delete. Fingerprint categories share the fingerprint schema, and every
 * method except CreateAsync denies them, so categories never come back through this service. The
 * wrapped calls run synchronously, and each result is then wrapped in a finished task.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using ObjAccess;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TC.Poco;


namespace MelvoRa.Msx.Frontend.Webclient.Fingerprints
{
    public class FingerPrintService : IFingerPrintService
    {
        private readonly IControllerServices<FingerPrint, TC.FingerPrint> _fingerPrintService;

        public FingerPrintService(IControllerServices<FingerPrint, TC.FingerPrint> fingerPrintService)
        {
            _fingerPrintService = fingerPrintService;
        }

        /// <summary>
        /// Because this is an expression-bodied property, every read builds a fresh
        /// ReferenceResolving. No caller shares or changes another caller's instance. For
        /// fingerprints it adds the listed schemata to the referenced ones and sets the resolving
        /// depth to 3.
        /// </summary>
        private static ReferenceResolving PreloadedReferences => new ReferenceResolving
        {
            ReferencedSchemataToAdd =
            {
                [TC.FingerPrint.ClassSchema] = new List<SellenorRFLSchema>
                {
                    TC.FingerPrintCategory.ClassSchema,
                    TC.FingerPrintData.ClassSchema,
                    TC.FileHashPattern.ClassSchema,
                    TC.FileNamePattern.ClassSchema,
                    TC.AllowedBytesPattern.ClassSchema,
                    TC.FPSlama.ClassSchema,
                    TC.JobBase.ClassSchema,
                    TC.EPCrypt.ClassSchema,
                    TC.CryptProImportConf.ClassSchema,
                }
            },
            ReferenceDepth = 3,
        };

        public Task<SellenorList<FingerPrint>> GetAllAsync(int? categoryId, bool? uncategorizedOnly,
            ReferenceHandling referenceHandling = ReferenceHandling.IncludeReferences,
            CancellationToken cancellationToken = default)
        {
            // GetAll runs to completion on the calling thread. Task.FromResult only wraps the
            // finished list. References are resolved only for IncludeReferences; any other value
            // leaves the parameters' default resolving in place.
            return Task.FromResult(_fingerPrintService.GetAll(parameters =>
            {
                if (referenceHandling == ReferenceHandling.IncludeReferences)
                {
                    parameters.ReferenceResolving = PreloadedReferences;
                }

                // Returning true hides the entity. With uncategorizedOnly set, a plain fingerprint
                // is hidden if it has any category. With no categoryId, a plain fingerprint is
                // shown. Otherwise it is shown only if one of its categories has that ObjectID.
                // For example, categoryId 5 and categories {3, 5} give Any true, so it is shown.
                // Categories themselves reach the final line and are always hidden there.
                parameters.AlwaysDenyAccess = fingerPrint =>
                {
                    var isCategory = Entities.IsOfSchema(fingerPrint, TC.FingerPrintCategory.ClassSchema);
                    if (uncategorizedOnly == true && !isCategory)
                    {
                        return fingerPrint.Categories.Count != 0;
                    }

                    if (!categoryId.HasValue && !isCategory)
                    {
                        return false;
                    }

                    return !fingerPrint.Categories.Any(category => category.ObjectID == categoryId.Value) || isCategory;
                };
                parameters.AccessRight = AccessRightViewable.MemberSchema.View;
            }));
        }

        public Task<FingerPrint> GetAsync(long id, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_fingerPrintService.GetSingle(id, parameters =>
            {
                parameters.ReferenceResolving = PreloadedReferences;
                // Single reads refuse category entities, so a category id cannot be fetched as a
                // fingerprint.
                parameters.AlwaysDenyAccess =
                    fingerPrint => Entities.IsOfSchema(fingerPrint, TC.FingerPrintCategory.ClassSchema);
                parameters.AccessRight = AccessRightViewable.MemberSchema.View;
            }));
        }

        public Task<FingerPrint> CreateAsync(FingerPrint fp, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_fingerPrintService.CreateSingle(fp, parameters =>
            {
                parameters.ReferenceResolving = PreloadedReferences;
                // After the incoming data is exported to the entity, the display name is checked
                // against existing fingerprints. The null argument means no existing object id is
                // passed, because the entity is new.
                parameters.AfterEntityExport = fingerPrint =>
                {
                    fingerPrint.DBContext.CheckForExistingEntity(
                        new SellenorDBField(TC.FingerPrint.MemberSchema.DisplayName, fingerPrint.DisplayName),
                        null,
                        TC.FingerPrint.ClassSchema);
                };
            }));
        }

        public Task<FingerPrint> UpdateAsync(long id, FingerPrint poco, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_fingerPrintService.UpdateSingle(id, poco, parameters =>
            {
                parameters.ReferenceResolving = PreloadedReferences;
                parameters.AlwaysDenyAccess =
                    fingerPrint => Entities.IsOfSchema(fingerPrint, TC.FingerPrintCategory.ClassSchema);
                parameters.AccessRight = AccessRightEditable.MemberSchema.Edit;
                parameters.AfterEntityExport = fingerPrint =>
                {
                    // Unlike CreateAsync, this passes the entity's own ObjectID alongside the
                    // display name.
                    fingerPrint.DBContext.CheckForExistingEntity(new SellenorDBField(TC.FingerPrint.MemberSchema.DisplayName,
                            fingerPrint.DisplayName),
                        fingerPrint.ObjectID,
                        TC.FingerPrint.ClassSchema);
                };
            }));
        }

        public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids,
            CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_fingerPrintService.DeleteMulti(ids, parameters =>
            {
                // Both delete variants use the same hooks, the same deny rule and the same Delete
                // right. Bulk and single deletes therefore enforce the same rules.
                parameters.NotifyBeforeDelete = NotifyDependentObjects;
                parameters.BeforeDelete = CheckReferences;
                parameters.ReferenceResolving = PreloadedReferences;
                parameters.AlwaysDenyAccess = fingerPrint => Entities.IsOfSchema(fingerPrint, TC.FingerPrintCategory.ClassSchema);
                parameters.AccessRight = AccessRightRemovable.MemberSchema.Delete;
            }));
        }

        public Task DeleteAsync(long id, CancellationToken cancellationToken = default)
        {
            _fingerPrintService.DeleteSingle(id, parameters =>
            {
                parameters.NotifyBeforeDelete = NotifyDependentObjects;
                parameters.BeforeDelete = CheckReferences;
                parameters.ReferenceResolving = PreloadedReferences;
                parameters.AlwaysDenyAccess = fingerPrint => Entities.IsOfSchema(fingerPrint, TC.FingerPrintCategory.ClassSchema);
                parameters.AccessRight = AccessRightRemovable.MemberSchema.Delete;
            });
            // DeleteSingle has already finished by this point, so a completed task is returned.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Records in the change collector that both pattern collections are deleted. The same two
        /// collections are removed in CheckReferences.
        /// </summary>
        private static void NotifyDependentObjects(IChangeCollector clob, TC.FingerPrint fingerPrint)
        {
            clob.AddDeletedMulti(TC.FingerPrint.MemberSchema.Patterns, false);
            clob.AddDeletedMulti(TC.FingerPrint.MemberSchema.NamePatterns, false);
        }

        private static void CheckReferences(TC.FingerPrint fingerPrint)
        {
            // A fingerprint that still takes part in a SLAMA, on either the negative or the
            // positive side, cannot be deleted. For example, 1 negative and 2 positive uses give
            // the message "used in 3 SLAMA(s)".
            if (fingerPrint.SlamasNeg.Count > 0 || fingerPrint.SlamasPos.Count > 0)
            {
                throw new ExceptionPreconditionFailed(
                    $"Could not delete fingerprint '{fingerPrint.DisplayName}'. It is used in {fingerPrint.SlamasNeg.Count + fingerPrint.SlamasPos.Count} SLAMA(s)");
            }

            // Category links are cleared and the owned pattern entities are deleted before the
            // fingerprint itself goes.
            fingerPrint.Categories = null;
            foreach (var pattern in fingerPrint.Patterns)
            {
                fingerPrint.DBContext.DeleteEntity(pattern);
            }

            foreach (var pattern in fingerPrint.NamePatterns)
            {
                fingerPrint.DBContext.DeleteEntity(pattern);
            }
        }
    }
}
