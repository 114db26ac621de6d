/*
 * Wraps a DateTime and returns new instances from its conversion and arithmetic members; only
 * ResetToStartOfWeek changes an instance in place. The DateTime constructor keeps a Local or Utc
 * Kind and relabels an Unspecified input, as UTC by default or as local when asLocal is set,
 * through ResetToUTC or ResetToLocal. The year-month-day constructor leaves the Kind Unspecified,
 * and so do MinValue and the parameterless constructor; IsLocalTime reports that Kind as local.
 * Equality, hashing and ordering normalize both sides with ResetToUTC, so a Local and a Utc value
 * for the same instant compare equal. A fixed sentinel tick count marks an invalid value, which
 * the conversions copy unchanged and the operators treat as a special case.
 */
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace MelvoRa.Cymerel
{
    using System;

    [DebuggerDisplay("{_impl.ToString(),nq} {IsLocalTime?\"(Local)\":\"(UTC)\",nq}")]
    public partial class SellenorDateTime
    {
        /// <summary>
        /// The wrapped value; its Kind decides IsLocalTime and how ResetToUTC normalizes it for
        /// comparisons.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Collapsed)]
        private DateTime _impl;

        /// <summary>
        /// Sentinel for invalid values, parsed with Unspecified Kind. IsInvalid and ResetToUTC
        /// compare only its tick count, so the sentinel is recognized whatever Kind it carries. It
        /// must stay declared above InvalidDateTime: static initializers run in textual order, and
        /// that instance's constructor reads it through ResetToUTC.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static readonly DateTime InvalidDateTimeNoZone = DateTime.Parse("4501-01-01T00:00:00");

        /// <summary>
        /// Shared instance that TryParse hands out on failure. It is built with asLocal false, so
        /// ResetToUTC gives it the sentinel ticks with Utc Kind.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static readonly SellenorDateTime InvalidDateTime = new SellenorDateTime(
            InvalidDateTimeNoZone,
            asLocal: false);

		/// <summary>
		/// Built by the year-month-day constructor, so its Kind is Unspecified; the parameterless
		/// constructor copies its value.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static readonly SellenorDateTime MinValue = new SellenorDateTime(1970, 1, 1);

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static readonly Int32[,] MonthDays = new Int32[,]
        {
            { 0, 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 },
            { 0, 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 }
        };

        public SellenorDateTime()
        {
            _impl = MinValue._impl;
        }

        public SellenorDateTime(SellenorDateTime other)
        {
            _impl = new DateTime(other._impl.Ticks, other._impl.Kind);
        }

        /// <summary>
        /// Leaves the Kind Unspecified. IsLocalTime then reports true, while ResetToUTC treats the
        /// value as UTC in comparisons.
        /// </summary>
        public SellenorDateTime(Int32 year, Int32 month, Int32 day)
        {
            _impl = new System.DateTime(year, month, day);
        }

        /// <summary>
        /// A Local or Utc input keeps its Kind, and asLocal is ignored for it; only an Unspecified
        /// input is relabeled. Both reset helpers normally keep the clock reading and change only
        /// the Kind.
        /// </summary>
        public SellenorDateTime(DateTime other, Boolean asLocal = false)
        {
            _impl = new DateTime(other.Ticks, other.Kind);
            if (_impl.Kind == DateTimeKind.Unspecified)
            {
                _impl = asLocal 
                    ? ResetToLocal(_impl) 
                    : ResetToUTC(_impl);
            }
        }

        public SellenorDateTime(Int64 ticks, Boolean asLocal = false)
        {
            _impl = new System.DateTime(ticks, asLocal ? DateTimeKind.Local : DateTimeKind.Utc);
        }

        public SellenorDateTime(Int32 year, Int32 month, Int32 day, Int32 hour, Int32 minute, Int32 second, Int32 millisecond, Boolean aslocal = false)
        {
            _impl = new System.DateTime(year, month, day, hour, minute, second, millisecond, aslocal ? DateTimeKind.Local : DateTimeKind.Utc);
        }

        /// <summary>
        /// Compares the day with DaysPerMonth for this month and year. For example, day 29 of month
        /// 2 in a leap year gives true, and day 28 in that year gives false.
        /// </summary>
        public Boolean IsLastDayOfMonth
        {
            get { return (_impl.Day == DaysPerMonth(_impl.Month, IsLeapYear(_impl.Year))); }
        }

        /// <summary>
        /// Any Kind other than Utc counts as local, including the Unspecified Kind left by the
        /// year-month-day constructor.
        /// </summary>
        public Boolean IsLocalTime
        {
            get { return _impl.Kind != DateTimeKind.Utc; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsUtcTime
        {
            get { return !IsLocalTime; }
        }

        public Boolean IsInvalid
        {
            get { return _impl.Ticks == InvalidDateTimeNoZone.Ticks; }
        }

        public SellenorDuration TimeOfDay
        {
            get { return new SellenorDuration(_impl.TimeOfDay); }
        }

        /// <summary>
        /// Uses the System.DayOfWeek numbering, Sunday 0 to Saturday 6; GetFirstDayOfWeek and
        /// ResetToStartOfWeek compare against these integers.
        /// </summary>
        public Int32 DayOfWeek
        {
            get { return (Int32)_impl.DayOfWeek; }
        }

        public Int32 Millisecond
        {
            get { return _impl.Millisecond; }
        }

        public Int32 Second
        {
            get { return _impl.Second; }
        }

        public Int32 Minute
        {
            get { return _impl.Minute; }
        }

        public Int32 Hour
        {
            get { return _impl.Hour; }
        }

        public Int32 Day
        {
            get { return _impl.Day; }
        }

        public Int32 Month
        {
            get { return _impl.Month; }
        }

        public Int32 Year
        {
            get { return _impl.Year; }
        }

        /// <summary>
        /// Rebuilds the same time of day on the month's last day and keeps the Kind. For example,
        /// day 10 of month 4 at 08:15 gives day 30 at 08:15.
        /// </summary>
        public SellenorDateTime LastDayOfMonth
        {
            get
            {
                var lastDay = DaysPerMonth(_impl.Month, DateTime.IsLeapYear(_impl.Year));
                return new SellenorDateTime(
                    new DateTime(_impl.Year, _impl.Month, lastDay, _impl.Hour, _impl.Minute, _impl.Second, _impl.Millisecond, _impl.Kind),
                    asLocal: IsLocalTime);
            }
        }

        /// <summary>
        /// Truncates rather than rounds, so 12:00:05.999 becomes 12:00:05.000. Ticks below a
        /// millisecond are dropped as well, because the value is rebuilt from whole fields.
        /// </summary>
        public SellenorDateTime StrippedMilliSeconds
        {
            get
            {
                return new SellenorDateTime(
                    new DateTime(_impl.Year, _impl.Month, _impl.Day, _impl.Hour, _impl.Minute, _impl.Second, 0, _impl.Kind),
                    asLocal: IsLocalTime);
            }
        }

        /// <summary>
        /// Gives midnight of the same day in the stored Kind; no zone conversion happens.
        /// </summary>
        public SellenorDateTime Date
        {
            get
            {
                return new SellenorDateTime(_impl.Date, asLocal: IsLocalTime);
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static SellenorDateTime Today
        {
            get { return new SellenorDateTime(DateTime.Today, asLocal: true); }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static SellenorDateTime Now
        {
            get { return new SellenorDateTime(DateTime.Now, asLocal: true); }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static SellenorDateTime UtcNow
        {
            get { return new SellenorDateTime(DateTime.UtcNow, asLocal: false); }
        }

		/// <summary>
		/// Fixed to Monday whatever the culture. ResetToStartOfWeek uses it, while
		/// GetFirstDayOfWeek takes the culture's or the caller's first day.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static Int32 StartOfWeek
		{
			get { return (Int32)System.DayOfWeek.Monday; }
		}

		/// <summary>
		/// ToLocalTime treats an Unspecified value as UTC. The invalid sentinel is copied instead
		/// of converted, so a zone shift cannot move its ticks away from the value IsInvalid looks
		/// for.
		/// </summary>
		public SellenorDateTime AsLOCAL()
        {
            if (!IsInvalid)
                return new SellenorDateTime(_impl.ToLocalTime(), asLocal: true);
            else
                return new SellenorDateTime(this);
        }

        /// <summary>
        /// ToUniversalTime treats an Unspecified value as local time, the opposite assumption to
        /// AsLOCAL. The result already has Utc Kind, so the constructor keeps it as it is.
        /// </summary>
        public SellenorDateTime AsUTC()
        {
            if (!IsInvalid)
                return new SellenorDateTime(_impl.ToUniversalTime());
            else
                return new SellenorDateTime(this);
        }

        /// <summary>
        /// Formats with the round-trip pattern and parses the text back. Text carrying Z or an
        /// offset parses into local time with Local Kind. An Unspecified value round-trips without
        /// a suffix and is then relabeled UTC by the constructor.
        /// </summary>
        public SellenorDateTime AsIso8601()
        {
            if (!IsInvalid)
                return new SellenorDateTime(DateTime.Parse(_impl.ToString("O", CultureInfo.InvariantCulture)));
            else
                return new SellenorDateTime(this);
        }

        /// <summary>
        /// Every Add method passes IsLocalTime, so a Local or Utc Kind is kept. An Unspecified
        /// value comes back relabeled Local through ResetToLocal.
        /// </summary>
        public SellenorDateTime AddTicks(Int32 value)
        {
            return new SellenorDateTime(_impl.AddTicks(value), IsLocalTime);
        }

        public SellenorDateTime AddMilliseconds(Int32 value)
        {
            return new SellenorDateTime(_impl.AddMilliseconds(value), IsLocalTime);
        }

        public SellenorDateTime AddSeconds(Int32 value)
        {
            return new SellenorDateTime(_impl.AddSeconds(value), IsLocalTime);
        }

        public SellenorDateTime AddMinutes(Int32 value)
        {
            return new SellenorDateTime(_impl.AddMinutes(value), IsLocalTime);
        }

        public SellenorDateTime AddHours(Int32 value)
        {
            return new SellenorDateTime(_impl.AddHours(value), IsLocalTime);
        }

        public SellenorDateTime AddDays(Int32 value)
        {
            return new SellenorDateTime(_impl.AddDays(value), IsLocalTime);
        }

        /// <summary>
        /// DateTime.AddMonths clamps to the target month's length. For example, day 31 of month 1
        /// plus one month gives the last day of month 2.
        /// </summary>
        public SellenorDateTime AddMonths(Int32 value)
        {
            return new SellenorDateTime(_impl.AddMonths(value), IsLocalTime);
        }

        public SellenorDateTime AddYears(Int32 value)
        {
            return new SellenorDateTime(_impl.AddYears(value), IsLocalTime);
        }

        /// <summary>
        /// On failure, date is the shared InvalidDateTime instance, not a copy. Parsing uses the
        /// current culture, and text with a zone suffix yields a Local result that asLocal does not
        /// change.
        /// </summary>
        public static Boolean TryParse(String value, out SellenorDateTime date, Boolean asLocal)
        {
            DateTime result;
            if (!DateTime.TryParse(value, out result))
            {
                date = InvalidDateTime;
                return false;
            }

            date = new SellenorDateTime(result, asLocal);
            return true;
        }

        /// <summary>
        /// Unlike TryParse, bad input throws FormatException from DateTime.Parse instead of
        /// producing the invalid sentinel.
        /// </summary>
        public static SellenorDateTime Parse(String str, Boolean asLocal)
        {
            return new SellenorDateTime(DateTime.Parse(str), asLocal);
        }

        public String ToShortDateString()
        {
            return _impl.ToShortDateString();
        }

        public String ToShortTimeString()
        {
            return _impl.ToShortTimeString();
        }

        /// <summary>
        /// With the defaults this gives local time to the millisecond in the form
        /// yyyy-MM-ddTHH:mm:ss.fff; ToString uses this form.
        /// </summary>
        public String AsString(Boolean includeMilliseconds = true, Boolean dateAsLocal = true)
        {
            return AsStringInternal(_impl, false, includeMilliseconds, dateAsLocal);
        }

        public String AsString(Boolean dateOnly, Boolean includeMilliseconds, Boolean dateAsLocal)
        {
            return AsStringInternal(_impl, dateOnly, includeMilliseconds, dateAsLocal);
        }

        /// <summary>
        /// Formats the stored clock reading as it is, with no conversion to local time or UTC,
        /// unlike AsString.
        /// </summary>
        public String AsADOString()
        {
            return AsFormattedString("yyyy-MM-dd HH:mm:ss");
        }

        public String AsFormattedString(String format)
        {
            return _impl.ToString(format);
        }

        public override String ToString()
        {
            return AsString();
        }

        public static SellenorDateTime GetFirstDayOfWeek(SellenorDateTime dayInWeek)
        {
            var defaultCultureInfo = CultureInfo.CurrentCulture;
            return GetFirstDayOfWeek(dayInWeek, defaultCultureInfo);
        }

        public static SellenorDateTime GetFirstDayOfWeek(SellenorDateTime dayInWeek, CultureInfo cultureInfo)
        {
            return GetFirstDayOfWeek(dayInWeek, (Int32)cultureInfo.DateTimeFormat.FirstDayOfWeek);
        }

        /// <summary>
        /// Accepts only 0 to 6. Walks back one day at a time from midnight of dayInWeek, taking at
        /// most six steps; for example, a Thursday (4) with firstDayOfWeek Monday (1) goes back
        /// three days. The result is a new instance at midnight.
        /// </summary>
        public static SellenorDateTime GetFirstDayOfWeek(SellenorDateTime dayInWeek, Int32 firstDayOfWeek)
        {
            if (!Enum.IsDefined(typeof(DayOfWeek), firstDayOfWeek)) throw new ArgumentException($"Value for first day of week '{firstDayOfWeek}' is out of range!");

            var firstDayInWeek = dayInWeek.Date;
            while (firstDayInWeek.DayOfWeek != firstDayOfWeek)
                firstDayInWeek = firstDayInWeek.AddDays(-1);

            return firstDayInWeek;
        }

        /// <summary>
        /// Changes this instance in place and keeps its time of day, unlike GetFirstDayOfWeek. The
        /// loop ends within six steps because StartOfWeek is a valid day number.
        /// </summary>
        public void ResetToStartOfWeek()
        {
            while (DayOfWeek != StartOfWeek)
                _impl = _impl.AddDays(-1);
        }

        public static Boolean IsLeapYear(Int32 year)
        {
            return DateTime.IsLeapYear(year);
        }

        /// <summary>
        /// The leap flag decides February. For every other month, the year passed to DaysInMonth
        /// does not change the result.
        /// </summary>
        private static Int32 DaysPerMonth(Int32 month, Boolean leapYear)
        {
            return month == 2 ? (leapYear ? 29 : 28) : DateTime.DaysInMonth(2001, month);
        }

        /// <summary>
        /// null == left goes through the overloaded == below, which casts to Object. A null sorts
        /// before any instance, and two invalid values are not less than each other. Other pairs
        /// compare after ResetToUTC, so the Kind does not affect the order.
        /// </summary>
        public static Boolean operator <(SellenorDateTime left, SellenorDateTime right)
        {
            if (null == left && null == right)
                return false;
            if (null == left && null != right)
                return true;
            if (null != left && null == right)
                return false;

            if (left.IsInvalid && right.IsInvalid)
                return false;

            return ResetToUTC(left._impl) < ResetToUTC(right._impl);
        }

        /// <summary>
        /// Two nulls give true, and a null left side gives true. Two invalid values give false; all
        /// other pairs compare after ResetToUTC.
        /// </summary>
        public static Boolean operator <=(SellenorDateTime left, SellenorDateTime right)
        {
            if (null == left && null == right)
                return true;
            if (null == left && null != right)
                return true;
            if (null != left && null == right)
                return false;

            if (left.IsInvalid && right.IsInvalid)
                return false;

            return ResetToUTC(left._impl) <= ResetToUTC(right._impl);
        }

        /// <summary>
        /// Casts to Object so the null checks compare references instead of calling this operator
        /// again. Two invalid values are equal whatever their Kind. Other values are equal when
        /// they mark the same instant after ResetToUTC; for example, 10:00 Utc equals the Local
        /// value that ToLocalTime gives for it.
        /// </summary>
        public static Boolean operator ==(SellenorDateTime left, SellenorDateTime right)
        {
            if ((Object)left == null && (Object)right == null)
                return true;
            if ((Object)left == null && (Object)right != null)
                return false;
            if ((Object)left != null && (Object)right == null)
                return false;

            if (left.IsInvalid && right.IsInvalid)
                return true;

            return ResetToUTC(left._impl) == ResetToUTC(right._impl);
        }

        public static Boolean operator !=(SellenorDateTime left, SellenorDateTime right)
        {
            if ((Object)left == null && (Object)right == null)
                return false;
            if ((Object)left == null && (Object)right != null)
                return true;
            if ((Object)left != null && (Object)right == null)
                return true;

            if (left.IsInvalid && right.IsInvalid)
                return false;

            return ResetToUTC(left._impl) != ResetToUTC(right._impl);
        }

        /// <summary>
        /// A null right side gives true, and a null left side against an instance gives false. Two
        /// invalid values give false.
        /// </summary>
        public static Boolean operator >=(SellenorDateTime left, SellenorDateTime right)
        {
            if (null == left && null == right)
                return true;
            if (null == left && null != right)
                return false;
            if (null != left && null == right)
                return true;

            if (left.IsInvalid && right.IsInvalid)
                return false;

            return ResetToUTC(left._impl) >= ResetToUTC(right._impl);
        }

        public static Boolean operator >(SellenorDateTime left, SellenorDateTime right)
        {
            if (null == left && null == right)
                return false;
            if (null == left && null != right)
                return false;
            if (null != left && null == right)
                return true;

            if (left.IsInvalid && right.IsInvalid)
                return false;

            return ResetToUTC(left._impl) > ResetToUTC(right._impl);
        }

        /// <summary>
        /// Hashes the UTC-normalized value, so the hash agrees with Equals across Kinds.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return ResetToUTC(_impl).GetHashCode();
        }

        /// <summary>
        /// Requires the exact runtime type, so an instance of a derived type never equals one of
        /// this type. There is no invalid special case here, but ResetToUTC maps the sentinel to
        /// one fixed Utc value, so two invalid values still compare equal.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            if (obj == null)
                return false;
            if ((Object)this == obj)
                return true;
            if (obj.GetType() != typeof(SellenorDateTime))
                return false;

            return ResetToUTC(_impl).Equals(ResetToUTC(((SellenorDateTime)obj)._impl));
        }

        /// <summary>
        /// With ignoreMilliseconds set, both sides are truncated to whole seconds first, so
        /// 12:00:05.100 and 12:00:05.900 match. In that branch, comp must not be null.
        /// </summary>
        public Boolean IsEqual(SellenorDateTime comp, Boolean ignoreMilliseconds)
        {
            if (!ignoreMilliseconds)
                return Equals(comp);
            else
                return StrippedMilliSeconds.Equals(comp.StrippedMilliSeconds);
        }

        /// <summary>
        /// DateTime addition keeps the left operand's Kind. The constructor then relabels only an
        /// Unspecified result, as UTC because asLocal defaults to false.
        /// </summary>
        public static SellenorDateTime operator +(SellenorDateTime me, SellenorDuration dur)
        {
            return new SellenorDateTime(me._impl + (TimeSpan)dur);
        }

        public static SellenorDateTime operator -(SellenorDateTime me, SellenorDuration dur)
        {
            return new SellenorDateTime(me._impl - (TimeSpan)dur);
        }

        /// <summary>
        /// Subtracts raw ticks without normalizing the Kind, so a Local and a Utc operand are
        /// differenced by their stored clock readings.
        /// </summary>
        public static SellenorDuration operator -(SellenorDateTime me, SellenorDateTime other)
        {
            return new SellenorDuration(me._impl - other._impl);
        }

        /// <summary>
        /// Converts before formatting: ToLocalTime treats an Unspecified date as UTC, and
        /// ToUniversalTime treats it as local. The pattern grows from yyyy-MM-dd to
        /// yyyy-MM-ddTHH:mm:ss and then to yyyy-MM-ddTHH:mm:ss.fff. No zone suffix is written, so
        /// the reader must know which zone dateAsLocal chose.
        /// </summary>
        private static String AsStringInternal(DateTime date, Boolean dateOnly, Boolean includeMs, Boolean dateAsLocal)
        {
            var outputLocal = dateAsLocal ? date.ToLocalTime() : date.ToUniversalTime();

            var strFormat = "yyyy-MM-dd";
            if (!dateOnly)
            {
                strFormat += "THH:mm:ss";
                if (includeMs)
                    strFormat += ".fff";
            }

            return outputLocal.ToString(strFormat);
        }

        public static String AsString(DateTime date, Boolean includeMilliseconds = true, Boolean dateAsLocal = true)
        {
            return AsStringInternal(date, false, includeMilliseconds, dateAsLocal);
        }

        /// <summary>
        /// Treats an Unspecified input as local: ToUniversalTime converts it, and ToLocalTime
        /// converts it back and marks it Local. A Utc input is converted to local time, and a Local
        /// input keeps its reading.
        /// </summary>
        public static DateTime ResetToLocal(DateTime date)
        {
            return date.ToUniversalTime().ToLocalTime();
        }

        /// <summary>
        /// Treats an Unspecified input as UTC and converts a Local one to UTC; the result has Utc
        /// Kind. The sentinel is handled first, so it keeps its ticks instead of being shifted by
        /// the local offset.
        /// </summary>
        public static DateTime ResetToUTC(DateTime date)
        {
            if (date.Ticks == InvalidDateTimeNoZone.Ticks)
                return new DateTime(InvalidDateTimeNoZone.Ticks, DateTimeKind.Utc);
            else
                return date.ToLocalTime().ToUniversalTime();
        }

        /// <summary>
        /// The DateTime constructor keeps the ticks, so this only compares the tick count with the
        /// sentinel's.
        /// </summary>
        public static Boolean IsInvalidDateTime(DateTime date)
        {
            return new SellenorDateTime(date).IsInvalid;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public DateTime DateTime
        {
            get
            {
                return new DateTime(_impl.Ticks, _impl.Kind);
            }
        }

		/// <summary>
		/// Drops the Kind so that TimeZoneInfo.GetUtcOffset reads the clock reading as time in the
		/// requested zone, instead of converting from local time or UTC first.
		/// </summary>
		public DateTime ForDateTimeConversion()
		{
			return new DateTime(_impl.Ticks, DateTimeKind.Unspecified);
		}

		/// <summary>
		/// Reads the clock reading of date as time in the named zone and subtracts that zone's
		/// offset, which gives UTC. For example, 12:00 in a zone at +02:00 gives 10:00 Utc. An
		/// unknown id makes FindSystemTimeZoneById throw TimeZoneNotFoundException.
		/// </summary>
		public static SellenorDateTime FromTimezone(SellenorDateTime date, String timezone)
        {
            if (date.IsInvalid) return new SellenorDateTime(date);

            var convSrc = date.ForDateTimeConversion();
            var localOffset = TimeZoneInfo.FindSystemTimeZoneById(timezone).GetUtcOffset(convSrc);

            return new SellenorDateTime(convSrc - localOffset);
        }


        /// <summary>
        /// Adds the zone's offset to the stored clock reading and labels the result Local, although
        /// it holds the named zone's wall time. For example, 10:00 with an offset of +02:00 gives
        /// 12:00. The offset is looked up at the source reading, as in FromTimezone.
        /// </summary>
        public static SellenorDateTime ToTimezone(SellenorDateTime date, String timezone)
        {
            if (date.IsInvalid) return new SellenorDateTime(date);

            var convSource = date.ForDateTimeConversion();
            var localOffset = TimeZoneInfo.FindSystemTimeZoneById(timezone).GetUtcOffset(convSource);

            return new SellenorDateTime(convSource + localOffset, asLocal: true);
        }
    }
}
