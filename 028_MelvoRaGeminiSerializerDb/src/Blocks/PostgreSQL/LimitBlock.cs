/*
 * Renders a row limit and offset as PostgreSQL LIMIT and OFFSET clauses. A value of zero or less
 * yields an empty string, so that clause is left out.
 */
using System.Diagnostics;


namespace MelvoRa.Gemini.Serializer.Db.Blocks.PostgreSQL
{
    [DebuggerDisplay("{GetType().Name,nq} {_limit <= 0?\"Unlimited\":\"to \"+_limit,nq}")]
    internal class LimitBlock
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly long _limit;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly long _offset;

        public LimitBlock(long limit, long offset)
        {
            _limit = limit;
            _offset = offset;
        }
        /// <summary>
        /// For example, limit 10 with offset 0 gives "LIMIT 10" and an empty Offset.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string Limit => _limit <= 0 ? string.Empty : "LIMIT " + _limit;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string Offset => _offset <= 0 ? string.Empty : "OFFSET " + _offset;
    }
}
