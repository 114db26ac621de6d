/*
 * Turns a one-based row and column into an absolute cell reference such as "$AB$3", built once and
 * returned by ToString.
 */
using System;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    class CellReference
    {
        string m_cellRef;

        internal CellReference( UInt32 row, UInt32 col )
        {
            m_cellRef = GetCellRefStr(row, col);
        }

        public override string ToString()
        {
            return m_cellRef;
        }

        internal CellRangeReference ToRange()
        {
            return new CellRangeReference(this);
        }

        internal static string GetCellRefStr( UInt32 row, UInt32 col )
        {
            return @"$" + Conv2Excel(col) + @"$" + row.ToString();
        }

        private static string ABC_DIGITS = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// Bijective base 26 with no zero digit: subtracting one first maps 1 to A and 26 to Z. For
        /// 28, cipher 27 % 26 = 1 gives B, number becomes 1, then cipher 0 gives A: "AB".
        /// </summary>
        private static string Conv2Excel(UInt32 number)
        {
            UInt32 digits = (UInt32)ABC_DIGITS.Length;
            char[] abcDigits = ABC_DIGITS.ToCharArray();

            String sBase26 = "";

            do
            {
                UInt32 cipher = (number - 1) % digits;

                sBase26 = abcDigits[cipher].ToString() + sBase26;

                number = (number - cipher - 1) / digits;
            } while (number > 0);

            return sBase26;
        }
    }
}
