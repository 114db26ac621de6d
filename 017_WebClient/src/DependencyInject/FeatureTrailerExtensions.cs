/*
 * Registers the trailer document feature: the document, attachment, image, policy, position
 * pattern, config and data source services, plus the CSV and XLSX exporters and their helpers. All
 * are transient.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using MelvoRa.Msx.Frontend.Webclient.Jobs;
using MelvoRa.Msx.Frontend.Webclient.TrailerDocuments;
using MelvoRa.Msx.Frontend.Webclient.TrailerDocuments.Exporters;
using MelvoRa.Msx.Frontend.Webclient.TrailerDocuments.Exporters.Csv;
using MelvoRa.Msx.Frontend.Webclient.TrailerDocuments.Exporters.Xlsx;

namespace WebClient.DependencyInject
{
    internal static class FeatureTrailerExtensions
    {
        internal static IServiceCollection AddTrailer(this IServiceCollection services)
        {
            services.TryAddTransient<ITextResolverCombiner, TextResolverCombiner>();

            services.TryAddTransient<ITrailerDocumentService, TrailerDocumentService>();
            services.TryAddTransient<ITrailerDocumentResolver, TrailerDocumentResolver>();
            services.TryAddTransient<ITrailerAttachmentService, TrailerAttachmentService>();
            services.TryAddTransient<ITrailerAttachmentCategoryService, TrailerAttachmentCategoryService>();
            services.TryAddTransient<ITrailerImageService, TrailerImageService>();
            services.TryAddTransient<ITrailerImageCategoryService, TrailerImageCategoryService>();
            services.TryAddTransient<ITrailerPolicyService, TrailerPolicyService>();
            services.TryAddTransient<ITrailerPositionPatternService, TrailerPositionPatternService>();
            services.TryAddTransient<TrailerConfigService>();
            // Unlike the other lines here, AddTransient adds a registration even if one already
            // exists. When a single service is resolved, the last registration for
            // ITrailerDataSourceService wins.
            services.AddTransient<ITrailerDataSourceService, TrailerDataSourceService>();

            // The exporters and helpers are registered by their concrete types, so consumers must
            // ask for the class itself, not an interface.
            services.TryAddTransient<XlsxTrailerDataSourceExporter>();
            services.TryAddTransient<CsvTrailerDataSourceExporter>();
            services.TryAddTransient<ColumneNameExtractor>();
            services.TryAddTransient<ValueEscaper>();
            services.TryAddTransient<TrailerDataSourceExportDataPreparer>();

            return services;
        }
    }
}
