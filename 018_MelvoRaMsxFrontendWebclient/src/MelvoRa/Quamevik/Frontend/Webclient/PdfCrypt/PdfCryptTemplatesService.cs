/*
 * Provides create, read, update and delete operations for PDF crypt templates on top of generic
 * controller services, which map between the client-side PdfCrypt2Tpl objects and TC.PdfCrypt2Tpl
 * entities. Every call sets up its own reference resolving and a bulk preloader, which also loads
 * image and notification text schemas. Listing can be narrowed to one template schema through a
 * pair of access callbacks that always agree. Creation picks either the header schema or the
 * result-mail schema from the incoming object. Every method runs synchronously and returns an
 * already completed task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Msx.Frontend.Webclient.PdfCrypt;
using MelvoRa.Gemini.Poco;
using PdfCrypt2Tpl = OBDALIA.Poco.PdfCrypt2Tpl;
using MelvoRa.Msx.Frontend.Webclient.Data;
using Microsoft.Extensions.Logging;
using TC.Poco;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using MelvoRa.Gemini;
using TC;
using MelvoRa.Gemini.ToolConfiguration;

namespace MelvoRa.Quamevik.Frontend.Webclient.PdfCrypt
{
    public class PdfCryptTemplatesService : IPdfCryptTemplatesService
    {
        #region constructor
        public PdfCryptTemplatesService(
            ILogger<PdfCryptTemplatesService> logger,
            IControllerServices<PdfCrypt2Tpl, TC.PdfCrypt2Tpl> pdfCrypt2TplServices,
            IToolConfigurationDependencyManager dependencyManager)
        {
            _pdfCrypt2TplServices = pdfCrypt2TplServices;
            _dependencyManager = dependencyManager;
            _logger = logger;
        }
        #endregion

        #region Public

        /// <summary>
        /// When referenceHandling is anything other than IncludeReferences, no resolving or bulk
        /// preload is set, which gives a lighter listing. The two access callbacks together filter
        /// by schemaname. With no filter every template is allowed. With a filter, a template whose
        /// class name or class key matches, ignoring case, is always allowed, and every other
        /// template is always denied.
        /// </summary>
        public Task<SellenorList<PdfCrypt2Tpl>> GetAllAsync(string? schemaname = null, ReferenceHandling referenceHandling = ReferenceHandling.IncludeReferences, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_pdfCrypt2TplServices.GetAll(parameters =>
            {
                if (referenceHandling == ReferenceHandling.IncludeReferences)
                {
                    parameters.ReferenceResolving = PreloadedReferences;
                    parameters.Bulk = PreloadPossibleReferences();
                }
                parameters.AlwaysAllowAccess = (g) =>
                {
                    return CheckAlwaysAllowAccess(schemaname, g);
                };
                parameters.AlwaysDenyAccess = (g) =>
                {
                    return CheckAlwaysDenyAccess(schemaname, g);
                };
                parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
            }));
        }

        /// <summary>
        /// AlwaysAllowAccess returns true unconditionally, so any template can be read by ID.
        /// </summary>
        public Task<PdfCrypt2Tpl> GetAsync(long id, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_pdfCrypt2TplServices.GetSingle(id, parameters =>
            {
                parameters.ReferenceResolving = PreloadedReferences;
                parameters.AlwaysAllowAccess = (g) =>
                {
                    //Template is always allowed to access
                    return true;
                };
                parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
                parameters.Bulk = PreloadPossibleReferences();
            }));
        }

        public Task<PdfCrypt2Tpl> CreateAsync(PdfCrypt2Tpl poco, CancellationToken cancellationToken = default)
        {
            //Select schema by pococlass
            var schema = string.Equals(poco._SchemaName, PdfCrypt2TplHeader.ClassSchema.ClassName) ? PdfCrypt2TplHeader.ClassSchema : PdfCrypt2TplResultMail.ClassSchema;
            // The schema name is compared case-sensitively with the header class name. Any other
            // value, including null or a typo, produces a result-mail template. The new
            // DisplayName must not match an existing template.
            return Task.FromResult(_pdfCrypt2TplServices.CreateSingleBySchema(schema, poco, parameters =>
            {
                parameters.ReferenceResolving = PreloadedReferences;
                parameters.Bulk = PreloadPossibleReferences();
                parameters.AfterEntityExport = geminiType =>
                {
                    geminiType.DBContext.CheckForExistingEntity(new SellenorDBField(TC.PdfCrypt2Tpl.MemberSchema.DisplayName, geminiType.DisplayName));
                };
            }));
        }

        /// <summary>
        /// The DisplayName check passes the template's own ObjectID, unlike create. This path
        /// requires the edit right.
        /// </summary>
        public Task<PdfCrypt2Tpl> UpdateAsync(long id, PdfCrypt2Tpl poco, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_pdfCrypt2TplServices.UpdateSingle(id, poco, parameters =>
            {
                parameters.ReferenceResolving = PreloadedReferences;
                parameters.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;
                parameters.Bulk = PreloadPossibleReferences();
                parameters.AfterEntityExport = geminiType =>
                {
                    geminiType.DBContext.CheckForExistingEntity(new SellenorDBField(TC.PdfCrypt2Tpl.MemberSchema.DisplayName, geminiType.DisplayName), geminiType.ObjectID);
                };
            }));
        }

        /// <summary>
        /// The delete succeeds or fails only through exceptions. No reference check blocks the
        /// removal, so templates that still link to images can be deleted.
        /// </summary>
        public Task DeleteAsync(long id, CancellationToken cancellationToken = default)
        {
            _pdfCrypt2TplServices.DeleteSingle(id, parameters =>
            {
                parameters.NotifyBeforeDelete = NotifyDependentObjects;
                parameters.ReferenceResolving = PreloadedReferences;
                parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
            });
                
            return Task.CompletedTask;
        }

        /// <summary>
        /// Uses the same hooks as the single delete, and reports per-batch results through
        /// DeleteMultipleResult.
        /// </summary>
        public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_pdfCrypt2TplServices.DeleteMulti(ids, parameters =>
            {
                parameters.NotifyBeforeDelete = NotifyDependentObjects;
                parameters.ReferenceResolving = PreloadedReferences;
                parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
            }));
        }
            
        /// <summary>
        /// The schemaname chooses which template subtype the blank entity is made from. The object
        /// is filled with that subtype's defaults and is not saved.
        /// </summary>
        public Task<PdfCrypt2Tpl> GetTemplate(string schemaname, CancellationToken cancellationToken = default)
        {
            var geminiType = TC.Poco.Services.CreateEntityBySchema<TC.PdfCrypt2Tpl>(null, schemaname);
            var poco = new PdfCrypt2Tpl();
            poco.Fill(geminiType, true);
            return Task.FromResult(poco);
        }
        #endregion Public

        #region Private

        /// <summary>
        /// Gives the exact opposite of CheckAlwaysDenyAccess for every input. For example, with
        /// schemaname "header" and a template whose ClassName is "Header", this returns true and
        /// the deny check returns false.
        /// </summary>
        private static bool CheckAlwaysAllowAccess(string? schemaname, TC.PdfCrypt2Tpl pdfCrypt2Tpl)
        {
            return string.IsNullOrWhiteSpace(schemaname) || string.Equals(pdfCrypt2Tpl.Schema.ClassName, schemaname, StringComparison.InvariantCultureIgnoreCase) || string.Equals(pdfCrypt2Tpl.Schema.ClassKey.Value, schemaname, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// If the filter is missing or blank, this always returns false, so nothing is denied by
        /// schema.
        /// </summary>
        private static bool CheckAlwaysDenyAccess(string? schemaname, TC.PdfCrypt2Tpl pdfCrypt2Tpl)
        {
            return !string.IsNullOrWhiteSpace(schemaname) && !string.Equals(pdfCrypt2Tpl.Schema.ClassName, schemaname, StringComparison.InvariantCultureIgnoreCase) && !string.Equals(pdfCrypt2Tpl.Schema.ClassKey.Value, schemaname, StringComparison.InvariantCultureIgnoreCase);
        }


        /// <summary>
        /// Adds the Images member to the change collector as deleted, so linked images can be
        /// notified before the template goes.
        /// </summary>
        private static void NotifyDependentObjects(IChangeCollector clob, TC.PdfCrypt2Tpl pdfCrypt2Tpl)
        {
            clob.AddDeletedMulti(TC.PdfCrypt2Tpl.MemberSchema.Images, true);
        }

        /// <summary>
        /// Adds configured dependencies for the template schema when there are any, then the image
        /// schema and the notification text schema. This lets referenced objects of both kinds load
        /// in one bulk pass.
        /// </summary>
        private BulkLoaderRemoting PreloadPossibleReferences()
        {
            var preloader = new BulkLoaderRemoting(ObjAccess.Root.RegisterSchema);
            var dependencies = _dependencyManager.ForSchema(TC.PdfCrypt2Tpl.ClassSchema);
            if (dependencies != null)
                preloader.Dependencies.Add(dependencies);
            _logger.LogDebug("Preload schema dependencie(s): {PreloadDependencies}", preloader.Dependencies.Select(e => e.Schema.ClassName));
            preloader.Add(TC.PdfCrypt2Image.ClassSchema);
            _logger.LogDebug("Preload schema: {PreloadDependencies}", TC.PdfCrypt2Image.ClassSchema);
            preloader.Add(TC.NotifImageTxtGen.ClassSchema);
            _logger.LogDebug("Preload schema: {PreloadDependencies}", TC.NotifImageTxtGen.ClassSchema);
            return preloader;
        }


        /// <summary>
        /// Each read returns a new object that follows references up to three levels from the
        /// template entity.
        /// </summary>
        private static ReferenceResolving PreloadedReferences
        {
            get
            {
                var preloadedReferenceResolving = new ReferenceResolving();
                preloadedReferenceResolving.ReferencedSchemataToAdd[TC.PdfCrypt2Tpl.ClassSchema] = [TC.PdfCrypt2Tpl.ClassSchema];
                preloadedReferenceResolving.ReferenceDepth = 3;
                return preloadedReferenceResolving;
            }
        }
        #endregion Private

        private readonly IControllerServices<PdfCrypt2Tpl, TC.PdfCrypt2Tpl> _pdfCrypt2TplServices;
        private readonly IToolConfigurationDependencyManager _dependencyManager;
        private readonly ILogger<PdfCryptTemplatesService> _logger;
    }
}
