/*
 * Lists, as reference objects, the locations the current user may view in the quarantine monitor.
 * The user's allowed locations are read once per call and applied as a deny filter on the location
 * service query, which can also exclude chosen location types.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Data;
using ObjAccess;
using static TC.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines
{
    public class QuarantineMonitorManager : IQuarantineMonitorManager
    {
        private readonly IUserIdentifierFactory _userIdentifierFactory;
        private readonly ICurrentUserService _currentUserService;
        private readonly IControllerServices<TC.Poco.LocationBase, TC.LocationBase> _locationBaseService;

        public QuarantineMonitorManager(ICurrentUserService currentUserService, IControllerServices<TC.Poco.LocationBase, TC.LocationBase> locationBaseService, IUserIdentifierFactory userIdentifierFactory)
        {
            _currentUserService = currentUserService;
            _locationBaseService = locationBaseService;
            _userIdentifierFactory = userIdentifierFactory;
        }

        public async Task<IEnumerable<TC.Poco.LocationBase.ReferenceObject>> GetAvailableQuarantines()
        {
            // Passing null excludes no location type.
            return await GetAvailableQuarantines(null);
        }

        public Task<IEnumerable<TC.Poco.LocationBase.ReferenceObject>> GetAvailableQuarantines(IEnumerable<LocationType> excepts)
        {
            var user = _currentUserService.GetCurrentUser();
            var userIdentifier = _userIdentifierFactory.CreateUserIdentifier(user);

            // The query runs synchronously; Task.FromResult only wraps the result, whose Select
            // projection stays deferred until enumerated.
            return Task.FromResult(_locationBaseService.GetAll(parameters =>
            {
                parameters.AccessRight = AR_LocationBase.MemberSchema.ViewInMonitor;
                // A location is denied when its ObjectID string is not among the user's allowed
                // locations or its type is listed in excepts; with excepts null the second test is
                // false.
                parameters.AlwaysDenyAccess = e => !userIdentifier.AllowedLocations.Contains(e.ObjectID.ToString()) || excepts?.Contains((LocationType) e.LocType) == true;
            }).Entities.Select(e => new TC.Poco.LocationBase.ReferenceObject(e)));
        }
    }
}
