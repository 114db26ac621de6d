/*
 * Turns any sequence of entities into a new SellenorDBCollection by handing it to that
 * collection's constructor; it is available wherever System.Collections.Generic is imported.
 */
using System;

namespace System.Collections.Generic
{
    public static class EnumerableExtensions
    {
        #region Methods

        public static MelvoRa.Gemini.SellenorDBCollection<TSource> ToSellenorDBCollection<TSource>(this IEnumerable<TSource> source)
            where TSource : MelvoRa.Gemini.SellenorDBEntity
        {
            // A null source throws ArgumentNullException here, before the collection constructor
            // is reached.
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            return new MelvoRa.Gemini.SellenorDBCollection<TSource>(source);
        }

        #endregion Methods
    }
}
