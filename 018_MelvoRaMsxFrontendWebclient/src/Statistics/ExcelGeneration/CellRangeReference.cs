/*
 * Builds the text of an Excel range from two CellReference corners joined by a colon, or from one
 * cell alone. The Range overloads fix one axis: rows 2 to 5 in column 3 give "$C$2:$C$5".
 */
namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    class CellRangeReference
    {
        string m_cellRefStr;

        internal CellRangeReference( Range rows, uint col ) : this(new CellReference(rows.First, col), new CellReference(rows.Last, col))
        {
            // NOP.
        }

        internal CellRangeReference(uint row, Range cols) : this(new CellReference(row, cols.First), new CellReference(row, cols.Last))
        {
            // NOP.
        }

        internal CellRangeReference( Range rows, Range cols ) : this(new CellReference(rows.First, cols.First), new CellReference(rows.Last, cols.Last))
        {
            // NOP.
        }

        internal CellRangeReference(CellReference fstCR, CellReference sndCR)
        {
            // A null corner adds nothing, so only the colon is left on that side.
            m_cellRefStr = fstCR?.ToString() + @":" + sndCR?.ToString();
        }

        internal CellRangeReference( CellReference cellRef )
        {
            m_cellRefStr = cellRef.ToString();
        }

        public override string ToString()
        {
            return m_cellRefStr;
        }
    }
}
