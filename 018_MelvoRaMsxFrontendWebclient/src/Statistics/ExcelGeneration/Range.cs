/*
 * Holds a pair of row or column numbers that CellRangeReference turns into a range's two ends.
 */
using System;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    internal class Range
    {
        internal readonly UInt32 First;
        internal readonly UInt32 Last;

        internal Range( UInt32 first, UInt32 last )
        {
            First = first;
            Last = last;
        }
    }
}
