/*
 * Turns a row cap into a SQL Server TOP clause, where zero or a negative value means no cap.
 */
using System.Diagnostics;

namespace MelvoRa.Gemini.Serializer.Db.Blocks.SQLServer
{
    [DebuggerDisplay("{GetType().Name,nq} {_limit <= 0?\"Unlimited\":\"to \"+_limit,nq}")]
    internal class LimitBlock
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly long _limit;

        public LimitBlock(long limit)
        {
            _limit = limit;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string Limit
        {
            get
            {
                // A non-positive cap yields an empty string; a cap of 50 yields "TOP (50)".
                if (_limit <= 0)
                    return string.Empty;
                return $"TOP ({_limit})";
            }
        }
    }
}
