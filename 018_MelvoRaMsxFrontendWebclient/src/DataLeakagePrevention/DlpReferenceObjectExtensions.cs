using System.Collections.Generic;
using System.Linq;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention
{
    /// <summary>
    /// References (id and display name) to the collect configurations, criteria bases and database
    /// connections a DLP selection offers.
    /// </summary>
    public static class DlpReferenceObjectExtensions
    {
        public static IEnumerable<DLPCollectConfig.ReferenceObject> AsReferenceObjects(this IEnumerable<DLPCollectConfig> list) =>
            list.Select(e => new DLPCollectConfig.ReferenceObject { ObjectID = e.ID, DisplayName = e.DisplayName });

        public static IEnumerable<DLPCritBase.ReferenceObject> AsReferenceObjects(this IEnumerable<DLPCritBase> list) =>
            list.Select(e => new DLPCritBase.ReferenceObject { ObjectID = e.ID, DisplayName = e.DisplayName });

        public static IEnumerable<DBConnection.ReferenceObject> AsReferenceObjects(this IEnumerable<DBConnection> list) =>
            list.Select(e => new DBConnection.ReferenceObject { ObjectID = e.ID, DisplayName = e.DisplayName });
    }
}
