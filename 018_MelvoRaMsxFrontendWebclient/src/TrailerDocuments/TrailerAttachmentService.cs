/*
 * Serves the trailer-attachment endpoints: list, fetch one, fetch raw content, build a template,
 * create, update and delete. Each operation passes a configuration lambda to the generic
 * controller-services object, which does the loading, access checks and saving. The lambdas share
 * the same preloaded references, the same rule that denies attachments in categories the caller
 * cannot view, and the same hooks. Those hooks check name uniqueness, guard templates and remove
 * QR-code images and vCard fields before a delete. Content requests branch on the runtime schema
 * to return binary data, stored text or text resolved from a personal field.
 */
using MelvoRa.Cymerel.Resolver;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Serializing;
using Microsoft.Extensions.Options;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using TC;
using TrailerAttaPoco = TC.Poco.TrailerAtta;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments
{
    public class TrailerAttachmentService : ITrailerAttachmentService
    {
        private readonly IMimeTypeResolver _mimeTypeResolver;
        private readonly ITextResolverFactory _textResolverFactory;
        private readonly WebClientConfiguration _webClientConfiguration;
        private readonly ISchemaChecker _schemaChecker;
        private readonly IControllerServicesAccessChecker _trailerAttaCategoryAccessChecker;
        private readonly IControllerServices<TrailerAttaPoco, TrailerAtta> _trailerAttachmentsService;
        private readonly ITransactionFactory _transactionFactory;

        public TrailerAttachmentService(
            IControllerServices<TrailerAttaPoco, TrailerAtta> trailerAttachmentsService,
            IControllerServicesAccessChecker trailerAttaCategoryAccessChecker,
            ITransactionFactory transactionFactory,
            IMimeTypeResolver mimeTypeResolver,
            ITextResolverFactory textResolverFactory,
            IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
            ISchemaChecker schemaChecker)
        {
            _trailerAttachmentsService = trailerAttachmentsService;
            _trailerAttaCategoryAccessChecker = trailerAttaCategoryAccessChecker;
            _transactionFactory = transactionFactory;
            _mimeTypeResolver = mimeTypeResolver;
            _textResolverFactory = textResolverFactory;
            _webClientConfiguration = webClientConfiguration.CurrentValue;
            _schemaChecker = schemaChecker;
        }

        /// <summary>
        /// Builds a fresh ReferenceResolving on every access, so one call's parameters never share
        /// a mutable instance with another. It preloads jobs, category, documents, QR-code images
        /// and vCard fields up to three levels deep. The category is needed because
        /// DenyInvisibleCategoriesNew reads AttachmentCategory on every loaded entity.
        /// </summary>
        private static ReferenceResolving PreloadReferences
        {
            get
            {
                ReferenceResolving result = new ReferenceResolving();
                result.ReferencedSchemataToAdd[TrailerAtta.ClassSchema] = new List<SellenorRFLSchema>
                    {
                        JobTrailer.ClassSchema,
                        TrailerAttaCategory.ClassSchema,
                        TrailerDocument.ClassSchema,
                        TrailerImageQRCode.ClassSchema,
                        VCardField.ClassSchema,
                    };

                result.ReferenceDepth = 3;
                return result;
            }
        }

        #region GET

        public Task<SellenorListTotal<TrailerAttaPoco>> GetAllAsync(PagedTrailerAttachmentRequest request = null,
                                                                      CancellationToken cancellationToken = default)
        {
            // A null request falls back to an empty filter, and ApplyPaging takes a null request
            // as no paging.
            TrailerAttachmentFilter filter = request?.Filter ?? new TrailerAttachmentFilter();
            // Only the criteria the database selector can express are pushed down here;
            // FilterAfter then narrows the loaded list in memory before paging.
            SellenorDBSelector selector = filter.ApplySelector();

            SellenorList<TrailerAttaPoco> entities = _trailerAttachmentsService.GetFiltered(selector,
                parameters =>
                {
                    parameters.ReferenceResolving = PreloadReferences;
                    parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
                    // Template attachments are allowed through the allow hook regardless of the
                    // View access right. Attachments in a category the user cannot view are
                    // rejected through DenyInvisibleCategoriesNew.
                    parameters.AlwaysAllowAccess = e => e.isTemplate;
                    parameters.AlwaysDenyAccess = DenyInvisibleCategoriesNew;
                });

            return Task.FromResult(request.ApplyPaging(TrailerAttachmentHelper.GetSortingString, filter.FilterAfter(entities.Entities)));
        }

        /// <summary>
        /// Loads the attachment with the same access rules as GetAsync, then builds an HTTP
        /// response from its content. The subtype decides the response: binary data is returned as
        /// is, text is taken from the entity, and a personal attachment's text comes from resolving
        /// its FieldName. Any other schema throws a bad-request exception.
        /// </summary>
        public Task<HttpResponseMessage> GetDataAsync(long id,
                                                      CancellationToken cancellationToken = default)
        {
            TrailerAtta trailerAttachment = _trailerAttachmentsService.GetSingle(id,
                parameters =>
                {
                    parameters.ReferenceResolving = PreloadReferences;
                    parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
                    parameters.AlwaysAllowAccess = trailerAtta => trailerAtta.isTemplate;
                    parameters.AlwaysDenyAccess = DenyInvisibleCategoriesNew;
                },
                out _);

            string textData;

            // The binary case returns straight away, so it skips the NeedsResolving step further
            // down; only text content can be resolved.
            if (trailerAttachment.Schema.IsRFLType(TrailerAttaBinary.ClassSchema))
            {
                TrailerAttaBinary attaBinary = (TrailerAttaBinary) trailerAttachment;

                return Task.FromResult(ResponseHelper.RespondBinaryData(
                    attaBinary.Data,
                    attaBinary.AttachmentName,
                    _mimeTypeResolver
                ));
            }

            if (trailerAttachment.Schema.IsRFLType(TrailerAttaText.ClassSchema))
            {
                textData = ((TrailerAttaText) trailerAttachment).Data;
            }
            else if (trailerAttachment.Schema.IsRFLType(TrailerAttaPersonal.ClassSchema))
            {
                TrailerAttaPersonal attaPersonal = (TrailerAttaPersonal) trailerAttachment;
                // ResolveString needs a ref flag, but its value is not read after the call.
                bool resolveFlag = false;

                if (!_textResolverFactory.GetPersonalResolver().ResolveString(out textData, attaPersonal.FieldName, null, ref resolveFlag))
                {
                    // When the personal field cannot be resolved, the response is an empty binary
                    // body with no attachment name instead of an error.
                    return Task.FromResult(ResponseHelper.RespondBinaryData(new byte[0], null,
                        _mimeTypeResolver));
                }
            }
            else
            {
                throw new ExceptionBadRequest($"Schema '{trailerAttachment.Schema}' has no data!");
            }

            // Text flagged NeedsResolving has its placeholders expanded recursively through the
            // personal resolver before it is sent. This applies both to stored text and to text
            // that came from a personal field.
            if (trailerAttachment.NeedsResolving)
            {
                ITextResolver resolver = _textResolverFactory.GetPersonalResolver();
                TextResolverServices.ResolveRecursive(out string resolved, textData, resolver, _textResolverFactory.GetConfigurationVar(false));
                textData = resolved;
            }

            return Task.FromResult(ResponseHelper.RespondTextData(
                textData,
                trailerAttachment.AttachmentName,
                _mimeTypeResolver
            ));
        }

        public Task<TrailerAttaPoco> GetAsync(long id,
                                              CancellationToken cancellationToken = default)
        {
            return Task.FromResult((_trailerAttachmentsService.GetSingle(id,
                parameters =>
                {
                    parameters.ReferenceResolving = PreloadReferences;
                    parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
                    parameters.AlwaysAllowAccess = trailerAtta => trailerAtta.isTemplate;
                    parameters.AlwaysDenyAccess = DenyInvisibleCategoriesNew;
                })));
        }

        public Task<TrailerAttaPoco> GetTemplateAsync(string schemaname,
                                                      CancellationToken cancellationToken = default)
        {
            // CheckSchema checks the requested schema name against TrailerAtta and outputs the
            // matching schema that the branches below use.
            _schemaChecker.CheckSchema(schemaname, TrailerAtta.ClassSchema, out SellenorRFLSchema schema);

            TrailerAtta newObj;

            // vCard templates are stored rows and are loaded from the database. Every other schema
            // gets a new in-memory entity with default values.
            if (schema == TrailerAttaVCard.ClassSchema)
            {
                SellenorDBSelector selector = new SellenorDBSelector(SellenorDBFilter.Binding.AND);
                // The stored vCard template is the row with ID 0. In multi-tenant mode the
                // selector also requires MasterID 0.
                selector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, 0, SellenorDBFilter.Compare.EQ));

                if (_webClientConfiguration.MultiTenant)
                {
                    selector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.MasterID, 0, SellenorDBFilter.Compare.EQ));
                }

                SellenorDBContext context = _transactionFactory.CreateReadonlyContextTC(PreloadReferences);
                context.LoadEntities<TrailerAttaVCard>(out SellenorDBCollection<TrailerAttaVCard> templates, selector);
                // The read-only context is detached after loading, so the returned template is no
                // longer bound to the database.
                context.DetachDatabase();
                
                if (templates.Count == 0)
                {
                    throw new ExceptionNotFound("Template for schema " + schema.ClassName + " was not found!");
                }

                newObj = templates[0];
            }
            else
            {
                newObj = TC.Poco.Services.CreateEntityBySchema<TrailerAtta>(TC.Poco.Services.CreateMemoryContext(), schema);
            }

            return Task.FromResult(new TrailerAttaPoco(newObj, true));
        }

        #endregion

        #region PUT, POST

        public Task<TrailerAttaPoco> CreateAsync(string schemaname,
                                                 TrailerAttaPoco atta,
                                                 CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_trailerAttachmentsService.CreateSingle(schemaname, atta,
                parameters =>
                {
                    parameters.ReferenceResolving = PreloadReferences;
                    // After the incoming data is exported onto the entity, templates are rejected
                    // and the display name must not clash with another non-template attachment.
                    parameters.AfterEntityExport = trailerAtta =>
                    {
                        if (trailerAtta.isTemplate)
                        {
                            throw new ExceptionBadRequest($"Not allowed create template trailer attachment '{atta.DisplayName}'.");
                        }

                        CheckForExistingEntity(trailerAtta);
                    };

                    // The category check runs in the referenced-objects hook, because it needs
                    // trailerAtta.AttachmentCategory. A category the caller cannot view turns the
                    // create into a forbidden exception instead of a silent denial.
                    parameters.AfterReferencedObjects = trailerAtta =>
                    {
                        if (DenyInvisibleCategoriesNew(trailerAtta))
                        {
                            throw new ExceptionForbidden($"Cannot add attachment to category '{trailerAtta.AttachmentCategory.DisplayName}'");
                        }
                    };
                }));
        }

        public Task<TrailerAttaPoco> UpdateAsync(long id,
                                                 TrailerAttaPoco atta,
                                                 CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_trailerAttachmentsService.UpdateSingle(id, atta,
                parameters =>
                {
                    parameters.ReferenceResolving = PreloadReferences;
                    // Updating requires the Edit access right, and it uses the same
                    // invisible-category denial as reading. Unlike reads, there is no allow rule
                    // for templates here.
                    parameters.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;
                    parameters.AlwaysDenyAccess = DenyInvisibleCategoriesNew;

                    parameters.AfterLoad = trailerAtta =>
                    {
                        // Special Case: set transient field HasQRCodeImage, but remain unchanged by using
                        // new keepModChecker
                        if ((trailerAtta as TrailerAttaText)?.QRCodeImage != null)
                        {
                            using (new SellenorDBEntity.KeepModificationDate(trailerAtta))
                            {
                                ((TrailerAttaText)trailerAtta).HasQRCodeImage = true;
                                trailerAtta.SetUnchanged();
                            }
                        }
                    };

                    parameters.AfterEntityExport = trailerAtta =>
                    {
                        // The id is passed so that the attachment being updated is handled
                        // separately from other attachments in the name check. It is null on
                        // create.
                        CheckForExistingEntity(trailerAtta, id);
                    };

                    parameters.AfterReferencedObjects = trailerAtta =>
                    {
                        if (DenyInvisibleCategoriesNew(trailerAtta))
                        {
                            throw new ExceptionForbidden($"Cannot add attachment to category '{trailerAtta.AttachmentCategory.DisplayName}'");
                        }
                    };
                }));
        }

        #endregion

        #region DELETE

        public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids,
                                                      CancellationToken cancellationToken = default)
        {
            // The single and multiple delete paths register the same four hooks, so a change to
            // one path must be made to the other as well.
            return Task.FromResult(_trailerAttachmentsService.DeleteMulti(ids,
                parameters =>
                {
                    parameters.NotifyBeforeDelete = NotifyDependentObjects;
                    parameters.BeforeDelete = CheckReferences;
                    parameters.ReferenceResolving = PreloadReferences;
                    parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
                    parameters.AlwaysDenyAccess = DenyInvisibleCategoriesNew;
                }));
        }

        public Task DeleteAsync(long id,
                                CancellationToken cancellationToken = default)
        {
            _trailerAttachmentsService.DeleteSingle(id,
                parameters =>
                {
                    parameters.NotifyBeforeDelete = NotifyDependentObjects;
                    parameters.BeforeDelete = CheckReferences;
                    parameters.ReferenceResolving = PreloadReferences;
                    parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
                    parameters.AlwaysDenyAccess = DenyInvisibleCategoriesNew;
                });

            return Task.CompletedTask;
        }

        #endregion

        #region helpers

        /// <summary>
        /// Returns true, meaning deny, only when the attachment has a category and the caller lacks
        /// the View permission or View access right on it. An attachment with no category is never
        /// denied here.
        /// </summary>
        private bool DenyInvisibleCategoriesNew(TrailerAtta trailerAttachment)
        {
            TrailerAttaCategory category = trailerAttachment.AttachmentCategory;
            if (category == null)
            {
                return false;
            }

            return !_trailerAttaCategoryAccessChecker.HasPermissionAndAccessBySchemaElement(category, ObjAccess.PermissionViewable.MemberSchema.View, ObjAccess.AccessRightViewable.MemberSchema.View);
        }

        /// <summary>
        /// The duplicate check covers DisplayName and is limited by an AND filter to entities with
        /// isTemplate false. For example, a new attachment named "Logo" is compared only with other
        /// non-template attachments named "Logo", never with templates.
        /// </summary>
        private static void CheckForExistingEntity(TrailerAtta e,
                                                   long? objectid = null)
        {
            SellenorDBFilter filter = new SellenorDBFilter(SellenorDBFilter.Binding.AND);
            filter.AddFilterNode(SellenorDBFilter.F(TrailerAtta.MemberSchema.isTemplate, false));

            e.DBContext.CheckForExistingEntity(new SellenorDBField(TrailerAtta.MemberSchema.DisplayName, e.DisplayName), filter, objectid);
        }

        /// <summary>
        /// Reports which dependent objects a delete will remove: the QR-code image of a text
        /// attachment and, for a vCard, its field list. This matches what CheckReferences later
        /// deletes.
        /// </summary>
        private static void NotifyDependentObjects(IChangeCollector clob,
                                                   TrailerAtta atta)
        {
            if (atta is TrailerAttaText)
            {
                clob.AddDeletedSingle(TrailerAttaText.MemberSchema.QRCodeImage, false);

                if (atta is TrailerAttaVCard)
                {
                    clob.AddDeletedMulti(TrailerAttaVCard.MemberSchema.VCardFields, false);
                }
            }
        }

        /// <summary>
        /// Runs before each delete and throws to stop it. Templates are forbidden, and attachments
        /// used by any job fail a precondition. A text attachment whose QR-code image is used by
        /// trailer documents also fails, for example an image used in 2 documents stops the delete.
        /// Otherwise the QR-code image is deleted. For a vCard, each of its fields is deleted as
        /// well.
        /// </summary>
        private static void CheckReferences(TrailerAtta trailerAttachment)
        {
            if (trailerAttachment.isTemplate)
            {
                throw new ExceptionForbidden($"Could not delete template trailer attachment '{trailerAttachment.DisplayName}'.");
            }

            int jobCount = trailerAttachment.Jobs.Count;
            if (jobCount > 0)
            {
                throw new ExceptionPreconditionFailed(
                    $"Could not delete trailer attachment '{trailerAttachment.DisplayName}'. It is used in {jobCount} job(s)");
            }

            if (trailerAttachment is TrailerAttaText trailerAttaText)
            {
                TrailerImageQRCode qrCodeImage = trailerAttaText.QRCodeImage;
                if (qrCodeImage != null)
                {
                    int trailerCount = qrCodeImage.Trailers.Count;
                    if (trailerCount > 0)
                    {
                        throw new ExceptionPreconditionFailed(
                            $"Could not delete trailer attachment '{trailerAttachment.DisplayName}'. Its QRCode image is used in {trailerCount} trailer document(s)");
                    }

                    trailerAttachment.DBContext.DeleteEntity(trailerAttaText.QRCodeImage);
                }

                if (trailerAttachment is TrailerAttaVCard trailerAttaVCard)
                {
                    // The collection is kept in a local variable before the reference is cleared,
                    // so its entries can still be deleted one by one afterwards.
                    SellenorDBCollection<VCardField> vCardFields = trailerAttaVCard.VCardFields;
                    trailerAttaVCard.VCardFields = null;
                    foreach (VCardField vCardField in vCardFields)
                    {
                        trailerAttachment.DBContext.DeleteEntity(vCardField);
                    }
                }
            }
        }

        #endregion
    }
}
