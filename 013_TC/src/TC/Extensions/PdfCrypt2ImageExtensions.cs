/*
 * Maps PdfCrypt2Image entities, resolved through the TC.Poco or OBDALIA.Poco imports, to reference
 * objects. Null lists throw; an empty SellenorList gives an empty sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Gemini.Poco;

namespace TC.Extensions
{
  using TC.Poco;
  using OBDALIA.Poco;
  public static class PdfCrypt2ImageExtensions
  {
    public static IEnumerable<PdfCrypt2Image.ReferenceObject> AsReferenceObjects(this SellenorList<PdfCrypt2Image> list)
    {
      if (list == null)
        throw new ArgumentNullException(nameof(list));

      if (list.Count != 0)
        return list.Entities.AsReferenceObjects();

      return Enumerable.Empty<PdfCrypt2Image.ReferenceObject>();
    }

    public static IEnumerable<PdfCrypt2Image.ReferenceObject> AsReferenceObjects(
      this IEnumerable<PdfCrypt2Image> list)
    {
      if (list == null)
        throw new ArgumentNullException(nameof(list));

      // One reference object per element, produced only when the result is enumerated.
      return list.Select(e => e.AsReferenceObject());
    }
  }
}
