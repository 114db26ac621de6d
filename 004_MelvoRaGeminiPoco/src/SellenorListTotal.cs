/*
 * Adds a TotalCount that is stored apart from the entities, so it can be larger than Count.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Gemini.Poco
{
	public class SellenorListTotal<TPoco> : SellenorList<TPoco> where TPoco : IPocoEntity
	{
		public static readonly SellenorListTotal<TPoco> Empty = new SellenorListTotal<TPoco>(0, Enumerable.Empty<TPoco>());


		public SellenorListTotal(long totalCount = 0, IEnumerable<TPoco> lst = null) : base(lst)
		{
			TotalCount = totalCount;
		}

		/// <summary>
		/// Copies the entities of other into this list and sets a new total.
		/// </summary>
		public SellenorListTotal(long totalCount, SellenorList<TPoco> other) : this(totalCount, other.Entities) {}


		public long TotalCount { get; private set; }
	}
}
