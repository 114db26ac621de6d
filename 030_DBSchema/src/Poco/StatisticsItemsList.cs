/*
 * Abstract base that copies RPQItem entries and records their count and build time, with Time
 * formatted through SellenorDuration.
 */
namespace DBSchema.Poco
{
	using MelvoRa.Cymerel;
	using DBSchema;
	using System;
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;

	public abstract class StatisticsItemsList<T> where T: DBSchema.RPQItem
	{
		public string Time { get; set; } = SellenorDuration.Zero.ToString();
		public List<RPQItem> Entries { get; } = new List<RPQItem>();
		protected StatisticsItemsList(IEnumerable<RPQItem> col, TimeSpan buildTime)
		{
			Entries.AddRange(col);
			// Count is captured once, here; later changes to Entries do not update it.
			Count = Entries.Count;
			Time = new SellenorDuration(buildTime).ToString();
		}

		public long Count { get; set; }
	}
}
