using System;
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Gemini
{
    /// <summary>
    /// SellenorDbEntity Extension Methods
    /// </summary>
    public static class SellenorDBEntityExtensions
    {
        #region Methods

        /// <summary>
        /// Selects <see cref="SellenorDBEntity.GeminiID"/> of each provided <see cref="SellenorDBEntity"/>.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">values</exception>
        public static IEnumerable<string> SelectGeminiIds(this IEnumerable<SellenorDBEntity> values)
        {
            // The check runs eagerly because Select defers. A null element only fails later, when
            // the result is enumerated.
            if (values == null)
            {
                throw new ArgumentNullException(nameof(values));
            }

            return values.Select(x => x.GeminiID);
        }

        /// <summary>
        /// Selects <see cref="SellenorDBEntity.ID"/> of each provided <see cref="SellenorDBEntity"/>.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">values</exception>
        public static IEnumerable<long> SelectObjectIds(this IEnumerable<SellenorDBEntity> values)
        {
            if (values == null)
            {
                throw new ArgumentNullException(nameof(values));
            }

            // Projects ObjectID lazily, so the values reflect the entities at enumeration time.
            return values.Select(x => x.ObjectID);
        }

        /// <summary>
        /// Determines whether the specified entity is a master entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>
        ///   <c>true</c> if the specified entity is master; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="ArgumentNullException">entity</exception>
        public static bool IsMasterEntity(this SellenorDBEntity entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            // Any nonzero MasterID counts as master, including negative values.
            return entity.MasterID != 0;
        }

        #endregion Methods
    }
}
