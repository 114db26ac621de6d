/*
 * Maps NotifImageTxtGen entities to their reference objects. The SellenorList overload checks
 * Count first and returns an empty sequence for zero; otherwise, like the sequence overload, it
 * selects AsReferenceObject over each entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Gemini.Poco;

namespace TC.Extensions
{
  using TC.Poco;
  public static class NotifImageTxtGenExtensions
  {
    public static IEnumerable<NotifImageTxtGen.ReferenceObject> AsReferenceObjects(this SellenorList<NotifImageTxtGen> list)
    {
      // Null is rejected before Count is read.
      if (list == null)
        throw new ArgumentNullException(nameof(list));

      if (list.Count != 0)
        return list.Entities.Select(e => e.AsReferenceObject());

      return Enumerable.Empty<NotifImageTxtGen.ReferenceObject>();
    }

    public static IEnumerable<NotifImageTxtGen.ReferenceObject> AsReferenceObjects(
      this IEnumerable<NotifImageTxtGen> list)
    {
      if (list == null)
        throw new ArgumentNullException(nameof(list));

      return list.Select(e => e.AsReferenceObject());
    }
  }
}
