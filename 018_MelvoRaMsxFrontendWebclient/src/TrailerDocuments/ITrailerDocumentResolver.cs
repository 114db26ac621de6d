using System.Threading.Tasks;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments
{
    /// <summary>
    /// Service class providing methods for resolving documents
    /// </summary>
    public interface ITrailerDocumentResolver
    {
        /// <summary>
        /// Resolves a <see cref="TrailerDocument"/> to an html string
        /// </summary>
        /// <param name="trailerDocument">the document</param>
        /// <param name="resolveImages">if true, resolves image ids to embedded base64-strings</param>
        /// <returns>the html string</returns>
        Task<string> ToHtmlAsync(TrailerDocument trailerDocument, bool resolveImages = false);

        /// <summary>
        /// Resolves a <see cref="TrailerDocument"/> to a pure text string
        /// </summary>
        /// <param name="trailerDocument">the document</param>
        /// <returns>the text string</returns>
        Task<string> ToTextAsync(TrailerDocument trailerDocument);
    }
}
