/*
 * Merges live DLP rows per sender, either per day (and per category for attachment rows) to build
 * date series, or over the whole input to build top-N rankings. As in the collect path, the first
 * row of each bucket becomes its merge target, and later rows are folded into it by the combiner
 * for the filter's schema element. Every element registered here uses SumUp. Unlike the collect
 * path, Add leaves row timestamps untouched, so GetResult files values under the stored row's own
 * Date. The TopN classes build one entry per sender, sort the entries by value from high to low
 * and keep Count of them.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Filters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Live
{
	public abstract class LiveData : DlpData
	{
		/// <summary>
		/// Only SumUp is registered, for seven elements. A filter naming any other element throws
		/// KeyNotFoundException from AddToTgt as soon as a second row joins a bucket.
		/// </summary>
		static readonly Dictionary<SellenorRFLSchemaElement, Combine> SE2Method = new Dictionary<SellenorRFLSchemaElement, Combine>();
		static LiveData()
		{
			SE2Method[DBSchema.DLPLive.MemberSchema.CurAttachmentCount] = SumUp;
			SE2Method[DBSchema.DLPLive.MemberSchema.CurBodySizeSum] = SumUp;
			SE2Method[DBSchema.DLPLive.MemberSchema.CurMailCount] = SumUp;
			SE2Method[DBSchema.DLPLive.MemberSchema.CurMailSizeSum] = SumUp;
			SE2Method[DBSchema.DLPLive.MemberSchema.CurRecipientCount] = SumUp;

			SE2Method[DBSchema.DLPLiveAtta.MemberSchema.CurCount] = SumUp;
			SE2Method[DBSchema.DLPLiveAtta.MemberSchema.CurSizeSum] = SumUp;
		}

		protected LiveData(SellenorRFLSchemaElement se)
			: base(se)
		{
		}

		/// <summary>
		/// A call with the same object returns before the dictionary lookup, so an unregistered SE
		/// fails only when a bucket gets its second row.
		/// </summary>
		protected void AddToTgt(DBSchema.DLPLive tgt, DBSchema.DLPLive src)
		{
			if (ReferenceEquals(src, tgt))
			{
				return; // nothing to do. especially not for the auto properties, that would result in premature value listing before everything is updated.
			}

			SE2Method[SE](tgt, src, SE);
		}

		protected void AddToTgt(DBSchema.DLPLiveAttaView tgt, DBSchema.DLPLiveAttaView src)
		{
			if (ReferenceEquals(src, tgt))
			{
				return; // nothing to do. especially not for the auto properties, that would result in premature value listing before everything is updated.
			}

			SE2Method[SE](tgt, src, SE);
		}
	}

	public class LiveDataPerDay : LiveData
	{
		/// <summary>
		/// Holds one bucket per calendar date of Date. The first row for a date is kept as the
		/// merge target.
		/// </summary>
		private readonly Dictionary<DateTime, DBSchema.DLPLive> _day2LiveObj = new Dictionary<DateTime, DBSchema.DLPLive>();

		public LiveDataPerDay(DlpFilterLive filter)
			: base(filter.SE)
		{
		}

		public void Add(DBSchema.DLPLive src)
		{
			DateTime day = src.Date.Date.DateTime;
			if (!_day2LiveObj.ContainsKey(day))
			{
				// Unlike CollectDataPerDay.Add, no timestamps are rewritten, so the stored row
				// keeps whatever time of day its Date had.
				_day2LiveObj[day] = src;
				AddToTgt(src, src);
			}
			else
			{
				DBSchema.DLPLive tgt = _day2LiveObj[day];

				AddToTgt(tgt, src);
			}
		}

		public ICollection<DBSchema.DLPLive> GetResult()
		{
			return _day2LiveObj.Values;
		}
	}

	/// <summary>
	/// Same per-day merge as LiveDataPerDay, for attachment rows; rows of different categories on
	/// one day are kept in separate buckets.
	/// </summary>
	public class LiveDataPerDayAtta : LiveData
	{
		private readonly Dictionary<Tuple<DateTime, string>, DBSchema.DLPLiveAttaView> _day2LiveObj = new Dictionary<Tuple<DateTime, string>, DBSchema.DLPLiveAttaView>();

		public LiveDataPerDayAtta(DlpFilterLive filter)
			: base(filter.SE)
		{
		}

		public void Add(DBSchema.DLPLiveAttaView src)
		{
			// The key is (date, CategoryID). Tuple compares the strings case-sensitively, so
			// categories that differ only in case stay in separate buckets.
			Tuple<DateTime, string> day = Tuple.Create(src.Date.Date.DateTime, src.CategoryID);
			if (!_day2LiveObj.ContainsKey(day))
			{
				_day2LiveObj[day] = src;
				AddToTgt(src, src);
			}
			else
			{
				DBSchema.DLPLiveAttaView tgt = _day2LiveObj[day];

				AddToTgt(tgt, src);
			}
		}

		public ICollection<DBSchema.DLPLiveAttaView> GetResult()
		{
			return _day2LiveObj.Values;
		}
	}

	public class LiveDataPerDayPerUser : LiveData, ILiveData
	{
		private readonly DlpFilterLive _filter;
		/// <summary>
		/// Holds one per-day merger per Sender. A null Sender makes ContainsKey throw
		/// ArgumentNullException.
		/// </summary>
		private readonly Dictionary<string, LiveDataPerDay> _data = new Dictionary<string, LiveDataPerDay>();

		public LiveDataPerDayPerUser(DlpFilterLive filter)
			: base(filter.SE)
		{
			_filter = filter;
		}

		public void Add(SellenorDBCollection<DBSchema.DLPLive> col)
		{
			foreach (DBSchema.DLPLive live in col)
			{
				string userId = live.Sender;
				LiveDataPerDay jobUserTotal;

				if (!_data.ContainsKey(userId))
				{
					jobUserTotal = new LiveDataPerDay(_filter);
					_data[userId] = jobUserTotal;
				}
				else
				{
					jobUserTotal = _data[userId];
				}

				jobUserTotal.Add(live);
			}
		}

		public DlpDateBasedData GetResult()
		{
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
					// Needs both From and To set, since .Value throws InvalidOperationException on
					// a null DateTime?.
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

				foreach (DBSchema.DLPLive live in usrEntry.Value.GetResult())
				{
					_filter.SE.GetData(live, out long v);
					// Files the value at the first row's full Date, not at the bucket's midnight
					// key. No two buckets share a date, so each day still gives one point.
					accUser.Add(live.Date.DateTime, v);
				}
			}

			return new DlpDateBasedData(_filter.MetricName, tmpData);
		}
	}

	public class LiveDataPerDayPerUserAtta : LiveData, ILiveDataAtta
	{
		private readonly DlpFilterLive _filter;
		private readonly Dictionary<string, LiveDataPerDayAtta> _data = new Dictionary<string, LiveDataPerDayAtta>();

		public LiveDataPerDayPerUserAtta(DlpFilterLive filter)
			: base(filter.SE)
		{
			_filter = filter;
		}

		public void Add(SellenorDBCollection<DBSchema.DLPLiveAttaView> col)
		{
			foreach (DBSchema.DLPLiveAttaView live in col)
			{
				// Drops rows of other categories before merging, compared case-insensitively with
				// the invariant culture. A null CategoryName keeps all rows.
				if (_filter.CategoryName != null && !string.Equals(live.CategoryID, _filter.CategoryName, StringComparison.InvariantCultureIgnoreCase))
				{
					continue;
				}

				string userId = live.Sender;
				LiveDataPerDayAtta jobUserTotal;

				if (!_data.ContainsKey(userId))
				{
					jobUserTotal = new LiveDataPerDayAtta(_filter);
					_data[userId] = jobUserTotal;
				}
				else
				{
					jobUserTotal = _data[userId];
				}

				jobUserTotal.Add(live);
			}
		}

		public DlpDateBasedData GetResult()
		{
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
					// A category's series for this user is created only when a merged row of that
					// category exists.
					accUsr = new DlpDateBasedValue.AccumulationList();
					tmpData[userId] = accUsr;
				}

				foreach (DBSchema.DLPLiveAttaView live in usrEntry.Value.GetResult())
				{
					DateTime day = live.Date.DateTime;
					if (catID != null && !string.Equals(catID, live.CategoryID, StringComparison.InvariantCultureIgnoreCase))
					{
						continue;
					}

					DlpDateBasedValue.Accumulation accCat;
					if (accUsr.ContainsKey(live.CategoryID))
					{
						accCat = accUsr[live.CategoryID];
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

						accUsr[live.CategoryID] = accCat;
					}

					_filter.SE.GetData(live, out long v);
					accCat.Add(day, v);
				}
			}

			return new DlpDateBasedData(_filter.MetricName, tmpData);
		}
	}

	public class TopNLiveData : LiveData, ILiveData
	{
		private readonly DlpFilterLiveTopN _filter;
		/// <summary>
		/// Holds one merged row per Sender over the whole input, with no split by day. The first
		/// row seen is the target, and every later row from that sender is folded into it.
		/// </summary>
		private readonly Dictionary<string, DBSchema.DLPLive> _data = new Dictionary<string, DBSchema.DLPLive>();

		public TopNLiveData(DlpFilterLiveTopN filter)
			: base(filter.SE)
		{
			_filter = filter;
		}

		public void Add(SellenorDBCollection<DBSchema.DLPLive> col)
		{
			foreach (DBSchema.DLPLive live in col)
			{
				string userId = live.Sender;

				if (!_data.ContainsKey(userId))
				{
					_data[userId] = live;
					// Passing the row as both arguments returns at once, so a sender with a single
					// row keeps its values as read.
					AddToTgt(live, live);
				}
				else
				{
					DBSchema.DLPLive tgt = _data[userId];

					AddToTgt(tgt, live);
				}
			}
		}

		public IEnumerable<DlpUser.TopN> GetResult()
		{
			SellenorRFLSchemaElement se = _filter.SE;
			List<DlpUser.TopN> all = new List<DlpUser.TopN>();

			foreach (var usrEntry in _data)
			{
				string userId = usrEntry.Key;
				DBSchema.DLPLive live = usrEntry.Value;

				se.GetData(live, out long v);
				DlpUser.TopN ent = new DlpUser.TopN()
				{
					DisplayName = userId,
					Identifier = userId,
					Value = v
				};
				all.Add(ent);
			}

			// Sorts by Value from high to low. List.Sort is not stable, so users with equal values
			// may come out in any order. For example, values 5, 12 and 7 with Count 2 give 12,
			// then 7.
			all.Sort((e1, e2) => e2.Value.CompareTo(e1.Value));
			// Count.Value throws InvalidOperationException if Count is null. Take yields all
			// entries when Count exceeds their number and none when Count is zero or negative.
			return all.Take(_filter.Count.Value);
		}
	}

	public class TopNLiveDataAtta : LiveData, ILiveDataAtta
	{
		private readonly DlpFilterLiveTopN _filter;
		/// <summary>
		/// Keyed by Sender only, so with a null CategoryName, rows of all of one sender's
		/// categories are folded into one row. That row keeps the CategoryID of its first row.
		/// </summary>
		private readonly Dictionary<string, DBSchema.DLPLiveAttaView> _data = new Dictionary<string, DBSchema.DLPLiveAttaView>();

		public TopNLiveDataAtta(DlpFilterLiveTopN filter)
			: base(filter.SE)
		{
			_filter = filter;
		}

		public void Add(SellenorDBCollection<DBSchema.DLPLiveAttaView> col)
		{
			foreach (DBSchema.DLPLiveAttaView live in col)
			{
				if (_filter.CategoryName != null && !string.Equals(live.CategoryID, _filter.CategoryName, StringComparison.InvariantCultureIgnoreCase))
				{
					continue;
				}

				string userId = live.Sender;

				if (!_data.ContainsKey(userId))
				{
					_data[userId] = live;
					AddToTgt(live, live);
				}
				else
				{
					DBSchema.DLPLiveAttaView tgt = _data[userId];

					AddToTgt(tgt, live);
				}
			}
		}

		public IEnumerable<DlpUser.TopN> GetResult()
		{
			SellenorRFLSchemaElement se = _filter.SE;

			List<DlpUser.TopN> all = new List<DlpUser.TopN>();
			foreach (var usrEntry in _data)
			{
				string userId = usrEntry.Key;
				DBSchema.DLPLiveAttaView live = usrEntry.Value;
				// As in the other filters, a null CategoryName here matches rows of every
				// category.
				if (_filter.CategoryName != null && !string.Equals(_filter.CategoryName, live.CategoryID, StringComparison.InvariantCultureIgnoreCase))
				{
					continue;
				}

				se.GetData(live, out long v);
				DlpUser.TopN ent = new DlpUser.TopN()
				{
					DisplayName = userId,
					Identifier = userId,
					Value = v
				};
				all.Add(ent);
			}

			all.Sort((e1, e2) => e2.Value.CompareTo(e1.Value));
			return all.Take(_filter.Count.Value);
		}
	}
}
