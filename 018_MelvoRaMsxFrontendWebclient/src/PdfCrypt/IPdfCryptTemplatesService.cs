using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TC.Poco;
using OBDALIA.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.PdfCrypt
{
    /// <summary>
    /// Service that provides CRUD operations with Templates for PDFCrypt signing with backend data
    /// </summary>
    public interface IPdfCryptTemplatesService
    {

        /// <summary>
        /// Gets all Templates for PDFCrypt signing
        /// </summary>
        /// <param name="schemaname">Name of background schema, AdminClassProfile for ConfigData</param>
        /// <param name="referenceHandling">How to handle references</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<SellenorList<PdfCrypt2Tpl>> GetAllAsync(string schemaname = null,
            ReferenceHandling referenceHandling = ReferenceHandling.IncludeReferences,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets a single PDFCrypt Template identified by primary key
        /// </summary>
        /// <param name="id">Primary key</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<PdfCrypt2Tpl> GetAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Creates a new PDFCrypt Template
        /// </summary>
        /// <param name="poco">PDFCrypt Template to create</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<PdfCrypt2Tpl> CreateAsync(PdfCrypt2Tpl poco, CancellationToken cancellationToken = default);

        /// <summary>
        /// Updates a PDFCrypt Template
        /// </summary>
        /// <param name="id">The id of the PDFCrypt template marked for updating</param>
        /// <param name="poco">The PDFCrypt template to replace with</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<PdfCrypt2Tpl> UpdateAsync(long id, PdfCrypt2Tpl poco, CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes PDFCrypt template by primary key, doesn't throw exception if it doesn't exist
        /// </summary>
        /// <param name="id">Primary key</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task DeleteAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes PDFCrypt Templates by ids
        /// </summary>
        /// <param name="ids">Ids of the PDFCrypt templates to delete</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets a PDFCrypt Templates template for creating new templates
        /// </summary>
        /// <param name="schemaname">Name of background schema, AdminClassProfile for ConfigData</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<PdfCrypt2Tpl> GetTemplate(string schemaname, CancellationToken cancellationToken = default);
    }
}
