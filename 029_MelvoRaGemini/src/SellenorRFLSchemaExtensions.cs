using System;
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Gemini
{
    /// <summary>
    /// Class providing extension methods to <see cref="SellenorRFLSchema"/> and types containing <see cref="SellenorRFLSchema"/>. 
    /// </summary>
    public static class SellenorRFLSchemaExtensions
    {
        #region Methods
        /// <summary>
        /// Determines whether the specified <see cref="SellenorRFLSchema"/> is derived from provided <paramref name="schemaName"/>.
        /// </summary>
        /// <param name="schema">The schema.</param>
        /// <param name="schemaName">Name of the schema.</param>
        /// <param name="ignoreCase">if set to <c>true</c> [ignore case].</param>
        /// <returns>
        ///   <c>true</c> if the specified <paramref name="schema"/> is derived from provided schema name; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// schema
        /// or
        /// schemaName
        /// </exception>
        public static bool IsDerivedFrom(this SellenorRFLSchema schema, string schemaName, bool ignoreCase = true)
        {
            if (schema == null)
            {
                throw new ArgumentNullException(nameof(schema));
            }
            // Whitespace-only names also throw ArgumentNullException, not ArgumentException.
            if (string.IsNullOrWhiteSpace(schemaName))
            {
                throw new ArgumentNullException(nameof(schemaName));
            }
            // Every schema returned by GetAncestors(true, true) is tested with IsRFLType, and one
            // match is enough.
            return schema.GetAncestors(true, true)
                .Any(a => a.IsRFLType(schemaName, ignoreCase));
        }

        /// <summary>
        /// Determines whether the specified <see cref="SellenorRFLSchema"/> is a specified rfl type.
        /// </summary>
        /// <param name="schema">The schema.</param>
        /// <param name="schemaName">Name of the schema.</param>
        /// <param name="ignoreCase">if set to <c>true</c> [ignore case].</param>
        /// <returns>
        ///   <c>true</c> if the specified <paramref name="schema"/> is RFL type; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// schema
        /// or
        /// schemaName
        /// </exception>
        public static bool IsRFLType(this SellenorRFLSchema schema, string schemaName, bool ignoreCase = true)
        {
            if (schema == null)
            {
                throw new ArgumentNullException(nameof(schema));
            }
            if (string.IsNullOrWhiteSpace(schemaName))
            {
                throw new ArgumentNullException(nameof(schemaName));
            }

            // ignoreCase defaults to true, so by default "Person" and "PERSON" match.
            var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;

            // A match on either ClassName or ClassKey.Value is enough.
            return string.Equals(schema.ClassName, schemaName, comparison) || string.Equals(schema.ClassKey.Value, schemaName, comparison);
        }

        /// <summary>
        /// Gets the class names.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static IEnumerable<string> GetClassNames(this IEnumerable<SellenorRFLSchema> value)
        {
            // Select throws at once for a null sequence. A null schema inside the sequence fails
            // only when the result is enumerated.
            return value.Select(s => s.ClassName);
        }

        /// <summary>
        /// Gets the deprecated. i.e. all <see cref="SellenorRFLSchema"/>s with the property <see cref="SellenorRFLSchema.IsDeprecated"/>
        /// set to true.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static IEnumerable<SellenorRFLSchema> GetDeprecated(this IEnumerable<SellenorRFLSchema> value)
        {
            // Lazy filter; results follow IsDeprecated at enumeration time.
            return value.Where(schema => schema.IsDeprecated);
        }

        /// <summary>
        /// Gets the not deprecated.  i.e. all <see cref="SellenorRFLSchema"/>s with the property <see cref="SellenorRFLSchema.IsDeprecated"/>
        /// set to false.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static IEnumerable<SellenorRFLSchema> GetNotDeprecated(this IEnumerable<SellenorRFLSchema> value)
        {
            return value.Where(schema => !schema.IsDeprecated);
        }

        #endregion
    }
}
