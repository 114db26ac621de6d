/*
 * Maps any WordList-derived entity type T to WordList reference objects, so subtypes share these
 * two generic overloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Gemini.Poco;

namespace TC.Extensions
{
  using TC.Poco;
  public static class WordlistExtensions
  {
    public static IEnumerable<WordList.ReferenceObject> AsReferenceObjects<T>(this SellenorList<T> list)
      where T : WordList
    {
      if (list == null)
        throw new ArgumentNullException(nameof(list));

      // A zero Count returns an empty sequence; otherwise Entities goes through the same
      // per-element projection.
      if (list.Count != 0)
        return list.Entities.AsReferenceObjects();

      return Enumerable.Empty<WordList.ReferenceObject>();
    }

    public static IEnumerable<WordList.ReferenceObject> AsReferenceObjects<T>(this IEnumerable<T> list)
      where T : WordList
    {
      if (list == null)
        throw new ArgumentNullException(nameof(list));

      return list.Select(e => e.AsReferenceObject());
    }
  }
}
