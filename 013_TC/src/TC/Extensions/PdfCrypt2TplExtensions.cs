/*
 * Produces PdfCrypt2Tpl reference objects from a SellenorList or any sequence of entities, keeping
 * element order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Gemini.Poco;

namespace TC.Extensions
{
  using TC.Poco;
  using OBDALIA.Poco;
  public static class PdfCrypt2TplExtensions
  {
    public static IEnumerable<PdfCrypt2Tpl.ReferenceObject> AsReferenceObjects(this SellenorList<PdfCrypt2Tpl> list)
    {
      if (list == null)
        throw new ArgumentNullException(nameof(list));

      // Both overloads project with AsReferenceObject; this one first returns an empty sequence
      // for a zero Count and otherwise reads Entities.
      if (list.Count != 0)
        return list.Entities.Select(e => e.AsReferenceObject());

      return Enumerable.Empty<PdfCrypt2Tpl.ReferenceObject>();
    }

    public static IEnumerable<PdfCrypt2Tpl.ReferenceObject> AsReferenceObjects(
      this IEnumerable<PdfCrypt2Tpl> list)
    {
      if (list == null)
        throw new ArgumentNullException(nameof(list));

      return list.Select(e => e.AsReferenceObject());
    }
  }
}
