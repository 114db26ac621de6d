/*
 * Turns a row limit and offset into MariaDB LIMIT and OFFSET fragments. A value of zero or below
 * gives an empty string, so callers can join both parts without checks.
 */
#region using directives

using System.Diagnostics;

using MelvoRa.Gemini;

#endregion

namespace MelvoRa.Gemini.Serializer.Db.Blocks.MariaDB;

[DebuggerDisplay("{GetType().Name,nq} {_limit <= 0?\"Unlimited\":\"to \"+_limit,nq}")]
class LimitBlock
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly long _limit;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly long _offset;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public string Limit => _limit <= 0 ? string.Empty : "LIMIT " + _limit;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public string Offset => _offset <= 0 ? string.Empty : "OFFSET " + _offset;

    public LimitBlock(long limit, long offset)
    {
        _limit  = limit;
        _offset = offset;
    }
}
