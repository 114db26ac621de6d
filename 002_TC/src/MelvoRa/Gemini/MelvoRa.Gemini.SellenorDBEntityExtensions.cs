/*
 * Throws for a null entity; otherwise reports whether the entity is of the TC.EPAVSophosSXL class
 * schema.
 */
using System;

namespace MelvoRa.Gemini
{
    public static class SellenorDBEntityTCExtensions
    {
        public static bool IsAllowedAsUrlScanAntivirusEngine(this SellenorDBEntity entity)
        {
            if (entity == null) { throw new ArgumentNullException("entity"); }

            return entity.IsOfSchema(TC.EPAVSophosSXL.ClassSchema);
        }
    }
}
