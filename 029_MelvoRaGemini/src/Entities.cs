using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Gemini
{
    /// <summary>
    /// Static class inclueding extension methods for SellenorDBEntities
    /// </summary>
    public static class Entities
    {
        #region Static Methods

        /// <summary>
        /// Extension method that casts the current entity to the given type
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static T CastTo<T>(this SellenorDBEntity entity) where T : SellenorDBEntity
        {
            // Plain reference cast: a wrong type throws InvalidCastException, and null passes
            // through as null.
            return (T)entity;
        }

        /// <summary>
        /// Determines whether the entity is of provided schema.
        /// Note that this method does not look at the entity's ancestor schemas.
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="schema"></param>
        /// <returns>
        ///   <c>true</c> if the entity is of the given schema, <c>false</c> otherwise
        /// </returns>
        public static bool IsOfSchema(this SellenorDBEntity entity, SellenorRFLSchema schema)
        {
            return IsOfSchema(entity, schema, false);
        }

        /// <summary>
        /// Determines whether the entity is of a provided schema.
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="schema"></param>
        /// <param name="examineParentSchemas">if set to <c>true</c> ancestor schemas are also examined.</param>
        /// <returns>
        ///   <c>true</c> if the entity is of the given schema, <c>false</c> otherwise
        /// </returns>
        public static bool IsOfSchema(this SellenorDBEntity entity, SellenorRFLSchema schema, bool examineParentSchemas)
        {
            // A null entity or a null schema gives false rather than throwing, in both modes.
            if (entity == null || schema == null) return false;

            if (examineParentSchemas)
            {
                // Examine transitively
                for (SellenorRFLSchema s = entity.Schema; s != null; s = s.Parent)
                {
                    // The walk starts at the entity's own schema and follows Parent until null, so
                    // the own schema counts as a match too.
                    if (s.Equals(schema)) return true;
                }

                return false;
            }

            return entity.Schema.Equals(schema);
        }

        /// <summary>
        /// Determines whether all entities are of a provided schema.
        /// </summary>
        /// <param name="entities"></param>
        /// <param name="schema"></param>
        /// <param name="examineParentSchemas">if set to <c>true</c> ancestor schemas are also examined.</param>
        /// <returns>
        ///   <c>true</c> if all entities are of the given schema, <c>false</c> otherwise
        /// </returns>
        public static bool AreAllOfSchema(this IEnumerable<SellenorDBEntity> entities, SellenorRFLSchema schema, bool examineParentSchemas = false)
        {
            // All returns true for an empty sequence. A null entry gives false through IsOfSchema.
            return entities.All(entity => entity.IsOfSchema(schema, examineParentSchemas));
        }

        /// <summary>
        /// Determines whether the specified entities are equal.
        /// </summary>
        /// <param name="e1">The first entity.</param>
        /// <param name="e2">The second entity.</param>
        /// <returns>
        /// true, if both entities are equal, false otherwise.
        /// </returns>
        public static bool IsEqual(SellenorDBEntity e1, SellenorDBEntity e2, bool caseSensitive = true)
        {
            // The default mask is 20. With the 2 OR-ed in below, the effective mask becomes 22.
            return IsEqual(e1, e2, 20, caseSensitive);
        }

        /// <summary>
        /// Determines whether the specified entities are equal.
        /// </summary>
        /// <param name="e1">The first entity.</param>
        /// <param name="e2">The second entity.</param>
        /// <param name="iExclude">The i exclude.</param>
        /// <returns>
        ///   <c>true</c> if both entities are equal, <c>false</c> otherwise.
        /// </returns>
        public static bool IsEqual(SellenorDBEntity e1, SellenorDBEntity e2, long iExclude, bool caseSensitive = true)
        {
            // 2 is always added to the mask, so elements matching it are never compared, whatever
            // the caller passes.
            iExclude |= 2;

            // Two nulls are equal; exactly one null is not.
            if (null == e1 && null == e2)
            {
                return true;
            }
            if (null == e1 || null == e2)
            {
                return false;
            }
            // Schemas are compared before any element. Different schemas make the entities unequal
            // even if every value matches.
            if (e1.Schema != e2.Schema)
            {
                return false;
            }
            foreach (SellenorRFLSchemaElement se in e1.Schema.SchemaElements)
            {
                // An element is skipped when IsOf(mask) is true. The first element that differs
                // ends the loop with false.
                if (!se.IsOf(iExclude) && se.Compare(e1, e2, caseSensitive) != 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Determines whether the specified entities are equal.
        /// </summary>
        /// <param name="e1">The first entity.</param>
        /// <param name="e2">The second entity.</param>
        /// <param name="ses">The schema elements to compare.</param>
        /// <returns>
        /// true, if both entities are equal, false otherwise.
        /// </returns>
        public static bool IsEqual(SellenorDBEntity e1, SellenorDBEntity e2, IEnumerable<SellenorRFLSchemaElement> ses, bool caseSensitive = true)
        {
            // Uses the same default mask as the overload without ses.
            return IsEqual(e1, e2, ses, 20, caseSensitive);
        }

        /// <summary>
        /// Determines whether the specified entities are equal.
        /// </summary>
        /// <param name="e1">The first entity.</param>
        /// <param name="e2">The second entity.</param>
        /// <param name="ses">The schema elements to compare.</param>
        /// <param name="iExclude">The i exclude.</param>
        /// <returns>
        ///   <c>true</c> if both entities are equal, <c>false</c> otherwise.
        /// </returns>
        public static bool IsEqual(SellenorDBEntity e1, SellenorDBEntity e2, IEnumerable<SellenorRFLSchemaElement> ses, long iExclude, bool caseSensitive = true)
        {
            iExclude |= 2;

            if (null == e1 && null == e2)
            {
                return true;
            }
            if (null == e1 || null == e2)
            {
                return false;
            }
            if (e1.Schema != e2.Schema)
            {
                return false;
            }
            // A null ses compares no elements, so only the null and schema checks decide. Elements
            // are applied to both entities as given and are not checked against e1.Schema.
            foreach (SellenorRFLSchemaElement se in ses ?? Enumerable.Empty<SellenorRFLSchemaElement>())
            {
                if (!se.IsOf(iExclude) && se.Compare(e1, e2, caseSensitive) != 0)
                {
                    return false;
                }
            }

            return true;
        }

        #endregion Static Methods
    }
}
