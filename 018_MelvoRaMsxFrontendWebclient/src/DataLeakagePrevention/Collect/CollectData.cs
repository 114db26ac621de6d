/*
 * Merges stored DLP collection rows into one row per sender and day, or per sender, day and
 * category for attachment rows, and turns the merged rows into per-user date series. Add on a
 * per-user class sends each row by Sender to a per-day bucket. The first row of a bucket becomes
 * its target, and each later row is folded into it by the combiner registered for the filter's
 * schema element. GetResult then reads that element's value from each merged row and files it
 * under the row's CollectBegin. Because GetResult reads the values as they stand, all Add calls
 * belong before it.
 */
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Filters;
using System;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Collect
{
	public abstract class CollectData : DlpData
	{
		/// <summary>
		/// Maps each schema element to the delegate that folds a source row into a target row.
		/// SE2Method[SE] throws KeyNotFoundException for an element not registered here, but only
		/// once a bucket gets its second row.
		/// </summary>
		static readonly Dictionary<SellenorRFLSchemaElement, Combine> SE2Method = new Dictionary<SellenorRFLSchemaElement, Combine>();
		/// <summary>
		/// The count, size and recipient elements of both row types get SumUp, their Max variants
		/// get SetMax and their Min variants get SetMin, so the filter's element alone decides how
		/// rows merge.
		/// </summary>
		static CollectData()
		{
			SE2Method[DBSchema.DLPCollect.MemberSchema.AttachmentCount] = SumUp;
			SE2Method[DBSchema.DLPCollect.MemberSchema.BodySize] = SumUp;
			SE2Method[DBSchema.DLPCollect.MemberSchema.MailCount] = SumUp;
			SE2Method[DBSchema.DLPCollect.MemberSchema.MailSize] = SumUp;
			SE2Method[DBSchema.DLPCollect.MemberSchema.RecipientCount] = SumUp;

			SE2Method[DBSchema.DLPCollectAtta.MemberSchema.Count] = SumUp;
			SE2Method[DBSchema.DLPCollectAtta.MemberSchema.Size] = SumUp;

			SE2Method[DBSchema.DLPCollect.MemberSchema.AttachmentCountMax] = SetMax;
			SE2Method[DBSchema.DLPCollect.MemberSchema.BodySizeMax] = SetMax;
			SE2Method[DBSchema.DLPCollect.MemberSchema.MailSizeMax] = SetMax;
			SE2Method[DBSchema.DLPCollect.MemberSchema.RecipientCountMax] = SetMax;

			SE2Method[DBSchema.DLPCollectAtta.MemberSchema.CountMax] = SetMax;
			SE2Method[DBSchema.DLPCollectAtta.MemberSchema.SizeMax] = SetMax;

			SE2Method[DBSchema.DLPCollect.MemberSchema.AttachmentCountMin] = SetMin;
			SE2Method[DBSchema.DLPCollect.MemberSchema.BodySizeMin] = SetMin;
			SE2Method[DBSchema.DLPCollect.MemberSchema.MailSizeMin] = SetMin;
			SE2Method[DBSchema.DLPCollect.MemberSchema.RecipientCountMin] = SetMin;

			SE2Method[DBSchema.DLPCollectAtta.MemberSchema.CountMin] = SetMin;
			SE2Method[DBSchema.DLPCollectAtta.MemberSchema.SizeMin] = SetMin;
		}

		protected CollectData(SellenorRFLSchemaElement se)
			: base(se)
		{
		}

		protected void AddToTgt(DBSchema.DLPCollect tgt, DBSchema.DLPCollect src)
		{
			if (ReferenceEquals(src, tgt))
			{
				return; // nothing to do. especially not for the auto properties, that would result in premature value listing before everything is updated.
			}

			SE2Method[SE](tgt, src, SE);
		}

		protected void AddToTgt(DBSchema.DLPCollectAttaView tgt, DBSchema.DLPCollectAttaView src)
		{
			if (ReferenceEquals(src, tgt))
			{
				return; // nothing to do. especially not for the auto properties, that would result in premature value listing before everything is updated.
			}

			SE2Method[SE](tgt, src, SE);
		}
	}

	public class CollectDataPerDay : CollectData
	{
		/// <summary>
		/// One day minus one millisecond, so a bucket row spans 00:00:00.000 to 23:59:59.999 of its
		/// day.
		/// </summary>
		private static readonly TimeSpan AlmostADay = TimeSpan.FromDays(1) - TimeSpan.FromMilliseconds(1);

		private readonly Dictionary<DateTime, DBSchema.DLPCollect> _day2Collect = new Dictionary<DateTime, DBSchema.DLPCollect>();

		public CollectDataPerDay(DlpFilterCollect filter)
			: base(filter.SE)
		{
		}

		public void Add(DBSchema.DLPCollect src)
		{
			// The day comes from CollectEnd, not CollectBegin. A row that starts at 23:00 and ends
			// at 00:30 counts for the later day.
			DateTime day = src.CollectEnd.Date.DateTime;
			if (!_day2Collect.ContainsKey(day))
			{
				// The caller's row object itself becomes the bucket target and is rewritten below.
				// For example, a row ending at 14:30 gets CollectBegin 00:00:00.000 and CollectEnd
				// 23:59:59.999 of that day, and its key still matches because the new CollectEnd
				// falls on the same date.
				_day2Collect[day] = src;
				src.CollectBegin = new SellenorDateTime(day, asLocal: true);
				src.CollectEnd = new SellenorDateTime(day + AlmostADay, asLocal: true);

				// Passing the row as both arguments returns at once, so a day with a single row
				// keeps that row's values and needs no combiner lookup.
				AddToTgt(src, src);
			}
			else
			{
				DBSchema.DLPCollect tgt = _day2Collect[day];

				AddToTgt(tgt, src);
			}
		}

		public ICollection<DBSchema.DLPCollect> GetResult()
		{
			// Returns the dictionary's live value view: one merged row per day, in no promised
			// order, and later Add calls show up in it.
			return _day2Collect.Values;
		}
	}

	/// <summary>
	/// Same per-day merge as CollectDataPerDay, for attachment rows, one bucket per day and
	/// category.
	/// </summary>
	public class CollectDataPerDayAtta : CollectData
	{
		private static readonly TimeSpan AlmostADay = TimeSpan.FromDays(1) - TimeSpan.FromMilliseconds(1);

		/// <summary>
		/// The key pairs the day with CategoryID. Tuple equality compares the string
		/// case-sensitively, so categories that differ only in case form separate buckets.
		/// </summary>
		private readonly Dictionary<Tuple<DateTime, string>, DBSchema.DLPCollectAttaView> _day2Collect = new Dictionary<Tuple<DateTime, string>, DBSchema.DLPCollectAttaView>();

		public CollectDataPerDayAtta(DlpFilterCollect filter)
			: base(filter.SE)
		{
		}

		public void Add(DBSchema.DLPCollectAttaView src)
		{
			DateTime day = src.CollectEnd.Date.DateTime;
			Tuple<DateTime, string> key = Tuple.Create(day, src.CategoryID);
			if (!_day2Collect.ContainsKey(key))
			{
				_day2Collect[key] = src;
				src.CollectBegin = new SellenorDateTime(day, asLocal: true);
				src.CollectEnd = new SellenorDateTime(day + AlmostADay, asLocal: true);

				AddToTgt(src, src);
			}
			else
			{
				DBSchema.DLPCollectAttaView tgt = _day2Collect[key];

				AddToTgt(tgt, src);
			}
		}

		public ICollection<DBSchema.DLPCollectAttaView> GetResult()
		{
			return _day2Collect.Values;
		}
	}

	public class CollectDataPerUserPerDay : CollectData, ICollectData
	{
		private readonly DlpFilterCollect _filter;
		/// <summary>
		/// Holds one per-day merger per Sender value. A null Sender makes ContainsKey throw
		/// ArgumentNullException.
		/// </summary>
		private readonly Dictionary<string, CollectDataPerDay> _data = new Dictionary<string, CollectDataPerDay>();

		public CollectDataPerUserPerDay(DlpFilterCollect filter)
			: base(filter.SE)
		{
			_filter = filter;
		}

		public void Add(SellenorDBCollection<DBSchema.DLPCollect> col)
		{
			foreach (DBSchema.DLPCollect collect in col)
			{
				string userId = collect.Sender;
				CollectDataPerDay jobUserTotal;

				if (!_data.ContainsKey(userId))
				{
					jobUserTotal = new CollectDataPerDay(_filter);
					_data[userId] = jobUserTotal;
				}
				else
				{
					jobUserTotal = _data[userId];
				}

				// Buckets persist across Add calls, so rows for the same sender and day from two
				// batches end up in one merged row.
				jobUserTotal.Add(collect);
			}
		}

		public DlpDateBasedData GetResult()
		{
			SellenorRFLSchemaElement se = _filter.SE;

			DlpDateBasedData.AccumulationPerUser tmpData = new DlpDateBasedData.AccumulationPerUser();
			foreach (var usrEntry in _data)
			{
				string userId = usrEntry.Key;
				DlpDateBasedValue.Accumulation accUser;

				if (tmpData.ContainsKey(userId))
				{
					accUser = tmpData[userId];
				}
				else
				{
					// Both From and To must be set here, since .Value throws
					// InvalidOperationException on a null DateTime?.
					if (_filter.HaveValuesForWholeTimeframe)
					{
						accUser = new DlpDateBasedValue.Accumulation(_filter.From.Value, _filter.To.Value);
					}
					else
					{
						accUser = new DlpDateBasedValue.Accumulation();
					}

					tmpData[userId] = accUser;
				}

				foreach (DBSchema.DLPCollect collect in usrEntry.Value.GetResult())
				{
					// Values are filed at CollectBegin, which Add reset to midnight, so each
					// merged day gives one point per user.
					se.GetData(collect, out long v);
					accUser.Add(collect.CollectBegin.DateTime, v);
				}
			}

			return new DlpDateBasedData(_filter.MetricName, tmpData);
		}
	}

	public class CollectDataPerUserPerDayAtta : CollectData, ICollectDataAtta
	{
		private readonly DlpFilterCollect _filter;
		private readonly Dictionary<string, CollectDataPerDayAtta> _data = new Dictionary<string, CollectDataPerDayAtta>();

		public CollectDataPerUserPerDayAtta(DlpFilterCollect filter)
			: base(filter.SE)
		{
			_filter = filter;
		}

		public void Add(SellenorDBCollection<DBSchema.DLPCollectAttaView> col)
		{
			foreach (DBSchema.DLPCollectAttaView collect in col)
			{
				// Rows of other categories are dropped before merging, compared case-insensitively
				// with the invariant culture. A null CategoryName keeps every category.
				if (_filter.CategoryName != null && !string.Equals(collect.CategoryID, _filter.CategoryName, StringComparison.InvariantCultureIgnoreCase))
				{
					continue;
				}

				string userId = collect.Sender;
				CollectDataPerDayAtta jobUserTotal;

				if (!_data.ContainsKey(userId))
				{
					jobUserTotal = new CollectDataPerDayAtta(_filter);
					_data[userId] = jobUserTotal;
				}
				else
				{
					jobUserTotal = _data[userId];
				}

				jobUserTotal.Add(collect);
			}
		}

		public DlpDateBasedData GetResult()
		{
			SellenorRFLSchemaElement se = _filter.SE;
			string catID = _filter.CategoryName;

			DlpDateBasedData.AccumulationListPerUser tmpData = new DlpDateBasedData.AccumulationListPerUser();
			foreach (var usrEntry in _data)
			{
				string userId = usrEntry.Key;
				DlpDateBasedValue.AccumulationList accUsr;

				if (tmpData.ContainsKey(userId))
				{
					accUsr = tmpData[userId];
				}
				else
				{
					// A category's series is created only when a merged row of that category
					// exists, even with HaveValuesForWholeTimeframe set.
					accUsr = new DlpDateBasedValue.AccumulationList(); 
					tmpData[userId] = accUsr;
				}

				foreach (DBSchema.DLPCollectAttaView collect in usrEntry.Value.GetResult())
				{
					DateTime day = collect.CollectBegin.DateTime;
					if (catID != null && !string.Equals(catID, collect.CategoryID, StringComparison.InvariantCultureIgnoreCase))
					{
						continue;
					}

					DlpDateBasedValue.Accumulation accCat;
					if (accUsr.ContainsKey(collect.CategoryID))
					{
						accCat = accUsr[collect.CategoryID];
					}
					else
					{
						if (_filter.HaveValuesForWholeTimeframe)
						{
							accCat = new DlpDateBasedValue.Accumulation(_filter.From.Value, _filter.To.Value);
						}
						else
						{
							accCat = new DlpDateBasedValue.Accumulation();
						}

						accUsr[collect.CategoryID] = accCat;
					}

					se.GetData(collect, out long v);
					// day is the midnight that Add set on the bucket row, so each category series
					// gets one point per merged day.
					accCat.Add(day, v);
				}
			}

			return new DlpDateBasedData(_filter.MetricName, tmpData);
		}
	}
}
