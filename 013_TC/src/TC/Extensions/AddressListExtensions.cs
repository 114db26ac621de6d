/*
 * Maps address list entities of any type T derived from AddressListBase to their reference
 * objects. Both overloads throw on a null list at call time, while each AsReferenceObject call
 * runs only when the result is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Gemini.Poco;

namespace TC.Extensions
{
  using TC.Poco;
  public static class AddressListExtensions
  {
    public static IEnumerable<AddressListBase.ReferenceObject> AsReferenceObjects<T>(this SellenorList<T> list)
      where T : AddressListBase
    {
      if (list == null)
        throw new ArgumentNullException(nameof(list));

      // An empty SellenorList gives an empty sequence without touching Entities.
      if (list.Count != 0)
        return list.Entities.AsReferenceObjects();

      return Enumerable.Empty<AddressListBase.ReferenceObject>();
    }

    public static IEnumerable<AddressListBase.ReferenceObject> AsReferenceObjects<T>(this IEnumerable<T> list)
      where T : AddressListBase
    {
      if (list == null)
        throw new ArgumentNullException(nameof(list));

      return list.Select(e => e.AsReferenceObject());
    }
  }
}
