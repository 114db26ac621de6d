using Newtonsoft.Json;
using MelvoRa.Gemini.Poco;

using MelvoRa.Gemini;

namespace TC.Poco
{
    public partial class TenantOverride
    {

        /// <summary>
        /// Adds nothing to the base reference. A TenantOverride reference carries only the base
        /// fields, whatever override kind it points to.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// Fill this reference management Poco with the content of the references in the original MelvoRa.Gemini object
            /// </summary>
            /// <param name="e">The source object</param>
            protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
            {
                // The cast throws InvalidCastException for other entity types, even though only
                // the base fill follows.
                TC.TenantOverride item = (TC.TenantOverride)e;
                base.FillAutomatically(item);
            }
        }
    }
}
