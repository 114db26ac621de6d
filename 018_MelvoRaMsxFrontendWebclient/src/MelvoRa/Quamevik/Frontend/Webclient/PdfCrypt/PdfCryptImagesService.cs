/*
 * Provides create, read, update and delete operations for PDF crypt images by passing per-call
 * settings to the injected controller services, which turn the client-side PdfCrypt2Image objects
 * into TC.PdfCrypt2Image entities and back. Each public method builds its settings in a lambda: a
 * fresh reference-resolving configuration, a bulk preloader that also loads PdfCrypt2Tpl, the
 * access right needed, and hooks that run partway through the operation. On create and update,
 * SetImageData reads the uploaded bytes to fill in format, size and dimensions. On delete,
 * CheckReferences refuses to remove an image that any template still uses. Every method runs
 * synchronously and returns an already completed task.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.ToolConfiguration;
using PdfCrypt2Image = OBDALIA.Poco.PdfCrypt2Image;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using MelvoRa.Msx.Frontend.Webclient.PdfCrypt;
using Microsoft.Extensions.Logging;
using System.Drawing;
using System.Drawing.Imaging;
using TC;
using TC.Poco;

namespace MelvoRa.Quamevik.Frontend.Webclient.PdfCrypt
{
    public class PdfCryptImagesService : IPdfCryptImagesService
    {
        #region constructor

        public PdfCryptImagesService(
            ILogger<PdfCryptImagesService> logger,
            IControllerServices<PdfCrypt2Image, TC.PdfCrypt2Image> pdfCrypt2ImageServices,
            IToolConfigurationDependencyManager dependencyManager)
        {
            _logger = logger;
            _pdfCrypt2ImageServices = pdfCrypt2ImageServices;
            _dependencyManager = dependencyManager;
        }

        #endregion constructor

        #region Public

        /// <summary>
        /// Both preloading settings are built again on every call, so no preloader or resolving
        /// state is carried from one request to the next.
        /// </summary>
        public Task<SellenorList<PdfCrypt2Image>> GetAllAsync(ReferenceHandling referenceHandling = ReferenceHandling.IncludeReferences, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_pdfCrypt2ImageServices.GetAll(parameters =>
            {
                parameters.ReferenceResolving = PreloadedReferences;
                parameters.Bulk = PreloadPossibleReferences();
                parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
            }));
        }

        public Task<PdfCrypt2Image> GetAsync(long id, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_pdfCrypt2ImageServices.GetSingle(id, parameters =>
            {
                parameters.ReferenceResolving = PreloadedReferences;
                parameters.Bulk = PreloadPossibleReferences();
                parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
            }));
        }

        /// <summary>
        /// The DisplayName must be unique: AfterEntityExport checks for an existing entity with the
        /// same DisplayName before a new reference is assigned from the entity's schema.
        /// AfterReferencedObjects then checks and enriches the image data, so a create with missing
        /// or unsupported data fails.
        /// </summary>
        public Task<PdfCrypt2Image> CreateAsync(PdfCrypt2Image poco, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_pdfCrypt2ImageServices.CreateSingle(poco, parameters =>
            {
                parameters.ReferenceResolving = PreloadedReferences;
                parameters.Bulk = PreloadPossibleReferences();
                parameters.AfterEntityExport = geminiType =>
                {
                    geminiType.DBContext.CheckForExistingEntity(new SellenorDBField(TC.PdfCrypt2Image.MemberSchema.DisplayName, geminiType.DisplayName));
                    geminiType.Reference = PdfCrypt2Image.CreateReference(geminiType.Schema);
                };
                parameters.AfterReferencedObjects = SetImageData;
            }));
        }

        /// <summary>
        /// The uniqueness check passes the entity's own ObjectID, which the create path does not
        /// do. Unlike create, this path requires the edit right and assigns no new reference.
        /// </summary>
        public Task<PdfCrypt2Image> UpdateAsync(long id, PdfCrypt2Image poco, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_pdfCrypt2ImageServices.UpdateSingle(id, poco, parameters =>
            {
                parameters.ReferenceResolving = PreloadedReferences;
                parameters.Bulk = PreloadPossibleReferences();
                parameters.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;
                parameters.AfterEntityExport = geminiType =>
                {
                    geminiType.DBContext.CheckForExistingEntity(new SellenorDBField(TC.PdfCrypt2Image.MemberSchema.DisplayName, geminiType.DisplayName), geminiType.ObjectID);
                };
                parameters.AfterReferencedObjects = SetImageData;
            }));
        }

        /// <summary>
        /// Whether the delete succeeds is shown only by exceptions, such as the precondition
        /// failure from CheckReferences. No result value is returned.
        /// </summary>
        public Task DeleteAsync(long id, CancellationToken cancellationToken = default)
        {
            _pdfCrypt2ImageServices.DeleteSingle(id, parameters =>
            {
                parameters.NotifyBeforeDelete = NotifyDependentObjects;
                parameters.BeforeDelete = CheckReferences;
                parameters.ReferenceResolving = PreloadedReferences;
                parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
            });
            return Task.CompletedTask;
        }

        /// <summary>
        /// Uses the same hooks as the single delete, but the outcome for the whole batch comes back
        /// as a DeleteMultipleResult.
        /// </summary>
        public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_pdfCrypt2ImageServices.DeleteMulti(ids, parameters =>
            {
                parameters.NotifyBeforeDelete = NotifyDependentObjects;
                parameters.BeforeDelete = CheckReferences;
                parameters.ReferenceResolving = PreloadedReferences;
                parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
            }));
        }

        /// <summary>
        /// Creates a new TC entity only to fill an empty PdfCrypt2Image with its defaults, which a
        /// client can use as a starting object. Nothing is saved.
        /// </summary>
        public Task<PdfCrypt2Image> GetTemplate(CancellationToken cancellationToken = default)
        {
            var geminiType = TC.Poco.Services.CreateEntity<TC.PdfCrypt2Image>();
            var poco = new PdfCrypt2Image();
            poco.Fill(geminiType, true);
            return Task.FromResult(poco);
        }
        #endregion Public

        #region Private


        /// <summary>
        /// Adds the Templates member to the change collector as deleted before the image is
        /// removed, so templates that link to it can be notified.
        /// </summary>
        private static void NotifyDependentObjects(IChangeCollector clob, TC.PdfCrypt2Image pdfCrypt2Image)
        {
            clob.AddDeletedMulti(TC.PdfCrypt2Image.MemberSchema.Templates, true);
        }

        /// <summary>
        /// Any linked template blocks the delete. For example, an image used by 2 templates raises
        /// a precondition failure that names the image and the count 2.
        /// </summary>
        private static void CheckReferences(TC.PdfCrypt2Image pdfCrypt2Image)
        {
            if (pdfCrypt2Image.Templates.Count != 0)
            {
                throw new ExceptionPreconditionFailed($"Could not delete PDF crypt image '{pdfCrypt2Image.DisplayName}'. It is used in {pdfCrypt2Image.Templates.Count} template(s)");
            }
        }

        /// <summary>
        /// Adds any tool-configuration dependencies registered for the image schema, then the
        /// template schema. Templates is the image's reference member, so linked templates are
        /// loaded in one bulk pass.
        /// </summary>
        private BulkLoaderRemoting PreloadPossibleReferences()
        {
            var preloader = new BulkLoaderRemoting(ObjAccess.Root.RegisterSchema);
            var dependencies = _dependencyManager.ForSchema(TC.PdfCrypt2Image.ClassSchema);
            // ForSchema can return null when no dependencies are configured, so the preloader then
            // carries only the template schema.
            if (dependencies != null)
                preloader.Dependencies.Add(dependencies);
            _logger.LogDebug("Preload schema dependencie(s): {PreloadDependencies}", preloader.Dependencies.Select(e => e.Schema.ClassName));
            preloader.Add(TC.PdfCrypt2Tpl.ClassSchema);
            _logger.LogDebug("Preload schema: {PreloadDependencies}", TC.PdfCrypt2Tpl.ClassSchema);
            return preloader;
        }


        /// <summary>
        /// Each read returns a new instance, so a change made by one caller cannot leak into
        /// another.
        /// </summary>
        private static ReferenceResolving PreloadedReferences
        {
            get
            {
                var preloadedReferenceResolving = new ReferenceResolving();
                preloadedReferenceResolving.ReferencedSchemataToAdd[TC.PdfCrypt2Image.ClassSchema] = [TC.PdfCrypt2Image.ClassSchema];
                // References are followed up to three levels from the image entity.
                preloadedReferenceResolving.ReferenceDepth = 3;
                return preloadedReferenceResolving;
            }
        }


        /// <summary>
        /// Requires non-null Data that decodes as JPEG, GIF or PNG, and throws a precondition
        /// failure for any other format. Byte arrays that cannot be decoded at all fail inside
        /// Image.FromStream.
        /// </summary>
        private static void SetImageData(TC.PdfCrypt2Image pdfCryptImage)
        {
            if (pdfCryptImage.Data is null)
            {
                throw new ExceptionPreconditionFailed("Image must have Data.");
            }

            // Image.FromStream needs its stream open for the life of the image. The using
            // declarations dispose the image first and the stream second, because they are
            // disposed in reverse order.
            using var stream = new MemoryStream(pdfCryptImage.Data);
            using var image = Image.FromStream(stream);

            // The format comes from the decoded content, not from a file name or MIME type
            // supplied by the client.
            if (image.RawFormat.Equals(ImageFormat.Jpeg))
            {
                pdfCryptImage.ImageFormat = (long)TC.Root.TrailerImageFormat.JPG;
            }
            else if (image.RawFormat.Equals(ImageFormat.Gif))
            {
                pdfCryptImage.ImageFormat = (long)TC.Root.TrailerImageFormat.GIF;
            }
            else if (image.RawFormat.Equals(ImageFormat.Png))
            {
                pdfCryptImage.ImageFormat = (long)TC.Root.TrailerImageFormat.PNG;
            }
            else
            {
                throw new ExceptionPreconditionFailed("Image must be GIF, JPEG or PNG format.");
            }

            // For example, a 100×50 PNG of 2048 bytes is stored with ImageFormat PNG, Height 50,
            // Width 100 and Size 2048.
            pdfCryptImage.Height = image.Height;
            pdfCryptImage.Width = image.Width;
            pdfCryptImage.Size = pdfCryptImage.Data.LongLength;
        }

        #endregion Private

        private readonly IToolConfigurationDependencyManager _dependencyManager;
        private readonly ILogger<PdfCryptImagesService> _logger;
        private readonly IControllerServices<PdfCrypt2Image, TC.PdfCrypt2Image> _pdfCrypt2ImageServices;
    }
}
