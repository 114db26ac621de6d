/*
 * Lists reference objects for the available quarantine locations; the overload with excepts takes
 * location types to leave out of the result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TC.Poco;
using static TC.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines;

public interface IQuarantineMonitorManager
{
    Task<IEnumerable<LocationBase.ReferenceObject>> GetAvailableQuarantines();

    Task<IEnumerable<LocationBase.ReferenceObject>> GetAvailableQuarantines(IEnumerable<LocationType> excepts);
}
