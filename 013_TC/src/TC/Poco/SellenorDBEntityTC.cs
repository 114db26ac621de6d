using Newtonsoft.Json;
using ObjAccess.Poco;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using System.Collections.Generic;

namespace TC.Poco
{
    public abstract class SellenorDBEntityTC : PocoEntity
    {
        protected SellenorDBEntityTC()
        {
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AccessRight Access { get; private set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ChangeLog> ChangeLog { get; private set; }

        /// <summary>
        /// A null access right leaves Access as it was; while Access is null, it is left out of the
        /// JSON.
        /// </summary>
        public override void SetAccess(ObjAccess.AccessRight ar)
        {
            if (ar == null)
            {
                return;
            }
            Access = new AccessRight();
            Access.Fill(ar, true);
        }

        public override void SetChangeLog(ICollection<ObjAccess.ChangeLog> log, ChangeLogConversionFunctions convert)
        {
            // A null or empty log leaves ChangeLog as it was, so no empty array is written to the
            // JSON.
            if (log == null || log.Count == 0)
            {
                return;
            }
            ChangeLog = ObjAccess.Poco.ChangeLog.Import(log, convert);
        }

        public new abstract class ReferenceObject: PocoEntity.ReferenceObject
        {
        }
    }
}
