/*
 * Builds, once in the constructor, a list of condition schemata and turns a schema class name into
 * a new condition template. The constructor registers a fresh schema set with Root. It keeps every
 * schema derived from ConditionBase except the base itself and a fixed exclusion list. Both
 * GetTemplateAsync overloads search that list, and the second adds a caller-supplied exclusion on
 * top of the first.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TC;
using TC.Poco;
using Services = TC.Poco.Services;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions
{
    public class ConditionsService : IConditionsService
    {
        /// <summary>
        /// This is a lazy LINQ query, not a stored list: the Where and Except filters run again
        /// each time it is enumerated, and Except also drops duplicate schemata.
        /// </summary>
        private readonly IEnumerable<SellenorRFLSchema> _conditionSchemata;

        public ConditionsService()
        {
            var schemaSet = SellenorRFLSchemaSet.Create();

            Root.RegisterSchema(schemaSet);

            var excludedSchemas = new SellenorRFLSchema[]
            {
                CndDateSentAfter.ClassSchema,
                CndDateSentBefore.ClassSchema,
                CndHasAttachments.ClassSchema,
                CndHasRawTag.ClassSchema,
                CndHasTag.ClassSchema,
                CndHasVariable.ClassSchema,
                CndJobExecuted.ClassSchema,
                CndRawTag.ClassSchema,
                CndVariable.ClassSchema
            };

            _conditionSchemata = schemaSet.Schemata
                .Where(schema => schema.IsRFLType(TC.ConditionBase.ClassSchema) && schema != TC.ConditionBase.ClassSchema)
                .Except(excludedSchemas);
        }

        public Task<TC.Poco.ConditionBase> GetTemplateAsync(string schemaName, System.Threading.CancellationToken cancellationToken = default)
        {
            if (string.IsNullOrWhiteSpace(schemaName))
            {
                throw new System.ArgumentException("Value cannot be null or whitespace.", nameof(schemaName));
            }

            // Matching ignores case and culture, so a name that differs only in letter case still
            // finds its schema; the first match in schema-set order wins.
            var schema = _conditionSchemata.FirstOrDefault(s => string.Equals(s.ClassName, schemaName, System.StringComparison.InvariantCultureIgnoreCase));

            if (schema == null)
            {
                // An unknown name yields a completed task holding null rather than an exception,
                // so callers must check the result.
                return Task.FromResult<TC.Poco.ConditionBase>(null);
            }

            var dbCondition = Services.CreateEntityBySchema<TC.ConditionBase>(schema);
            var condition = new TC.Poco.ConditionBase();

            condition.Fill(dbCondition, false);

            return Task.FromResult(condition);
        }

        public async Task<TC.Poco.ConditionBase> GetTemplateAsync(string schemaName, IEnumerable<SellenorRFLSchema> excludedSchemas, System.Threading.CancellationToken cancellationToken = default)
        {
            if (excludedSchemas == null)
            {
                throw new System.ArgumentNullException(nameof(excludedSchemas));
            }

            var condition = await GetTemplateAsync(schemaName, cancellationToken);

            // Class names are compared here with ordinary, case-sensitive equality against the
            // template's _SchemaName, unlike the case-insensitive lookup above; a null template
            // from an unknown name passes straight through.
            if (condition != null && excludedSchemas.Select(s => s.ClassName).Contains(condition._SchemaName))
            {
                return null;
            }

            return condition;
        }
    }
}
