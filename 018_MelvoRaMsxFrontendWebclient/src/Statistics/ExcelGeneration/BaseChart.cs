/*
 * Builds an Excel chart with the OpenXml SDK on top of a worksheet's drawings part. The
 * constructor adds a new chart part whose chart space holds a chart with a title and an empty plot
 * area, and keeps that chart in m_ch for derived code. The FillValues overloads are empty virtuals
 * here. The protected helpers append series references, axes and a legend to m_ch, and
 * SaveChartPart writes the chart space out. SetChartLocation then places the chart on the sheet by
 * adding a two-cell anchor to the worksheet drawing, which points at the chart part through its
 * relationship id and reuses the drawing id reserved at construction.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Drawing.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;
using System.Collections.Generic;
using Chart = DocumentFormat.OpenXml.Drawing.Charts.Chart;
using GraphicFrame = DocumentFormat.OpenXml.Drawing.Spreadsheet.GraphicFrame;
using NonVisualDrawingProperties = DocumentFormat.OpenXml.Drawing.Spreadsheet.NonVisualDrawingProperties;
using NonVisualGraphicFrameProperties = DocumentFormat.OpenXml.Drawing.Spreadsheet.NonVisualGraphicFrameProperties;
using NonVisualGraphicFrameDrawingProperties = DocumentFormat.OpenXml.Drawing.Spreadsheet.NonVisualGraphicFrameDrawingProperties;
using Transform = DocumentFormat.OpenXml.Drawing.Spreadsheet.Transform;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    /// <summary>
    /// Implements a basis for OpenXml-based Charts
    /// </summary>
    internal class BaseChart
    {
        /// <summary>
        /// Used Axis indices
        /// </summary>
        protected static readonly uint S_Y_AXIS_ID = 1;
        /// <summary>
        /// The category axis takes S_Y_AXIS_ID and crosses S_X1_AXIS_ID, and the value axis does
        /// the reverse, so the two axes refer to each other by these ids.
        /// </summary>
        protected static readonly uint S_X1_AXIS_ID = 2;
        protected static readonly uint S_X2_AXIS_ID = 3;

        #region Private Members
        /// <summary>
        /// Drawings part of the attached worksheet; the chart part is created under it, and the
        /// anchor that places the chart is appended to its worksheet drawing.
        /// </summary>
        private DrawingsPart    m_dp;
        /// <summary>
        /// Chart part created in the constructor; its relationship id from m_dp is what the graphic
        /// frame refers to.
        /// </summary>
        private ChartPart       m_chp;
        /// <summary>
        /// Chart element inside the chart space; helpers append series, axes and legend into it.
        /// </summary>
        protected Chart         m_ch;
        /// <summary>
        /// Drawing id reserved from the worksheet once per chart and written into the graphic
        /// frame's non-visual properties.
        /// </summary>
        private uint            m_drawingID;
        #endregion // Private Members

        #region Construction
        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="ws">Attached Worksheet</param>
        /// <param name="title">Chart title</param>
        internal BaseChart(WorkSheet ws, string title)
        {
            // Must run first, because the next line needs m_dp to add the chart part.
            InitMembers(ws);

            // create a Chart Part within the workbook and manage its document structure
            m_chp = m_dp.AddNewPart<ChartPart>();
            m_chp.ChartSpace = new ChartSpace();

            // Declaring the c, a and r prefixes on the root lets chart, drawing and relationship
            // elements serialize with those prefixes instead of repeated namespace declarations.
            m_chp.ChartSpace.AddNamespaceDeclaration("c", @"http://schemas.openxmlformats.org/drawingml/2006/chart");
            m_chp.ChartSpace.AddNamespaceDeclaration("a", @"http://schemas.openxmlformats.org/drawingml/2006/main");
            m_chp.ChartSpace.AddNamespaceDeclaration("r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");

            m_ch = new Chart();
            // The title is appended while the chart is still empty, so it comes before the plot
            // area as the chart schema expects.
            AddChartTitle(m_ch, title);

            // An empty Layout leaves the plot area on automatic layout; chart types and axes are
            // appended into this plot area later.
            m_ch.PlotArea = new PlotArea();
            m_ch.PlotArea.Layout = new Layout();

            // The chart is attached to the chart space only once its title and plot area exist.
            m_chp.ChartSpace.AppendChild(m_ch);
        }

        /// <summary>
        /// Find value cells in given worksheet
        /// </summary>
        /// <param name="sheetname">Worksheet name</param>
        /// <param name="cats">Categories (chart axis)</param>
        /// <param name="seriesList">Data series</param>
        /// <param name="catAxisTitle">Optional text for category axis</param>
        /// <param name="valAxisTitle">Optional text for value axis</param>
        internal virtual void FillValues(string sheetname, Categories cats, List<DataSeries> seriesList, string catAxisTitle = null, string valAxisTitle = null) { ; }

        /// <summary>
        ///  Build references for given worksheet
        /// </summary>
        /// <param name="sheetname">Worksheet name</param>
        /// <param name="seriesName">Name of Chart series</param>
        /// <param name="dataLabels">Labels of value items</param>
        /// <param name="dataValues">Values themselves</param>
        /// <param name="catAxisTitle">Optional text for category axis </param>
        /// <param name="valAxisTitle">Optional text for value axis</param>
        internal virtual void FillValues(string sheetname, CellReference seriesName, CellRangeReference dataLabels, CellRangeReference dataValues, string catAxisTitle = null, string valAxisTitle = null) { ; }

        /// <summary>
        /// Builds a title as rich text holding one paragraph with one run. Font size and bold go
        /// into the paragraph's default run properties only when given; otherwise the application
        /// defaults apply. The finished title is appended as the last child of elem.
        /// </summary>
        private static void AddTitle(OpenXmlCompositeElement elem, string titleStr, int? fontSize = null, bool? useBold = null)
        {
            DefaultRunProperties defaultRunProperties1 = new DefaultRunProperties();

            // DrawingML font sizes are in hundredths of a point, so 1800 means 18 pt.
            if (fontSize.HasValue)
            {
                defaultRunProperties1.FontSize = fontSize.Value;
            }

            if (useBold.HasValue)
            {
                defaultRunProperties1.Bold = useBold.Value;
            }

            Run run1 = new Run();
            run1.RunProperties = new RunProperties();


            Text text1 = new Text();
            text1.Text = titleStr;
            run1.Text = text1;

            Paragraph paragraph1 = new Paragraph();
            paragraph1.ParagraphProperties = new ParagraphProperties();

            paragraph1.ParagraphProperties.AppendChild(defaultRunProperties1);


            paragraph1.AppendChild(run1);


            RichText richText1 = new RichText();
            richText1.BodyProperties = new BodyProperties();
            richText1.ListStyle = new ListStyle();

            richText1.AppendChild(paragraph1);

            Title title = new Title()
            {
                ChartText = new ChartText()
                {
                    RichText = richText1
                },
                Layout = new Layout()
            };

            // Overlay false makes the title take its own space instead of being drawn over the
            // plot.
            Overlay overlay1 = new Overlay();
            overlay1.Val = false;

            title.Overlay = overlay1;

            elem.AppendChild(title);
        }

        private static void AddChartTitle(Chart chart, string titleStr)
        {
            // 18 pt, not bold.
            AddTitle(chart, titleStr, 1800, false);
        }

        private static void AddAxisTitle(CategoryAxis axis, string titleStr)
        {
            // Axis titles keep the default size and weight.
            AddTitle(axis, titleStr);
        }

        private static void AddAxisTitle(ValueAxis axis, string titleStr)
        {
            AddTitle(axis, titleStr);
        }

        protected static void AddSeriesText(OpenXmlElement parentElem, string sheetname, CellReference cellRef)
        {
            // For sheet "Data" and a reference that prints as B1, this yields 'Data'!B1. The
            // quotes keep sheet names with spaces valid in the formula.
            string formulaStr = string.Format("'{0}'!{1}", sheetname, cellRef);

            // The series name comes from a single cell through a string reference, so it follows
            // that cell's content.
            SeriesText seriesText1 = new SeriesText();
            seriesText1.StringReference = new StringReference();
            seriesText1.StringReference.Formula = new Formula(formulaStr);

            parentElem.AppendChild(seriesText1);
        }

        protected static void AddMarker(OpenXmlElement parentElem)
        {
            // A None symbol hides the point markers on the series.
            Marker marker1 = new Marker();
            marker1.Symbol = new Symbol();
            marker1.Symbol.Val = MarkerStyleValues.None;

            parentElem.AppendChild(marker1);
        }

        protected static void AddCategories(OpenXmlElement parentElem, string sheetname, CellRangeReference cellRef)
        {
            string formulaStr = string.Format("'{0}'!{1}", sheetname, cellRef);

            CategoryAxisData categoryAxisData1 = new CategoryAxisData();
            CategoryAxisData categoryAxisData2 = categoryAxisData1;

            // Categories are referenced as numbers, so the category cells are read as numeric data
            // rather than text.
            NumberReference numberReference1 = new NumberReference();
            categoryAxisData2.NumberReference = numberReference1;
            categoryAxisData2.NumberReference.Formula = new Formula(formulaStr);

            parentElem.AppendChild(categoryAxisData1);
        }

        protected static void AddValues(OpenXmlElement parentElem, string sheetname, CellRangeReference cellRef)
        {
            string formulaStr = string.Format("'{0}'!{1}", sheetname, cellRef);

            // Series values use the same quoted-sheet formula form as the name and the categories.
            Values values1 = new Values();
            values1.NumberReference = new NumberReference();
            values1.NumberReference.Formula = new Formula(formulaStr);

            parentElem.AppendChild(values1);
        }

        /// <summary>
        /// Adds a category axis at the bottom with min-to-max orientation. It is titled only when
        /// axisTitle is not null or empty. autoLabeled is written into the axis's auto element.
        /// </summary>
        protected static void AddCategoryAxis(Chart chart, string axisTitle = null, bool autoLabeled = true)
        {
            CategoryAxis categoryAxis1 = new CategoryAxis();
            categoryAxis1.AxisId = new AxisId() { Val = S_Y_AXIS_ID };
            categoryAxis1.Scaling = new Scaling();
            categoryAxis1.Scaling.Orientation = new Orientation() { Val = OrientationValues.MinMax };
            categoryAxis1.Delete = new Delete() { Val = false };
            categoryAxis1.AxisPosition = new AxisPosition() { Val = AxisPositionValues.Bottom };

            // The title has to be appended here, after the axis position and before the children
            // that AppendChild adds below. Moving it after those appends would break the schema's
            // element order.
            if (!string.IsNullOrEmpty(axisTitle))
            {
                AddAxisTitle(categoryAxis1, axisTitle);
            }

            categoryAxis1.TickLabelPosition = new TickLabelPosition() { Val = TickLabelPositionValues.NextTo };
            categoryAxis1.CrossingAxis = new CrossingAxis() { Val = S_X1_AXIS_ID };
            categoryAxis1.AppendChild(new Crosses() { Val = CrossesValues.AutoZero });
            categoryAxis1.AppendChild(new AutoLabeled() { Val = autoLabeled });
            categoryAxis1.AppendChild(new LabelAlignment() { Val = LabelAlignmentValues.Center });
            // Label offset 100 is the schema's default distance of labels from the axis.
            categoryAxis1.AppendChild(new LabelOffset() { Val = 100 });

            chart.PlotArea.AppendChild(categoryAxis1);
        }

        /// <summary>
        /// Adds the value axis on the left with major gridlines and an optional title, and pairs it
        /// with the category axis through the shared axis ids.
        /// </summary>
        protected static void AddValueAxis(Chart chart, string axisTitle = null)
        {
            ValueAxis valueAxis1 = new ValueAxis();
            valueAxis1.AxisId = new AxisId() { Val = S_X1_AXIS_ID };

            Scaling scaling1 = new Scaling();
            scaling1.Orientation = new Orientation() { Val = OrientationValues.MinMax };
            // The lower bound is fixed at 0, so the axis starts at zero instead of being scaled to
            // the data, and negative values fall outside the visible range.
            scaling1.MinAxisValue = new MinAxisValue() { Val = 0 };
            valueAxis1.Scaling = scaling1;

            valueAxis1.Delete = new Delete() { Val = false };
            valueAxis1.AxisPosition = new AxisPosition() { Val = AxisPositionValues.Left };
            valueAxis1.MajorGridlines = new MajorGridlines();

            // As on the category axis, the title is appended before the elements that AppendChild
            // adds, to keep schema order.
            if (!string.IsNullOrEmpty(axisTitle))
            {
                AddAxisTitle(valueAxis1, axisTitle);
            }

            valueAxis1.TickLabelPosition = new TickLabelPosition() { Val = TickLabelPositionValues.NextTo };
            valueAxis1.CrossingAxis = new CrossingAxis() { Val = S_Y_AXIS_ID };
            valueAxis1.AppendChild(new Crosses() { Val = CrossesValues.AutoZero });
            // Between places the category axis crossing between categories, so points and bars sit
            // centred in their slots.
            valueAxis1.AppendChild(new CrossBetween() { Val = CrossBetweenValues.Between });

            chart.PlotArea.AppendChild(valueAxis1);
        }

        protected static void AddLegend(Chart chart)
        {
            // Replaces any legend already on the chart with one at the bottom that does not
            // overlay the plot.
            chart.Legend = new Legend();
            chart.Legend.LegendPosition = new LegendPosition() { Val = LegendPositionValues.Bottom };
            chart.Legend.AppendChild(new Layout());
            chart.Legend.AppendChild(new Overlay() { Val = false });
        }

        /// <summary>
        /// Builds the drawing element that shows the chart part. Its name is derived from the id,
        /// so id 3 gives "chart3", and its ChartReference carries the relationship id of the chart
        /// part.
        /// </summary>
        private static GraphicFrame BuildGraphicFrame(uint drawingID, string chartPartID)
        {
            GraphicFrame gf = new GraphicFrame();
            gf.Macro = string.Empty;

            NonVisualDrawingProperties nonVisualDrawingProperties1 = new NonVisualDrawingProperties()
            {
                Id = drawingID,
                Name = "chart" + drawingID
            };

            NonVisualGraphicFrameProperties nonVisualGraphicFrameProperties1 = new NonVisualGraphicFrameProperties();
            nonVisualGraphicFrameProperties1.NonVisualDrawingProperties = nonVisualDrawingProperties1;

            NonVisualGraphicFrameDrawingProperties nonVisualGraphicFrameDrawingProperties1 = new NonVisualGraphicFrameDrawingProperties();

            nonVisualGraphicFrameProperties1.NonVisualGraphicFrameDrawingProperties = nonVisualGraphicFrameDrawingProperties1;

            gf.NonVisualGraphicFrameProperties = nonVisualGraphicFrameProperties1;

            // Offset and extents are zero because the enclosing two-cell anchor, not this
            // transform, sets position and size.
            gf.Transform = new Transform();
            gf.Transform.Offset = new Offset() { X = 0L, Y = 0L };
            gf.Transform.Extents = new Extents() { Cx = 0L, Cy = 0L };

            gf.Graphic = new Graphic();
            gf.Graphic.GraphicData = new GraphicData() { Uri = "http://schemas.openxmlformats.org/drawingml/2006/chart" };
            gf.Graphic.GraphicData.Append(new ChartReference() { Id = chartPartID });

            return gf;
        }

        /// <summary>
        /// Spans the chart from the cell at (rows.First, cols.First) to the cell at (rows.Last,
        /// cols.Last), both with zero offset. For example, rows 2..20 and columns 1..8 give markers
        /// at row 2, column 1 and at row 20, column 8.
        /// </summary>
        private static TwoCellAnchor BuildTwoCellAnchor(GraphicFrame gf, Range rows, Range cols)
        {
            TwoCellAnchor tca = new TwoCellAnchor()
            {
                FromMarker = new FromMarker()
                {
                    RowId = new RowId(rows.First.ToString()),
                    RowOffset = new RowOffset("0"),
                    ColumnId = new ColumnId(cols.First.ToString()),
                    ColumnOffset = new ColumnOffset("0")
                },
                ToMarker = new ToMarker()
                {
                    RowId = new RowId(rows.Last.ToString()),
                    RowOffset = new RowOffset("0"),
                    ColumnId = new ColumnId(cols.Last.ToString()),
                    ColumnOffset = new ColumnOffset("0")
                }
            };

            tca.AppendChild(gf);
            // ClientData has to follow the graphic frame as the anchor's last child.
            tca.AppendChild(new ClientData());

            return tca;
        }

        protected void SaveChartPart()
        {
            // Writes the chart space to the part; changes made to m_ch after this call need
            // another save to persist.
            m_chp.ChartSpace.Save();
        }

        /// <summary>
        /// Set position within attached worksheet
        /// </summary>
        /// <param name="rows">Vertical position and size</param>
        /// <param name="cols">Horizontal position and size</param>
        internal void SetChartLocation(Range rows, Range cols)
        {
            // Each call appends a new anchor, so calling it again adds another frame for the same
            // chart part and drawing id rather than moving the first.
            TwoCellAnchor tca = BuildTwoCellAnchor(BuildGraphicFrame(m_drawingID, m_dp.GetIdOfPart(m_chp)), rows, cols);

            m_dp.WorksheetDrawing.AppendChild(tca);

            // Saving the worksheet drawing makes the new anchor part of the drawings part.
            m_dp.WorksheetDrawing.Save();
        }

        /// <summary>
        /// The raw OpenXml object
        /// </summary>
        internal Chart Obj()
        {
            // Returns the live chart element, not a copy; edits to it reach the file only when the
            // chart space is saved.
            return m_ch;
        }

        #endregion // Construction
        #region Initialization
        /// <summary>
        /// Initialize the member variables
        /// </summary>
        /// <param name="ws">Attached worksheet</param>
        private void InitMembers(WorkSheet ws)
        {
            // The drawings part comes from the worksheet, so every chart on that worksheet is
            // added under it.
            m_dp = ws.DrawingsPart();
            // The chart part and chart start as null and are set by the constructor right after
            // this call.
            m_chp = null;
            m_ch = null;
            m_drawingID = ws.CreateDrawingID();
        }
        #endregion // Initialization
    }
}
