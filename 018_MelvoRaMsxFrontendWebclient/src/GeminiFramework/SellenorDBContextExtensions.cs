using MelvoRa.Gemini;
using MelvoRa.Msx;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using System.Linq;
using System.Net;


namespace MelvoRa.Msx.Frontend.Webclient.GeminiFramework {
    /// <summary>
    /// Extension for methods related to a <see cref="SellenorDBContext"/>.
    /// </summary>
    public static class SellenorDBContextExtensions {

        /// <summary>
        /// Checks if an object with certain data value exists.
        /// </summary>
        /// <exception cref="ExceptionStatusCode">Thrown with <see cref="HttpStatusCode.Conflict"/> when an object with the given data value already exists.</exception>
        public static void CheckForExistingEntity(this SellenorDBContext context, SellenorDBField data, long? excludeObjectid = null, SellenorRFLSchema? exactSchema = null) {
            CheckForExistingEntity(context, data, null, excludeObjectid, exactSchema);
        }

        /// <summary>
        /// Checks if an object with certain data value exists.
        /// </summary>
        /// <exception cref="ExceptionStatusCode">Thrown with <see cref="HttpStatusCode.Conflict"/> when an object with the given data value already exists.</exception>
        public static void CheckForExistingEntity(this SellenorDBContext context, SellenorDBField data, SellenorDBFilter? considerOnly, long? excludeObjectid = null, SellenorRFLSchema? exactSchema = null) {
            // The selector collects the name match, the optional extra filter and the optional
            // self-exclusion, and all of them have to match.
            var existingSelector = new SellenorDBSelector(true);
            // The final false argument is passed through to the equality filter on the given
            // value.
            existingSelector.AddNode(SellenorDBFilter.F(data.SchemaElement, data.Data, SellenorDBFilter.Compare.EQ, false));
            if (considerOnly is not null)
                existingSelector.AddNodes(considerOnly.Filter.Nodes);
            // When updating, the object's own ID is excluded so it does not count as a conflict
            // with itself.
            if (excludeObjectid is not null)
                existingSelector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, excludeObjectid.Value, SellenorDBFilter.Compare.NE));
            // Without an exact schema the search uses the schema that owns the field. Passing one
            // narrows the search, for example to one derived class that shares an inherited field.
            var alreadyExistingGlobalRule = exactSchema == null
                ? context.LoadEntitiesBySchema(data.SchemaElement.OwningSchema, existingSelector, true).ToList()
                : context.LoadEntitiesBySchema(exactSchema, existingSelector, true).ToList();
            // Any single match is enough to throw a Conflict, and the message names the field and
            // the value that clashed.
            if (alreadyExistingGlobalRule.Count != 0) throw new ExceptionStatusCode(HttpStatusCode.Conflict, $"Object with {data.SchemaElement.Name} '{data.Data}' already exists.");
        }
    }
}
