/*
 * Builds AND-joined filter brackets over one date-time field. One factory turns a date filter into
 * a range, and the other builds a single comparison that can be guarded against the minimum and
 * maximum dates. The private constructor fixes the AND binding, so every node a factory adds must
 * hold.
 */
using System;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using static MelvoRa.Gemini.SellenorDBFilter;
using MelvoRa.Msx.Frontend.Serializing;

namespace MelvoRa.Msx.Frontend.Webclient.Commons
{
    public class DateTimeBracket : Bracket
    {
        private DateTimeBracket()
            : base(Binding.AND)
        {            
        }

        public static DateTimeBracket CreateDateTimeSpanSelector(SellenorRFLSchemaElement fieldName, DateFilter dateFilter)
        {
            var ret = new DateTimeBracket();
            // After is inclusive (GE) and Before is exclusive (LT), so the range is half-open;
            // with neither set, the bracket has no nodes.
            if (dateFilter.After.HasValue)
                ret.AddNode(F(fieldName, new SellenorDateTime(dateFilter.After.Value, false), Compare.GE));
            if (dateFilter.Before.HasValue)
                ret.AddNode(F(fieldName, new SellenorDateTime(dateFilter.Before.Value, false), Compare.LT));
            return ret;
        }

        public static DateTimeBracket CreateDateTimeBracket(SellenorRFLSchemaElement fieldName, object dateTime, Compare compare = Compare.EQ, bool checkDateSet = false)
        {
            var ret = new DateTimeBracket();
            // A field that is not a SellenorDateTime gets an empty bracket, with no node added.
            if (fieldName.Type != typeof(SellenorDateTime))
                return ret;

            // The two NE nodes drop values equal to DateTime.MinValue or DateTime.MaxValue, on top
            // of the requested comparison.
            if (checkDateSet)
            {
                ret.AddNode(F(fieldName, new SellenorDateTime(DateTime.MinValue, false), Compare.NE));
                ret.AddNode(F(fieldName, new SellenorDateTime(DateTime.MaxValue, false), Compare.NE));
            }
              
            ret.AddNode(F(fieldName, dateTime, compare));
            return ret;
        }
    }
}
