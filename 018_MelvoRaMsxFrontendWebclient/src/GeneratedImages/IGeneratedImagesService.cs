using MelvoRa.Gemini.Poco;
using System.Threading.Tasks;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.GeneratedImages
{
    /// <summary>
    /// Service that provides access to generator images
    /// </summary>
    public interface IGeneratedImagesService
    {
        /// <summary>
        /// Gets the generated images db data
        /// </summary>
        Task<SellenorList<NotifImageTxtGen>> GetAllAsync();
    }
}
