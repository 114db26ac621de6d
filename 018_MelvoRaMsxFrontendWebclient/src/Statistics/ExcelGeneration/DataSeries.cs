/*
 * Pairs the cell holding a chart series name with the cells holding its values. A single value
 * cell is wrapped as a one-cell range, so both constructors store a CellRangeReference.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    class DataSeries
    {
        CellReference m_nameCellRef;
        CellRangeReference m_valuesCellRef;

        internal DataSeries(CellReference nameCellRef, CellReference valueCellRef)
        {
            m_nameCellRef = nameCellRef;
            m_valuesCellRef = valueCellRef.ToRange();
        }

        internal DataSeries(CellReference nameCellRef, CellRangeReference valuesCellRef)
        {
            m_nameCellRef = nameCellRef;
            m_valuesCellRef = valuesCellRef;
        }

        internal CellReference NameCellReference
        {
            get { return m_nameCellRef; }
        }

        internal CellRangeReference ValuesCellReference 
        {
            get { return m_valuesCellRef; }
        }
    }
}
