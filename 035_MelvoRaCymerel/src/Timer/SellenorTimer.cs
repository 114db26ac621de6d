namespace MelvoRa.Cymerel.Timer
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    using Util;

    /// <summary>
    /// Collection and logic to calculate the next running time
    /// </summary>
    [DebuggerDisplay("SellenorTimer: Last={LastTime(SellenorDateTime.Now).AsLOCAL().impl_.ToString(),nq}; Next={NextTime(SellenorDateTime.Now).AsLOCAL().impl_.ToString(),nq})")]
    public class SellenorTimer : IEnumerable<string>
    {
        #region constants
        /// <summary>
        /// Separator char to combine timer items in simple database columns
        /// </summary>
        public static readonly string EntrySplitChar = ";";

        #endregion

        #region enums

        /// <summary>
        /// Flag values so a single mask can hold several days, e.g. Monday|Friday = 17. Saved
        /// weekly rules store this integer, so the bit values must not change.
        /// </summary>
        [Flags]
        public enum WeekDay
        {
            wdayEmpty = 0,
            wdayMonday = 1,
            wdayTuesday = 2,
            wdayWednesday = 4,
            wdayThursday = 8,
            wdayFriday = 16,
            wdaySaturday = 32,
            wdaySunday = 64
        }
        #endregion

        #region strings
        /// <summary>
        /// Collection of translatable strings
        /// </summary>
        public class Strings
        {
            public readonly string Monday = "MON";
            public readonly string Tuesday = "TUE";
            public readonly string Wednesday = "WED";
            public readonly string Thursday = "THU";
            public readonly string Friday = "FRI";
            public readonly string Saturday = "SAT";
            public readonly string Sunday = "SUN";
        }
        #endregion

        #region private

        /// <summary>
        /// IEnumerator impl
        /// see http://msdn.microsoft.com/en-us/library/system.collections.ienumerator.aspx
        /// </summary>
        private sealed class Enumerator : IEnumerator<string>
        {
            #region private attributes

            /// <summary>
            /// All time stamps for the Enumerator
            /// </summary>
            private SellenorTimerItem.Collection _items;

            /// <summary>
            /// Counter to iterate over current collection
            /// </summary>
            private int _index = -1;
            #endregion

            #region constructor

            /// <summary>
            /// Standard constructor
            /// </summary>
            internal Enumerator(SellenorTimerItem.Collection items)
            {
                // Copies the items so that adding to the timer while enumerating neither breaks
                // nor changes this enumeration.
                _items = new SellenorTimerItem.Collection();
                _items.AddRange(items);
            }

            #endregion

            #region IEnumerator interface

            /// <summary>
            /// Returns the current item
            /// </summary>
            public string Current { get { return GetCurrent(); } }

            /// <summary>
            /// free allocated resources
            /// </summary>
            public void Dispose()
            {
                _items = null;
            }

            object IEnumerator.Current
            {
                get
                {
                    return GetCurrent();
                }
            }

            /// <summary>
            /// Moves to next element if available, returns false
            /// if no more elements available
            /// </summary>
            public bool MoveNext()
            {
                // Starts at -1, so the first call moves to index 0; on an empty collection it
                // returns false at once.
                return ++_index < _items.Count;
            }

            /// <summary>
            /// Reset the iterator
            /// </summary>
            public void Reset()
            {
                _index = -1;
            }

            /// <summary>
            /// Implementation of Current Attribute
            /// </summary>
            private string GetCurrent()
            {
                // Reading Current before MoveNext or after the end indexes out of range and
                // throws.
                return _items[_index].AsString();
            }
            #endregion
        }

        #endregion

        #region publics

        #region attributes

        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public SellenorTimerItem.Collection Items { get; }

        #endregion

        #region methods

        /// <summary>
        /// Add an configured Timer instance
        /// </summary>
        public void AddTimerItem(SellenorTimerItem item)
        {
            Items.Add(item);
        }

        /// <summary>
        /// Returns a string expression of this instance
        /// </summary>
        /// <param name="durWithMillis">if true, the Ticks will be included</param>
        /// <param name="durWithDays">if true, the days will be included</param>
        public string AsString(bool durWithMillis = true, bool durWithDays = false)
        {
            // Each item is already ";"-joined, so EncodeCsv must quote the entries to keep the
            // item boundaries when the text is decoded in the constructor.
            return StringTools.EncodeCsv(Items.Select(item => item.AsString(durWithMillis, durWithDays)), EntrySplitChar);
        }

        /// <summary>
        /// IEnumerator Impl
        /// see http://msdn.microsoft.com/en-us/library/system.collections.ienumerator.aspx
        /// </summary>

        public IEnumerator<string> GetEnumerator()
        {
            return new Enumerator(Items);
        }

        /// <summary>
        /// see IEnumerable.GetEnumerator
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return new Enumerator(Items);
        }
        #endregion

        #region operators

        /// <summary>
        /// Compares with another object of the same type
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || typeof(SellenorTimer) != obj.GetType())
                return false;
            // GetType is compared exactly, so an instance of a derived type never equals a
            // SellenorTimer.
            return Compare(this, (SellenorTimer)obj) == 0;
        }

        public bool Equals(SellenorTimer other)
        {
            return Compare(this, other) == 0;
        }

        /// <summary>
        /// Compare methode for two timer instances
        /// </summary>
        public static int Compare(SellenorTimer self, SellenorTimer other)
        {
            if (self == null && other == null)
                return 0;
            if (self == null)
                return -1;
            if (other == null)
                return 1;
            // Equality is based on the serialized text, ignoring case; two timers with the same
            // rules in a different order are not equal.
            return string.Compare(self.AsString(), other.AsString(), true);
        }

        /// <summary>
        /// compute a hash value for the current instance
        /// </summary>
        /// <returns>hash code</returns>
        public override int GetHashCode()
        {
            // Hashes the case-sensitive text while Compare ignores case, so timers that differ
            // only in case compare equal but can hash differently.
            return AsString().GetHashCode();
        }
        #endregion

        /// <summary>
        /// Returns the date of the last execution
        /// </summary>
        /// <param name="now">the referenc time</param>
        /// <returns>the time when the timer was executed last, SellenorDateTime.InvalidDateTime in case of an error</returns>
        public SellenorDateTime LastTime(SellenorDateTime now)
        {
            // An empty timer and a timer whose rules all fail both report InvalidDateTime.
            if (Items.Count == 0)
                return SellenorDateTime.InvalidDateTime;
            SellenorDateTime lastTime = SellenorDateTime.MinValue;
            foreach (var item in Items)
            {
                if (item.Good)
                {
                    SellenorDateTime lt = item.LastTime(now);
                    // Keeps the latest last-run across all rules; items that turned !Good during
                    // an earlier search are skipped.
                    if (!(lt < lastTime))
                        lastTime = lt;
                }
            }
            // MinValue doubles as the "nothing found" marker here.
            return lastTime == SellenorDateTime.MinValue ? SellenorDateTime.InvalidDateTime : lastTime;
        }

        /// <summary>
        /// Returns the date of the next execution
        /// </summary>
        /// <param name="now">the referenc time</param>
        /// <returns>the time when the next exceution is scheduled, SellenorDateTime.InvalidDateTime in case of an error</returns>
        public SellenorDateTime NextTime(SellenorDateTime now)
        {
            if (Items.Count == 0)
                return SellenorDateTime.InvalidDateTime;
            // Starts from InvalidDateTime, so the result depends on how that value compares
            // against real times in SellenorDateTime.
            SellenorDateTime nextTime = SellenorDateTime.InvalidDateTime;
            foreach (var item in Items)
            {
                if (item.Good)
                {
                    SellenorDateTime nt = item.NextTime(now);
                    // Replaces the candidate whenever nt is not later, keeping the earliest
                    // next-run of all good rules.
                    if (!(nt > nextTime))
                        nextTime = nt;
                }
            }
            return nextTime;
        }

        public static WeekDay Everyday { get { return WeekDay.wdayMonday | WeekDay.wdayTuesday | WeekDay.wdayWednesday | WeekDay.wdayThursday | WeekDay.wdayFriday | WeekDay.wdaySaturday | WeekDay.wdaySunday; } }

        public static WeekDay Weekdays { get { return WeekDay.wdayMonday | WeekDay.wdayTuesday | WeekDay.wdayWednesday | WeekDay.wdayThursday | WeekDay.wdayFriday; } }

        public static WeekDay Weekend { get { return WeekDay.wdaySaturday | WeekDay.wdaySunday; } }

        /// <summary>
        /// Returns a new timer without any items
        /// </summary>
        public static SellenorTimer Empty { get { return new SellenorTimer(null); } }

        /// <summary>
        /// Creates a timer with a weekly repetition
        /// </summary>
        /// <param name="timeOfDayInMinutes">minutes in the day</param>
        /// <param name="maskOfDays">Mask expression for the weekday</param>
        public static SellenorTimer CreateWithWeeklyRepetition(SellenorDuration timeOfDayInMinutes, WeekDay maskOfDays)
        {
            // Builds the same field layout Init reads: type "0" (weekly), empty comment, minutes
            // of day, then the day mask as an integer. For 8:30 on Mon|Wed the entry is
            // "0;;510;5".
            var collection = new SellenorStringCollection() { { "0" + ";" + ";" + timeOfDayInMinutes.TotalMinutes + ";" + Convert.ToInt32(maskOfDays) } };
            return new SellenorTimer(StringTools.EncodeCsv(collection));
        }

        /// <summary>
        /// Initial the instance with default values
        /// </summary>
        /// <param name="data">string representation of a timer</param>
        public SellenorTimer(string data = null)
        {
            Items = new SellenorTimerItem.Collection();
            // Null or empty text yields a timer without items; LastTime and NextTime then return
            // InvalidDateTime.
            if (String.IsNullOrEmpty(data))
                return;
            var cols = StringTools.DecodeCsv(data, false);
            foreach (var col in cols)
            {
                if (col.Length == 0)
                    continue;
                Init(col);
            }
        }
        #endregion

        #region privates

        /// <summary>
        /// Initially setups the timer
        /// </summary>
        private void Init(string entry)
        {
            // Fields are type, comment, then up to four type-specific values; entries with fewer
            // than two fields are silently dropped.
            var col = StringTools.DecodeCsv(entry, true);
            if (2 > col.Count)
                return;
            // An unknown or unparsable type number falls back to a weekly rule.
            SellenorTimerItem.TimerType type = SellenorTimerItem.ParseRepetitionType(col[0]);
            string comment = col[1];
            SellenorTimerItem item = null;
            switch (type)
            {
                case SellenorTimerItem.TimerType.WeeklyRepetition:
                    // At most four trailing value fields are passed on; shorter entries pass the
                    // values they hold and Create decides whether they suffice.
                    item = SellenorTimerItemWeekly.Create(comment, col.GetRange(2, Math.Min(4, col.Count - 2)));
                    break;
                case SellenorTimerItem.TimerType.MonthlyRepetitionMonthdays:
                    item = SellenorTimerItemMonthdays.Create(comment, col.GetRange(2, Math.Min(4, col.Count - 2)));
                    break;
                case SellenorTimerItem.TimerType.MonthlyRepetitionWeekdays:
                    item = SellenorTimerItemWeekdays.Create(comment, col.GetRange(2, Math.Min(4, col.Count - 2)));
                    break;
                case SellenorTimerItem.TimerType.StartTimeAndInterval:
                    item = SellenorTimerItemStartAndInterval.Create(comment, col.GetRange(2, Math.Min(4, col.Count - 2)));
                    break;
            }
            // Create returns null when too few values are present; such entries are dropped rather
            // than failing the whole timer.
            if (item != null)
                Items.Add(item);
        }



        #endregion
    }
}
