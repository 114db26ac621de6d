using MelvoRa.Gemini.Poco;
using MelvoRa.Msx;
using MelvoRa.Msx.Frontend.Webclient.Data;
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.GeneratedImages {
    /// <summary>
    /// Services for the generated images controller.
    /// </summary>
    /// <seealso cref="IGeneratedImagesService" />
    public class GeneratedImagesService : IGeneratedImagesService {
        /// <summary>
        /// The image service only reads images; it offers no create, update or delete operations.
        /// </summary>
        private readonly IControllerServices<NotifImageTxtGen, TC.NotifImageTxtGen> _controllerServices;

        private readonly ILogger<GeneratedImagesService> _logger;


        /// <summary>
        /// Initializes a new instance of the <see cref="GeneratedImagesService" /> class.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="controllerServices">The controller services.</param>
        public GeneratedImagesService(ILogger<GeneratedImagesService> logger, IControllerServices<NotifImageTxtGen, TC.NotifImageTxtGen> controllerServices) {
            _logger = logger;
            _controllerServices = controllerServices;
        }


        /// <summary>
        /// Gets all images async.
        /// </summary>
        /// <returns>All existing images</returns>
        public Task<SellenorList<NotifImageTxtGen>> GetAllAsync() {
            // Only images the caller may view are returned. The work runs synchronously and is
            // wrapped in a completed task.
            return Task.FromResult(_controllerServices.GetAll(
                parameters => parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View));
        }
    }
}
