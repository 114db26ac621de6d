using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using Microsoft.Extensions.Logging;

namespace MelvoRa.Msx.Frontend.Webclient.GeminiFramework {
    /// <summary>
    /// Tool to check for Gemini schema's.
    /// </summary>
    public class SchemaChecker : ISchemaChecker {
        private readonly ILogger<SchemaChecker> _logger;

        private readonly SellenorRFLSchemaSet _schemaSet;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="logger">The logger.</param>
        public SchemaChecker(ILogger<SchemaChecker> logger) {
            _logger = logger;

            // The set is built once per checker and holds every schema that lookups can resolve. A
            // schema from a root that is not registered here is reported as not found.
            _schemaSet = SellenorRFLSchemaSet.Create();
            TC.Root.RegisterSchema(_schemaSet);
            Clerk.Root.RegisterSchema(_schemaSet);
            TNT.Root.RegisterSchema(_schemaSet);
            _schemaSet.RegisterSchema(SellenorDBEntity.ClassSchema);
        }


        /// <summary>
        /// Checks if a schema with the given name exists and is derived from the given base schema.
        /// </summary>
        /// <param name="schemaname">The name of the schema.</param>
        /// <param name="allowedBaseSchema">[optional] The base schema the schema needs to be derived from.</param>
        /// <param name="schema">[out] The schema with the given name.</param>
        /// <exception cref="ExceptionNotFound">Thrown when no schema with the given name exists</exception>
        /// <exception cref="ExceptionBadRequest">Thrown when the schema is not derived from the given base schema.</exception>
        public void CheckSchema(string schemaname, SellenorRFLSchema? allowedBaseSchema, out SellenorRFLSchema schema) {
            // Null, empty and whitespace-only names are rejected as bad requests before any lookup
            // is made.
            if (string.IsNullOrWhiteSpace(schemaname)) throw new ExceptionBadRequest("Schema name was not set!");
            // The name is tried first as a class name and then as a class key, so either form is
            // accepted.
            if (!_schemaSet.FindSchemaByClassName(schemaname, out schema) && !_schemaSet.FindSchemaByClassKey(schemaname, out schema)) {
                _logger.LogInformation("Schema {Schemaname} was not found.", schemaname);

                throw new ExceptionNotFound("Schema " + schemaname + " was not found.");
            }

            // The derivation check is skipped when no base schema is given, so any registered
            // schema passes.
            if (allowedBaseSchema is not null && !schema.IsRFLType(allowedBaseSchema)) {
                _logger.LogInformation("Schema {SchemaClassName} is not derived from {AllowedBaseSchemaClassName}.", schema.ClassName, allowedBaseSchema.ClassName);

                throw new ExceptionBadRequest("Schema " + schema.ClassName + " is not derived from " + allowedBaseSchema.ClassName + ".");
            }
        }
    }
}
