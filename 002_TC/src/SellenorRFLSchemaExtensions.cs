/*
 * Narrows a set of schemas to strict subtypes of a given schema, with shortcuts for the job and
 * action base schemas.
 */
namespace TC
{
    using System.Collections.Generic;
    using System.Linq;

    using MelvoRa.Gemini;

    public static class SellenorRFLSchemaExtensions
    {
        public static IEnumerable<SellenorRFLSchema> GetSchematas(this IEnumerable<SellenorRFLSchema> value, SellenorRFLSchema schemaToFilter)
        {
            // The filter schema itself is excluded, so passing ActionBase.ClassSchema yields only
            // schemas derived from it.
            return value.Where(schema => schema.IsRFLType(schemaToFilter) && schema != schemaToFilter);
        }

        public static IEnumerable<SellenorRFLSchema> GetJobSchematas(this IEnumerable<SellenorRFLSchema> value)
        {
            return value.GetSchematas(JobBase.ClassSchema);
        }

        public static IEnumerable<SellenorRFLSchema> GetActionBaseSchematas(this IEnumerable<SellenorRFLSchema> value)
        {
            return value.GetSchematas(ActionBase.ClassSchema);
        }
    }
}
