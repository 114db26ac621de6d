/*
 * Registers the two PDF encryption services for templates and images as transient, so each
 * resolution creates a new instance.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using MelvoRa.Msx.Frontend.Webclient.PdfCrypt;
using MelvoRa.Quamevik.Frontend.Webclient.PdfCrypt;

namespace WebClient.DependencyInject
{
    internal static class FeaturePdfCryptExtensions
    {
        internal static IServiceCollection AddPdfCrypt(this IServiceCollection serviceCollection)
        {
            // TryAddTransient leaves any registration made earlier for the same interface in
            // place.
            serviceCollection.TryAddTransient<IPdfCryptTemplatesService, PdfCryptTemplatesService>();
            serviceCollection.TryAddTransient<IPdfCryptImagesService, PdfCryptImagesService>();

            return serviceCollection;
        }
    }
}
