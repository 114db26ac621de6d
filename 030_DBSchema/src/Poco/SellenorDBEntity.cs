using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

namespace DBSchema.Poco 
{
    /// <summary>
    /// Base class for all POCO classes, which are representing database entities.
    /// </summary>
    public class SellenorDBEntity : PocoEntity
    {

        public override void SetAccess(ObjAccess.AccessRight ar)
        {
        }

        public override void SetChangeLog(ICollection<ObjAccess.ChangeLog> log, ChangeLogConversionFunctions convert)
        {
        }

        /// <summary>
        /// Base class for sub objects of SellenorDBEntity.
        /// </summary>
        public abstract class ReferenceObject : PocoEntity.ReferenceObject
        {
            protected ReferenceObject()
                    : base()
            {
            }
        }
    }
}
