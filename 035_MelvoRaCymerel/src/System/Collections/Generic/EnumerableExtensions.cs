using System.Collections.Generic;
using MelvoRa.Cymerel.Util;

namespace System.Collections.Generic
{
	public static class EnumerableExtensions
	{
		/// <summary>
		/// Unlike ToSellenorWStringArray, a null source throws instead of yielding an empty result.
		/// </summary>
		public static SellenorStringCollection ToSellenorStringCollection(this IEnumerable<string> source)
		{
			if (source == null)
			{
				throw new ArgumentNullException(nameof(source));
			}

			return new SellenorStringCollection(source);
		}
	}
}
