/*
 * Wraps a TimeSpan as a value that does not change: the field is set only in the constructors, and
 * every operation returns a new instance. TryParse reads text of the form
 * [-][days#]hh:mm:ss[.fff], which is the form AsString writes, so its output parses back to the
 * same value to the millisecond. The comparison operators treat null as smaller than any instance.
 * The implicit conversion lets a SellenorDuration be used wherever a TimeSpan is expected, as
 * SellenorDateTime does for addition.
 */
namespace MelvoRa.Cymerel
{
    using System;
    using System.Diagnostics;
    using System.Text.RegularExpressions;

    [DebuggerDisplay("{ToString(),nq}")]
    public class SellenorDuration
    {
        public SellenorDuration()
        {
            _impl = new TimeSpan(0);
        }

        public SellenorDuration(TimeSpan other)
        {
            _impl = new TimeSpan(other.Ticks);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static SellenorDuration Zero
        {
            get { return new SellenorDuration(); }
        }

        /// <summary>
        /// Null or empty text gives false with dur null. Group 1 holds the sign and group 3 the
        /// optional days before '#'. Group 4 holds the hours with two or more digits, groups 5 and
        /// 6 the minutes and seconds, and group 8 the optional three millisecond digits.
        /// </summary>
        public static Boolean TryParse(String str, out SellenorDuration dur)
        {
            if (String.IsNullOrEmpty(str))
            {
                dur = null;
                return false;
            }

            const String pattern = "^([-]?)(([0-9]+)[#])?([0-9]{2,})[:]([0-9]{2})[:]([0-9]{2})([.]([0-9]{3}))?$";
            var match = Regex.Match(str, pattern);
            if (!match.Success)
            {
                dur = null;
                return false;
            }

            var matchGroups = match.Groups;

            var ts = new TimeSpan(0);
            // Groups 4 to 6 are always filled on a match, so only the day and millisecond checks
            // can skip. Minutes and seconds are not range-checked, so 00:75:00 gives 75 minutes.
            if (!String.IsNullOrEmpty(matchGroups[3].Value))
            {
                var days = Int32.Parse(matchGroups[3].Value);
                ts += TimeSpan.FromDays(days);
            }

            if (!String.IsNullOrEmpty(matchGroups[4].Value))
            {
                // The hour group has no upper digit limit. A run too large for Int32 makes
                // Int32.Parse throw OverflowException instead of returning false.
                var hours = Int32.Parse(matchGroups[4].Value);
                ts += TimeSpan.FromHours(hours);
            }

            if (!String.IsNullOrEmpty(matchGroups[5].Value))
            {
                var minutes = Int32.Parse(matchGroups[5].Value);
                ts += TimeSpan.FromMinutes(minutes);
            }

            if (!String.IsNullOrEmpty(matchGroups[6].Value))
            {
                var seconds = Int32.Parse(matchGroups[6].Value);
                ts += TimeSpan.FromSeconds(seconds);
            }

            if (!String.IsNullOrEmpty(matchGroups[8].Value))
            {
                var milliseconds = Int32.Parse(matchGroups[8].Value);
                ts += TimeSpan.FromMilliseconds(milliseconds);
            }

            // The sign applies to the whole sum, so -1#02:30:00.500 becomes minus one day, two
            // hours, thirty minutes and half a second.
            if (!String.IsNullOrEmpty(matchGroups[1].Value))
            {
                ts = ts.Negate();
            }

            dur = new SellenorDuration(ts);

            return true;
        }

        public static SellenorDuration operator +(SellenorDuration d1, SellenorDuration d2)
        {
            return new SellenorDuration(new TimeSpan(d1.Ticks + d2.Ticks));
        }

        public static SellenorDuration operator -(SellenorDuration d1, SellenorDuration d2)
        {
            return new SellenorDuration(new TimeSpan(d1.Ticks - d2.Ticks));
        }

        public SellenorDuration Negate()
        {
            return new SellenorDuration(_impl.Negate());
        }

        /// <summary>
        /// Unlike SellenorDateTime.Parse, text that TryParse rejects gives a zero duration instead
        /// of an exception.
        /// </summary>
        public static SellenorDuration Parse(String str)
        {
            SellenorDuration duration;
            if (TryParse(str, out duration))
                return duration;
            else
                return new SellenorDuration();
        }

        public static SellenorDuration FromDays(Double days)
        {
            return new SellenorDuration(TimeSpan.FromDays(days));
        }

        public static SellenorDuration FromHours(Double hours)
        {
            return new SellenorDuration(TimeSpan.FromHours(hours));
        }

        public static SellenorDuration FromMinutes(Double minutes)
        {
            return new SellenorDuration(TimeSpan.FromMinutes(minutes));
        }

        public static SellenorDuration FromSeconds(Double seconds)
        {
            return new SellenorDuration(TimeSpan.FromSeconds(seconds));
        }

        public static SellenorDuration FromMilliseconds(Double milliseconds)
        {
            return new SellenorDuration(TimeSpan.FromMilliseconds(milliseconds));
        }

        /// <summary>
        /// Days through Seconds are the TimeSpan's components, not totals, and they carry the
        /// span's sign. For example, 26 hours gives Days 1 and Hours 2.
        /// </summary>
        public Int32 Days
        {
            get { return _impl.Days; }
        }

        public Int32 Hours
        {
            get { return _impl.Hours; }
        }

        public Int32 Milliseconds
        {
            get { return _impl.Milliseconds; }
        }

        public Int32 Minutes
        {
            get { return _impl.Minutes; }
        }

        public Int32 Seconds
        {
            get { return _impl.Seconds; }
        }

        public Int64 Ticks
        {
            get { return _impl.Ticks; }
        }

        public Double TotalDays
        {
            get { return _impl.TotalDays; }
        }

        public Double TotalHours
        {
            get { return _impl.TotalHours; }
        }

        public Double TotalMilliseconds
        {
            get { return _impl.TotalMilliseconds; }
        }

        public Double TotalMinutes
        {
            get { return _impl.TotalMinutes; }
        }

        public Double TotalSeconds
        {
            get { return _impl.TotalSeconds; }
        }

        public override String ToString()
        {
            return AsString();
        }

        /// <summary>
        /// All components are negative for a negative span, so each is negated after one leading
        /// minus is written. Without withDays, the days fold into the hours, so one day and two
        /// hours prints 26:00:00.000. With withDays it prints 1#02:00:00.000, and the day part is
        /// left out when it is zero. Hours print with at least two digits, which is what TryParse
        /// requires.
        /// </summary>
        public static String AsString(TimeSpan ts, Boolean withMillis = true, Boolean withDays = false)
        {
            var days = ts.Days;
            var hours = ts.Hours;
            var minutes = ts.Minutes;
            var seconds = ts.Seconds;
            var millis = ts.Milliseconds;
            var str = String.Empty;

            if (ts < TimeSpan.Zero)
            {
                str += "-";
                days = -days;
                hours = -hours;
                minutes = -minutes;
                seconds = -seconds;
                millis = -millis;
            }

            if (withDays)
            {
                if (days != 0) str += String.Format("{0:0}#", days);
            }
            else
                hours = hours + 24 * days;
            str += String.Format("{0:00}", hours);
            str += String.Format(":{0:00}", minutes);
            str += String.Format(":{0:00}", seconds);
            if (withMillis)
                str += String.Format(".{0:000}", millis);

            return str;
        }

        public String AsString(Boolean withMillis = true, Boolean withDays = false)
        {
            return AsString(_impl, withMillis, withDays);
        }

        public static implicit operator TimeSpan(SellenorDuration me)
        {
            return new TimeSpan(me._impl.Ticks);
        }

        /// <summary>
        /// A null right side gives false, even when the left side is null too; a null left side
        /// against an instance gives true.
        /// </summary>
        public static Boolean operator <(SellenorDuration left, SellenorDuration right)
        {
            if ((Object)right == null) return false;
            if ((Object)left == null) return true;

            return left._impl < right._impl;
        }

        /// <summary>
        /// Defined as not greater, so two nulls give true, and so does a null left side against an
        /// instance.
        /// </summary>
        public static Boolean operator <=(SellenorDuration left, SellenorDuration right)
        {
            return !(left > right);
        }

        /// <summary>
        /// The same reference, including two nulls, is equal. Otherwise a single null gives false
        /// before the values are compared.
        /// </summary>
        public static Boolean operator ==(SellenorDuration left, SellenorDuration right)
        {
            if ((Object)left == (Object)right)
                return true;

            if ((Object)left == null || (Object)right == null)
                return false;

            return left._impl == right._impl;
        }

        public static Boolean operator !=(SellenorDuration left, SellenorDuration right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Defined as not less, so two nulls give true.
        /// </summary>
        public static Boolean operator >=(SellenorDuration left, SellenorDuration right)
        {
            return !(left < right);
        }

        /// <summary>
        /// A null left side gives false, so null &gt; null is false; a null right side against an
        /// instance gives true.
        /// </summary>
        public static Boolean operator >(SellenorDuration left, SellenorDuration right)
        {
            if ((Object)left == null) return false;
            if ((Object)right == null) return true;

            return left._impl > right._impl;
        }

        public override Int32 GetHashCode()
        {
            return _impl.GetHashCode();
        }

        /// <summary>
        /// Requires the exact runtime type and compares the TimeSpan values, in line with
        /// GetHashCode.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            if (obj == null)
                return false;
            if ((Object)this == obj)
                return true;
            if (obj.GetType() != typeof(SellenorDuration))
                return false;

            return _impl.Equals(((SellenorDuration)obj)._impl);
        }

        private TimeSpan _impl;
    }
}
