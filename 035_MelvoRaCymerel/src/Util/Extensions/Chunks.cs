using System;
using System.Collections.Generic;

namespace MelvoRa.Cymerel.Util.Extensions.Chunks
{
    public static class ChunkExtensions
    {
        /// <summary>
        /// Splits the sequence into arrays of at most size elements, in order; the last may be shorter.
        /// </summary>
        public static IEnumerable<T[]> Chunk<T>(this IEnumerable<T> source, int size)
        {
            if (size < 1)
            {
                throw new ArgumentOutOfRangeException(nameof(size));
            }

            var chunk = new List<T>(size);
            foreach (var item in source)
            {
                chunk.Add(item);
                if (chunk.Count == size)
                {
                    yield return chunk.ToArray();
                    chunk.Clear();
                }
            }

            if (chunk.Count > 0)
            {
                yield return chunk.ToArray();
            }
        }
    }
}
