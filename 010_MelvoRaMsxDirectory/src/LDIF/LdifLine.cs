/*
 * Carries one logical LDIF line and the physical line where it starts. The end line is kept only
 * for the debugger display, which shows "4-5" when the line was folded.
 */
using System.Diagnostics;

namespace MelvoRa.Msx.Directory.LDIF
{
    [DebuggerDisplay("{DebuggerDisplayString,nq}")]
    internal class LdifLine
    {
        readonly int _lineEnd;
        public string Line;
        public int LineNumber;

        internal LdifLine(string content, int start, int end)
        {
            Line = content;
            LineNumber = start;
            _lineEnd = end;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string DebuggerDisplayString
        {
            get
            {
                var lines = $"{LineNumber}" + (_lineEnd != LineNumber ? "-" + _lineEnd : "");
                if (string.IsNullOrEmpty(Line))
                    return $"Ldif line ({lines}) EMPTY";

                return $"Ldif line ({lines}): {(Line.Length > 20 ? Line.Substring(0, 20) + "..." : Line)}";
            }

        }
    }
}
