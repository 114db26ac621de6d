/*
 * Loads all proxy servers through a controller service, with a bulk loader that preloads
 * proxy-server dependencies. The two entry points differ only in access handling. GetAll requires
 * the View right, while GetAllInternal sets no access right and uses a deny predicate that rejects
 * nothing.
 */
using MelvoRa.Gemini.ObjectAccess;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.ExternalPrograms;
using ObjAccess;
using Microsoft.Extensions.Logging;

namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms
{
    public class ProxyServerService : IProxyServerService
    {
        private readonly IControllerServices<TC.Poco.ProxyServer, TC.ProxyServer> _context;
        private readonly ILogger<ProxyServerService> _logger;
        private readonly IToolConfigurationDependencyManager _objectDependencyManager;
        public ProxyServerService(ILogger<ProxyServerService> logger,
            IControllerServices<TC.Poco.ProxyServer, TC.ProxyServer> context, IToolConfigurationDependencyManager objectDependencyManager)
        {
            _logger = logger;
            _context = context;
            _objectDependencyManager = objectDependencyManager;
        }

        public SellenorList<TC.Poco.ProxyServer> GetAll()
        {
            var retValue = _context.GetAll(parameters =>
            {
                parameters.Bulk = PreloadPossibleReferences();
                parameters.AccessRight = AccessRightViewable.MemberSchema.View;
            });
            return retValue;
        }

        /// <summary>
        /// GetAll without filter for tenant
        /// </summary>
        public SellenorList<TC.Poco.ProxyServer> GetAllInternal()
        {
            return _context.GetAll(parameters =>
            {
                parameters.Bulk = PreloadPossibleReferences();
                // Returns false for every proxy server, so this check denies no entity.
                parameters.AlwaysDenyAccess = (p) => false;
            });
        }

        /// <summary>
        /// Built anew on each call with the ProxyServer dependency from the dependency manager, and
        /// with the ProxyServer and ExternalProgram schemas registered with null.
        /// </summary>
        private BulkLoaderRemoting PreloadPossibleReferences()
        {
            var bulkLoaderRemoting = new BulkLoaderRemoting(TC.Root.RegisterSchema)
            {
                Dependencies =
                {
                    _objectDependencyManager.ForSchema(TC.ProxyServer.ClassSchema)
                }
            };
            bulkLoaderRemoting.Add(TC.ProxyServer.ClassSchema, null);
            bulkLoaderRemoting.Add(TC.ExternalProgram.ClassSchema, null);
            return bulkLoaderRemoting;
        }
    }
}
