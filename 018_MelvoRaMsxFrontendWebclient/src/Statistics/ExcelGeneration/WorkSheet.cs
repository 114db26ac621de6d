/*
 * Wraps one OpenXML worksheet part of a workbook and gives access to its rows, column entries,
 * cells and charts. The constructor adds the part, lays out the sheet format, Cols and SheetData
 * sections and registers the sheet in the workbook's sheet list. Row, Column and Cell then look up
 * the matching XML element, or insert it in sorted order, inside those sections; Cell goes through
 * Row to reach its parent element. Changes live in the in-memory DOM until Worksheet.Save runs,
 * which the helpers call themselves unless auto-save is off, as it is for SetCell.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    internal class WorkSheet : IExcelWorkSheet
    {
        private WorkBook m_wb;
        private WorksheetPart m_wsp;
        private DrawingsPart m_dp;

        private string m_sheetName;

        private UInt32 m_nextDrawingID;

        /// <summary>
        /// Requires the workbook's Workbook element to already have a Sheets child, read below. The
        /// sections are appended as sheetFormatPr, cols, sheetData because the worksheet schema
        /// fixes the order of these children; a Drawing element added later by DrawingsPart lands
        /// after them.
        /// </summary>
        internal WorkSheet(WorkBook wb, string sheetName)
        {
            InitMembers(wb, sheetName);

            m_wsp = wb.Part().AddNewPart<WorksheetPart>();
            m_wsp.Worksheet = new Worksheet();

            SheetFormatProperties sfp = new SheetFormatProperties()
            {
                DefaultColumnWidth = MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration.Column.DEFAULT_WIDTH,
                DefaultRowHeight = MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration.Row.DEFAULT_HEIGHT,
            };
            m_wsp.Worksheet.AppendChild(sfp);

            // Cols section.
            Columns cols = new Columns();
            // Cols must be in the worksheet before the Column below is created, since Column finds
            // it with GetFirstChild; that call adds column 1 at the default width, so Cols is not
            // left empty.
            m_wsp.Worksheet.AppendChild(cols);

            // First default column.
            new Column(this, 1);

            // SheetData section.
            m_wsp.Worksheet.AppendChild(new SheetData());

            m_wsp.Worksheet.Save();

            Sheets sheets = wb.Part().Workbook.GetFirstChild<Sheets>();

            // This relationship id from the workbook part to the new worksheet part is what ties
            // the Sheet entry below to the XML just written.
            string relId = wb.Part().GetIdOfPart(m_wsp);

            // Check if this is the very first sheet.
            uint sheetId = 1;
            // The new id is one above the highest in use, not the sheet count: with ids 1 and 3
            // present the new sheet gets 4, so gaps never cause a clash.
            if (sheets.Elements<Sheet>().Any())
                sheetId = sheets.Elements<Sheet>().Select(s => s.SheetId.Value).Max() + 1;

            // Append this worksheet to the sheets.
            sheets.Append(
                new Sheet()
                {
                    Id = relId,
                    SheetId = sheetId,
                    Name = sheetName
                }
            );
            wb.Part().Workbook.Save();
        }

        /// <summary>
        /// Every SetCell overload builds its cell with auto-save off, so a batch of writes only
        /// changes the DOM; call Save afterwards to write the worksheet XML.
        /// </summary>
        public void SetCell(uint row, uint col, string val)
        {
            Cell( row, col, false ).SetValue(val);
        }

        public void SetCell(uint row, uint col, long val)
        {
            Cell(row, col, false).SetValue(val);
        }

        public void SetCell(uint row, uint col, DateTime val, bool showTime)
        {
            // showTime picks the date-and-time style instead of the date-only one.
            Cell(row, col, false).SetValue( val, showTime );
        }

        public void Save()
        {
            m_wsp.Worksheet.Save();
        }

        // -----------------------------------------------------------------

        internal Row Row(uint row)
        {
            // Each call builds a new wrapper, but calls for the same index share one row element,
            // because Row looks it up before inserting.
            return new Row( this, row );
        }

        internal Column Column( uint col )
        {
            return new Column(this, col );
        }

        internal Column Column( uint col_from, uint col_to )
        {
            // Asking for a range merges any entries it overlaps into one new entry.
            return new Column(this, col_from, col_to );
        }

        /// <summary>
        /// autoSave defaults to true here, so a cell fetched this way saves the worksheet when
        /// created and after each value or style change.
        /// </summary>
        internal Cell Cell( uint row, uint col, bool autoSave = true )
        {
            return new Cell( this, row, col, autoSave );
        }

        internal LineChart CreateLineChart( string title )
        {
            return new LineChart(this, title);
        }

        internal BarChart CreateBarChart( string title )
        {
            return new BarChart( this, title );
        }

        internal PieChart CreatePieChart( string title )
        {
            return new PieChart( this, title );
        }

        // -----------------------------------------------------------------

        internal string SheetName
        {
            get { return m_sheetName; }
        }

        /// <summary>
        /// Delegates to the owning workbook; the returned index is what Cell.SetValue writes into
        /// string cells.
        /// </summary>
        internal int GetSharedStringIndex(string text)
        {
            return m_wb.GetSharedStringIndex(text);
        }

        internal WorksheetPart Part()
        {
            return m_wsp;
        }

        /// <summary>
        /// Creates the part only on the first call and keeps it in m_dp, so later calls return the
        /// same part and the worksheet gets a single Drawing element.
        /// </summary>
        internal DrawingsPart DrawingsPart()
        {
            if (m_dp == null)
            {
                m_dp = m_wsp.AddNewPart<DrawingsPart>();
                m_dp.WorksheetDrawing = new DocumentFormat.OpenXml.Drawing.Spreadsheet.WorksheetDrawing();
                // The xdr, c, a and r prefixes are declared once on the drawing root, so elements
                // from these namespaces added beneath it can use them.
                m_dp.WorksheetDrawing.AddNamespaceDeclaration("xdr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
                m_dp.WorksheetDrawing.AddNamespaceDeclaration("c", "http://schemas.openxmlformats.org/drawingml/2006/chart");
                m_dp.WorksheetDrawing.AddNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                m_dp.WorksheetDrawing.AddNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

                // Appended at the end of the worksheet, after SheetData, which the worksheet
                // schema requires for the Drawing element.
                m_wsp.Worksheet.Append(new DocumentFormat.OpenXml.Spreadsheet.Drawing() { Id = m_wsp.GetIdOfPart(m_dp) });
                m_wsp.Worksheet.Save();
            }

            return m_dp;
        }

        internal UInt32 CreateDrawingID()
        {
            // Post-increment: ids start at 0 and rise by one per call, counted separately for each
            // sheet.
            return m_nextDrawingID++;
        }

        // -----------------------------------------------------------------

        void InitMembers(WorkBook wb, string sheetName)
        {
            // m_wsp stays null until the constructor adds the part right after this call, and m_dp
            // until DrawingsPart first runs.
            m_wb = wb;
            m_wsp = null;
            m_dp = null;

            m_sheetName = sheetName;

            m_nextDrawingID = 0;
        }
    }

    /// <summary>
    /// Wraps one row element of SheetData, found by its row index or inserted when missing.
    /// </summary>
    internal class Row
    {
        /// <summary>
        /// Written by the WorkSheet constructor as the sheet's default row height, in points.
        /// </summary>
        internal static readonly double DEFAULT_HEIGHT = 15D;

        private WorkSheet m_ws;
        private WorksheetPart m_wsp;

        private DocumentFormat.OpenXml.Spreadsheet.Row m_row;

        /// <summary>
        /// Precondition: the worksheet already has SheetData, which the WorkSheet constructor adds;
        /// without it GetFirstChild returns null and the lookup throws.
        /// </summary>
        internal Row( WorkSheet ws, UInt32 row_idx )
        {
            InitMembers(ws);

            SheetData sheetData = m_wsp.Worksheet.GetFirstChild<SheetData>();

            // Rows are matched on RowIndex alone and the first match is reused, so repeated calls
            // never add a second element for one index.
            if (sheetData.Elements<DocumentFormat.OpenXml.Spreadsheet.Row>().Any( r => r.RowIndex == row_idx ))
            {
                m_row = sheetData.Elements<DocumentFormat.OpenXml.Spreadsheet.Row>().First( r => r.RowIndex == row_idx );
            }
            else
            {
                m_row = new DocumentFormat.OpenXml.Spreadsheet.Row(){ RowIndex = row_idx };
                // A new row goes before the first row with a higher index, or to the end when
                // there is none, so rows stay in ascending order.
                DocumentFormat.OpenXml.Spreadsheet.Row refRow = sheetData.Elements<DocumentFormat.OpenXml.Spreadsheet.Row>().FirstOrDefault( r => r.RowIndex.Value > row_idx );
                sheetData.InsertBefore(m_row, refRow);
            }
        }

        /// <summary>
        /// Cell uses this raw element to find or insert its cell element.
        /// </summary>
        internal DocumentFormat.OpenXml.Spreadsheet.Row Obj()
        {
            return m_row;
        }

        // -----------------------------------------------------------------

        void InitMembers(WorkSheet ws)
        {
            m_ws = ws;
            m_wsp = ws.Part();
            m_row = null;
        }
    }

    /// <summary>
    /// Finds the Cols entry that covers exactly min to max, or adds one with the default width
    /// that takes in the entries it overlaps.
    /// </summary>
    internal class Column
    {
        /// <summary>
        /// Must stay declared above DEFAULT_WIDTH: static fields initialize in text order, and
        /// DEFAULT_WIDTH would otherwise read 0.
        /// </summary>
        internal static readonly UInt32 DEFAULT_WIDTH_PXL = 64;
        /// <summary>
        /// 64 pixels become 64 / 7 = 9.142857 characters, which RoundWidth turns into 9.15, the
        /// width written for new entries and as the sheet default.
        /// </summary>
        internal static readonly double DEFAULT_WIDTH = RoundWidth(AdjustWidth(DEFAULT_WIDTH_PXL));

        private WorkSheet m_ws;
        private WorksheetPart m_wsp;

        private DocumentFormat.OpenXml.Spreadsheet.Column m_col;

        // -----------------------------------------------------------------

        internal Column(WorkSheet ws, UInt32 col_idx) : this(ws, col_idx, col_idx)
        {
            // NOP.
        }

        /// <summary>
        /// Precondition: the worksheet has a Cols element, which the WorkSheet constructor adds.
        /// </summary>
        internal Column(WorkSheet ws, UInt32 min_idx, UInt32 max_idx)
        {
            InitMembers(ws);

            Columns cols = m_wsp.Worksheet.GetFirstChild<Columns>();

            // Iterates over a copy because overlapping entries are removed inside the loop. The
            // bounds widen as entries merge, so later entries are tested against the wider range:
            // with entries 1-1 and 3-5, asking for 2-4 keeps 1-1, removes 3-5 and creates 2-5.
            foreach (OpenXmlElement e in cols.ToList())
            {
                DocumentFormat.OpenXml.Spreadsheet.Column col = (DocumentFormat.OpenXml.Spreadsheet.Column)e;

                // An exact Min/Max match is taken as it is; an entry that overlaps the range is
                // merged into the new entry, since Cols entries may not overlap.
                if (col.Min == min_idx && col.Max == max_idx)
                {
                    m_col = col;
                    break;
                }
                if (col.Min <= max_idx && col.Max >= min_idx)
                {
                    min_idx = Math.Min(min_idx, col.Min);
                    max_idx = Math.Max(max_idx, col.Max);
                    col.Remove();
                }
            }

            if (m_col == null)
            {
                // A merged entry starts at the default width with CustomWidth false, whatever
                // widths the removed entries had.
                m_col = new DocumentFormat.OpenXml.Spreadsheet.Column()
                {
                    Min = min_idx,
                    Max = max_idx,
                    Width = DEFAULT_WIDTH,
                    CustomWidth = false,
                };

                // The entry goes before the first one with a higher index, so Cols stays sorted.
                cols.InsertBefore(m_col, cols.Elements<DocumentFormat.OpenXml.Spreadsheet.Column>().FirstOrDefault(c => c.Min > max_idx));
                m_wsp.Worksheet.Save();
            }
        }

        /// <summary>
        /// Takes a width in characters and adds 5 / 7 of a character before rounding: 10 becomes
        /// 10.714, stored as 10.72.
        /// </summary>
        internal void SetWidth( double width, double max_digit_width = 7 )
        {
            SetWidthInternal(AdjustWidth(width));
        }

        /// <summary>
        /// Takes pixels and divides by 7: 100 becomes 14.2857, stored as 14.29.
        /// </summary>
        internal void SetWidthPxl(UInt32 pxl, double max_digit_width = 7)
        {
            SetWidthInternal(AdjustWidth(pxl));
        }

        void SetWidthInternal( double width )
        {
            // CustomWidth marks the width as set explicitly, unlike the default entries created
            // above.
            m_col.CustomWidth = true;
            m_col.Width = RoundWidth(width);
            m_wsp.Worksheet.Save();
        }

        static double AdjustWidth( double width, double max_digit_width = 7 )
        {
            return width + (5D / max_digit_width);
        }

        /// <summary>
        /// Overloads are picked by argument type: a UInt32 gets this pixel version, a double the
        /// character version above.
        /// </summary>
        static double AdjustWidth(UInt32 pxl, double max_digit_width = 7)
        {
            return pxl / max_digit_width;
        }

        static double RoundWidth( double width )
        {
            const double ROUND_DIGIT = 0.005;
            const int ROUND_PRECISION = 2;

            // The 0.005 is added before rounding to two places, so 9.142857 becomes 9.15 rather
            // than 9.14.
            return Math.Round(width + ROUND_DIGIT, ROUND_PRECISION);
        }

        internal DocumentFormat.OpenXml.Spreadsheet.Column Obj()
        {
            return m_col;
        }

        // -----------------------------------------------------------------

        void InitMembers(WorkSheet ws)
        {
            m_ws = ws;
            m_wsp = ws.Part();
            m_col = null;
        }
    }

    /// <summary>
    /// Wraps one cell element, found inside its row by reference text or inserted in column order
    /// when missing.
    /// </summary>
    internal class Cell
    {
        private WorkSheet m_ws;
        private DocumentFormat.OpenXml.Spreadsheet.Cell m_cell;
        private bool m_autoSave;

        // -----------------------------------------------------------------

        internal Cell( WorkSheet ws, UInt32 row_idx, UInt32 col_idx, bool autoSave = true )
        {
            InitMembers(ws, autoSave);
            // Creating the Row first makes sure the parent row element exists, inserting it if
            // needed.
            Row row = new Row( m_ws, row_idx );
            CellReference cr = new CellReference( row_idx, col_idx );
            string cellRefStr = cr.ToString(); 

            // Matching is on the full text, so only cells whose reference has the same "$AB$3"
            // form that CellReference produces are found.
            if (row.Obj().Elements<DocumentFormat.OpenXml.Spreadsheet.Cell>().Any( c => c.CellReference.Value == cellRefStr ))
            {
                m_cell = row.Obj().Elements<DocumentFormat.OpenXml.Spreadsheet.Cell>().First( c => c.CellReference.Value == cellRefStr );
                // An existing cell returns here without saving, since nothing was changed.
                return;
            }
            else
            {
                DocumentFormat.OpenXml.Spreadsheet.Cell refCell = null;

                foreach (DocumentFormat.OpenXml.Spreadsheet.Cell aux in row.Obj().Elements<DocumentFormat.OpenXml.Spreadsheet.Cell>())
                {
                    // A longer reference in the same row sorts after a shorter one, and only
                    // references of the same length are compared as text, because a plain text
                    // compare puts "$AA$1" before "$B$1"; the new cell goes before the first one
                    // that sorts after it.
                    if (aux.CellReference.Value.Length > cellRefStr.Length || (aux.CellReference.Value.Length == cellRefStr.Length && string.Compare(aux.CellReference.Value, cellRefStr, true) > 0) )
                    {
                        refCell = aux;
                        break;
                    }
                }

                m_cell = new DocumentFormat.OpenXml.Spreadsheet.Cell() { CellReference = cellRefStr };
                // When no later cell exists refCell is null, and InsertBefore then appends at the
                // end of the row.
                row.Obj().InsertBefore(m_cell, refCell);
            }

            AutoSave();
        }

        internal void SetValue( string val )
        {
            // The text goes to the shared string table and the cell stores only its index, marked
            // by the SharedString data type.
            int aux = m_ws.GetSharedStringIndex(val);

            m_cell.CellValue = new CellValue(aux.ToString());
            m_cell.DataType = CellValues.SharedString;

            AutoSave();
        }

        internal void SetValue( long val )
        {
            // Only the value is written; DataType is left as it is, and a cell without one is read
            // as a number.
            m_cell.CellValue = new CellValue(val.ToString());

            AutoSave();
        }

        internal void SetValue( DateTime val, bool showTime )
        {
            // ToOADate gives days as a double with the time of day as the fraction, so noon adds
            // .5; ToString follows the current culture, so a comma decimal separator is swapped
            // for the dot the XML value needs.
            string strVal = val.ToOADate().ToString().Replace(',', '.');

            m_cell.CellValue = new CellValue(strVal);
            // Excel shows the number as a date only through the style; the enum value is written
            // directly as an index into the workbook's cell formats.
            m_cell.StyleIndex = (uint)(showTime ? ECellStyle.DateTimeISO : ECellStyle.DateISO);

            AutoSave();
        }
        // setting just cell style
        internal void SetStyle(ECellStyle cellStyle)
        {
            m_cell.StyleIndex = (uint)cellStyle; 
            AutoSave();
        }

        internal void Save()
        {
            // Saves the whole worksheet, not just this cell.
            m_ws.Save();
        }

        internal DocumentFormat.OpenXml.Spreadsheet.Cell Obj()
        {
            return m_cell;
        }

        void AutoSave()
        {
            if (m_autoSave)
                Save();
        }

        // -----------------------------------------------------------------

        void InitMembers(WorkSheet ws, bool autoSave)
        {
            m_ws = ws;
            m_cell = null;
            m_autoSave = autoSave;
        }
    }
}
