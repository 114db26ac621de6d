namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    /// <summary>
    /// The cell range that supplies a chart's category labels.
    /// </summary>
    class Categories
    {
        CellRangeReference m_cellRef;

        // if setting to false, the numerical series need to point to numeric values or the chart is 
        // being displayed corrupted
        bool m_axisAutoLabeled;

        /// <summary>
        /// A single category cell becomes a one-cell range.
        /// </summary>
        internal Categories(CellReference catCellRef, bool axisAutoLabeled = true) : this(catCellRef.ToRange(), axisAutoLabeled)
        {
            // NOP.
        }

        internal Categories(CellRangeReference catsCellRef, bool axisAutoLabeled = true)
        {
            m_cellRef = catsCellRef;
            m_axisAutoLabeled = axisAutoLabeled;
        }

        internal CellRangeReference CellReference
        {
            get { return m_cellRef; }
        }

        /// <summary>
        /// Read by chart code when it builds the category axis.
        /// </summary>
        internal bool AxisAutoLabeled 
        { 
            get { return m_axisAutoLabeled; }
        } 
    }
}
