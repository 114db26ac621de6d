/*
 * Offers listing, single reads and updates for Windows certificate store external programs, with
 * no create or delete, by delegating to a generic controller service. Each call passes a lambda
 * that sets the access right, View for reads and Edit for updates, and builds a new bulk loader.
 * That loader holds the dependency resolved for the EPWinCert schema and registers the schemas the
 * entity may reference.
 */
namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms
{ // global::MelvoRa.Msx.Frontend.Webclient.ExternalPrograms
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.Poco;
    using MelvoRa.Msx.Frontend.Webclient.Data;
    using System.Threading;
    using System.Threading.Tasks;
    using TC;
    using static ObjAccess.AccessRightEditable.MemberSchema;
    using static ObjAccess.AccessRightViewable.MemberSchema;
    using static ObjAccess.Root;

    public class WinCertStoreService : IWinCertStoreService
    {
        private readonly IControllerServices<TC.Poco.EPWinCert, EPWinCert> _controllerServices;
        private readonly IToolConfigurationDependencyManager _dependencyManager;

        public WinCertStoreService(IControllerServices<TC.Poco.EPWinCert, EPWinCert> controllerServices, IToolConfigurationDependencyManager dependencyManager)
        {
            _controllerServices = controllerServices;
            _dependencyManager = dependencyManager;
        }

        public Task<SellenorList<TC.Poco.EPWinCert>> GetAllAsync(CancellationToken cancellationToken = default)
        {
            // GetAll is called without a sorter, so unlike the virus scanner list no DisplayName
            // ordering is requested here.
            return Task.FromResult(_controllerServices.GetAll(
                parameters =>
                {
                    parameters.Bulk = CreateBulkLoaderRemoting(_dependencyManager);
                    parameters.AccessRight = View;
                }));
        }

        public Task<TC.Poco.EPWinCert> GetAsync(long id, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_controllerServices.GetSingle(id, parameters =>
            {
                parameters.Bulk = CreateBulkLoaderRemoting(_dependencyManager);
                parameters.AccessRight = View;
            }));
        }

        /// <summary>
        /// The update is the only write operation offered, and it requires Edit access while both
        /// reads need only View.
        /// </summary>
        public Task<TC.Poco.EPWinCert> UpdateAsync(long id, TC.Poco.EPWinCert epWinCert, CancellationToken cancellationToken = default)
        {
            return Task.FromResult<TC.Poco.EPWinCert>(_controllerServices.UpdateSingle(id, epWinCert, parameters =>
            {
                parameters.Bulk = CreateBulkLoaderRemoting(_dependencyManager);
                parameters.AccessRight = Edit;
            }));

        }

        /// <summary>
        /// A new loader is built on every call from the injected dependency manager and registers
        /// the EPKMS schema and the three crypt job schemas: import, incoming and outgoing.
        /// </summary>
        private static BulkLoaderRemoting CreateBulkLoaderRemoting(IToolConfigurationDependencyManager dependency)
        {
            BulkLoaderRemoting remoting = new(ObjAccess.Root.RegisterSchema)
            {
                Dependencies =
                {
                    dependency.ForSchema(EPWinCert.ClassSchema.ClassName)
                }
            };
            remoting.Add(EPKMS.ClassSchema);
            remoting.Add(JobCryptImport.ClassSchema);
            remoting.Add(JobCryptIncoming.ClassSchema);
            remoting.Add(JobCryptOutgoing.ClassSchema);
            return remoting;
        }
    }
} // global::MelvoRa.Msx.Frontend.Webclient.ExternalPrograms
