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
    /// Service that provides CRUD operations with images for PDFCrypt signing with backend data
    /// </summary>
    public interface IPdfCryptImagesService
    {

        /// <summary>
        /// Gets all
        /// </summary>
        /// <param name="referenceHandling">How to handle references</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<SellenorList<PdfCrypt2Image>> GetAllAsync(
            ReferenceHandling referenceHandling = ReferenceHandling.IncludeReferences,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets a single PDFCrypt Image identified by primary key
        /// </summary>
        /// <param name="id">Primary key</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<PdfCrypt2Image> GetAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Creates a new PDFCrypt image
        /// </summary>
        /// <param name="poco">PDFCrypt image to create</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<PdfCrypt2Image> CreateAsync(PdfCrypt2Image poco, CancellationToken cancellationToken = default);

        /// <summary>
        /// Updates a PDFCrypt data
        /// </summary>
        /// <param name="id">The id of the PDFCrypt data marked for updating</param>
        /// <param name="poco">The PDFCrypt data to replace with</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<PdfCrypt2Image> UpdateAsync(long id, PdfCrypt2Image poco, CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes PDFCrypt image by primary key, doesn't throw exception if it doesn't exist
        /// </summary>
        /// <param name="id">Primary key</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task DeleteAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes PDFCrypt Image by ids
        /// </summary>
        /// <param name="ids">Ids of the PDFCrypt datas to delete</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets a PDFCrypt Image data template for creating new datas
        /// </summary>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<PdfCrypt2Image> GetTemplate(CancellationToken cancellationToken = default);
    }
}
