using System;
using System.Collections.Generic;
using System.Linq;

namespace System
{
  // Not named StringExtensions: MelvoRa.Cymerel declares a public System.StringExtensions, which
  // would hide this one.
  internal static class StringListExtensions
  {
    /// <summary>
    /// Null text throws. splitChars defaults to ';' and is matched as one whole separator. Empty
    /// pieces are dropped.
    /// </summary>
    internal static List<string> MakeList(this string text, string splitChars = null)
    {
      if (text == null)
      {
        throw new ArgumentNullException(nameof(text));
      }
      if (splitChars == null)
      {
        splitChars = ";";
      }
      return text.Split(new[] { splitChars }, StringSplitOptions.RemoveEmptyEntries).ToList();
    }
  }
}
