/*
 * Base class for these objects. It adds an access-right copy and a converted change log. Each is
 * filled only when source data is present, and each is left out of JSON while unset.
 */
using System.Collections.Generic;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini;
using ObjAccess.Poco;
using Newtonsoft.Json;

namespace Clerk.Poco
{
    public class SellenorDBEntityClerk : PocoEntity
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AccessRight Access { get; private set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ChangeLog> ChangeLog { get; private set; }

        /// <summary>
        /// A null right leaves Access unchanged; otherwise a new AccessRight is filled from it.
        /// </summary>
        public override void SetAccess(ObjAccess.AccessRight ar)
        {
            if (ar == null) return;

            Access = new AccessRight();
            Access.Fill(ar, true);
        }

        public override void SetChangeLog(ICollection<ObjAccess.ChangeLog> log, ChangeLogConversionFunctions convert)
        {
            // A null or empty log leaves ChangeLog unchanged rather than setting it to an empty
            // list.
            if (log == null || log.Count == 0) return;

            ChangeLog = ObjAccess.Poco.ChangeLog.Import(
                  log
                , convert
                );
        }

        public abstract class ReferenceObject : PocoEntity.ReferenceObject
        {
            protected ReferenceObject()
            {
            }
        }

        public SellenorDBEntityClerk()
        {
        }

    }

}
