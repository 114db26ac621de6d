using System;
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Gemini.Poco.Framework.Extensions
{
    public static class EnumerableExtensions
    {
        #region explicit protection methods

        /// <summary>
        /// Explicitly protects all data of all given entities
        /// </summary>
        /// <typeparam name="T">IPocoEntity of entities</typeparam>
        /// <param name="entities">entities to protect their data</param>
        /// <param name="dataProtector">implementation of IDataProtector to protect</param>
        /// <exception cref="ArgumentNullException">entities must not be null</exception>
        public static void Protect<T>(this IEnumerable<T> entities, IDataProtector dataProtector) where T : IPocoEntity
        {
            // Null entities are rejected, but null elements are skipped.
            if (entities == null)
                throw new ArgumentNullException(nameof(entities));

            foreach (var entity in entities)
            {
                entity?.Protect(dataProtector);
            }
        }

        /// <summary>
        /// Explicitly unprotects data of all given entities
        /// </summary>
        /// <typeparam name="T">IPocoEntity of entities</typeparam>
        /// <param name="entities">entities to unprotect their data</param>
        /// <param name="dataProtector">implementation of IDataProtector to unprotect</param>
        /// <exception cref="ArgumentNullException">entities must not be null</exception>
        public static void Unprotect<T>(this IEnumerable<T> entities, IDataProtector dataProtector) where T : IPocoEntity
        {
            if (entities == null)
                throw new ArgumentNullException(nameof(entities));

            foreach (var entity in entities)
            {
                entity?.Unprotect(dataProtector);
            }
        }

        #endregion

        #region sort method

        /// <summary>
        /// Sorts using your own comparer
        /// </summary>
        /// <typeparam name="TSource">Type of generic to sort by</typeparam>
        /// <param name="source">enumerable IQuerable of type TSource</param>
        /// <param name="getSortingStringFunc">Function, that returns the sorted value as a string </param>
        /// <param name="comparer">your comparer implementation</param>
        /// <param name="sortingColumn">name of property to sort</param>
        /// <param name="sortAscending">true to sort ascending</param>
        /// <exception cref="ArgumentNullException">Thrown when source or comparer is null</exception>
        /// <returns>sorted IEnumerable&lt;TSource&gt;</returns>
        public static IEnumerable<TSource> Sort<TSource>(
            this IEnumerable<TSource> source,
            Func<TSource, string, string> getSortingStringFunc,
            IComparer<string> comparer,
            string sortingColumn, bool sortAscending)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            if (comparer == null)
            {
                throw new ArgumentNullException(nameof(comparer));
            }
            // The sort key is computed per element from sortingColumn. Ordering is by the given
            // string comparer, and OrderBy keeps equal keys in their original order.
            if (!sortAscending)
            {
                return source.OrderByDescending(x => getSortingStringFunc(x, sortingColumn), comparer);

            }
            return source.OrderBy(x => getSortingStringFunc(x, sortingColumn), comparer);

        }

        #endregion

        #region ToSellenorList

        public static SellenorList<TSource> ToSellenorList<TSource>(this IEnumerable<TSource> source) where TSource : IPocoEntity
        {
            if (source == null)
                return SellenorList<TSource>.Empty;

            return new SellenorList<TSource>(source);
        }

        /// <summary>
        /// The total counts the full source before paging, so a caller can page through the
        /// results. The source is enumerated twice.
        /// </summary>
        public static SellenorListTotal<TSource> ToSellenorListTotal<TSource>(this IEnumerable<TSource> source, int skip, int limit) where TSource : IPocoEntity
        {
            if (source == null)
                return SellenorListTotal<TSource>.Empty;

            //Get Total count - then apply paging
            int total = source.Count();
            var data = source.Skip(skip).Take(limit).ToList();
            return new SellenorListTotal<TSource>(total, data);
        }

        #endregion
    }
}
