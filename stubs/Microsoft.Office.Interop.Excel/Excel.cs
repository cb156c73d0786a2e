// Stands in for Excel's interop assemblies at build time.
// It declares only what NorroRio.ExcelInterop calls; Excel itself is reached by COM on Windows.
// What Excel types as a Variant is declared dynamic, as the embedded interop types are.

using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        bool DisplayAlerts { get; set; }
        bool Visible { get; set; }
        Workbooks Workbooks { get; }
        void Quit();
    }

    public interface Workbooks
    {
        Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad);
        Workbook Add(object Template);
    }

    public interface Workbook
    {
        Sheets Sheets { get; }
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
        void Save();
        void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local);
    }

    public interface Sheets
    {
        int Count { get; }
        dynamic this[object Index] { get; }
        dynamic Add(object Before, object After, object Count, object Type);
        void PrintOutEx(object From, object To, object Copies, object Preview, object ActivePrinter, object PrintToFile, object Collate, object PrToFileName, object IgnorePrintAreas);
    }

    public interface Worksheet
    {
        int Index { get; }
        string Name { get; set; }
        PageSetup PageSetup { get; }
        Range Cells { get; }
        Range UsedRange { get; }
        Shapes Shapes { get; }
        Application Application { get; }
        dynamic ChartObjects(object Index);
        void Copy(object Before, object After);
        void Move(object Before, object After);
        void Delete();
        void PrintOutEx(object From, object To, object Copies, object Preview, object ActivePrinter, object PrintToFile, object Collate, object PrToFileName, object IgnorePrintAreas);
    }

    public interface PageSetup
    {
        string PrintArea { get; set; }
        bool CenterHorizontally { get; set; }
        bool CenterVertically { get; set; }
    }

    public interface Range
    {
        dynamic this[object RowIndex, object ColumnIndex] { get; }
        int Row { get; }
        int Column { get; }
        Range Columns { get; }
        Range Rows { get; }
        int Count { get; }
        dynamic Value2 { get; set; }
        dynamic NumberFormatLocal { get; set; }
        dynamic Left { get; }
        dynamic Top { get; }
        dynamic Width { get; }
        dynamic Height { get; }
        Font Font { get; }
        void Merge(object Across);
    }

    public interface Font
    {
        dynamic Background { get; set; }
        dynamic Bold { get; set; }
        dynamic Color { get; set; }
        dynamic ColorIndex { get; set; }
        dynamic FontStyle { get; }
        dynamic Name { get; set; }
        dynamic Italic { get; set; }
        dynamic Size { get; set; }
        dynamic Strikethrough { get; set; }
        dynamic Subscript { get; set; }
        dynamic Superscript { get; set; }
        dynamic Underline { get; set; }
    }

    public interface Shapes
    {
        /// <summary>
        /// Declared void here; Excel's Shapes.AddPicture returns the new Shape.
        /// </summary>
        void AddPicture(string Filename, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height);
    }

    public interface ChartObjects
    {
        ChartObject Add(double Left, double Top, double Width, double Height);
    }

    public interface ChartObject
    {
        Chart Chart { get; }
    }

    public interface Chart
    {
        XlChartType ChartType { get; set; }
        bool HasTitle { get; set; }
        bool HasLegend { get; set; }
        ChartArea ChartArea { get; }
        PlotArea PlotArea { get; }
        ChartTitle ChartTitle { get; }
        Legend Legend { get; }
        dynamic Axes(object Type, object AxisGroup);
        dynamic SeriesCollection(object Index);
        /// <summary>
        /// Takes only Source here; Excel's Chart.SetSourceData also has an optional PlotBy
        /// argument.
        /// </summary>
        void SetSourceData(Range Source);
        void SetElement(MsoChartElementType Element);
    }

    public interface ChartArea
    {
        Interior Interior { get; }
    }

    public interface PlotArea
    {
        Interior Interior { get; }
    }

    public interface Interior
    {
        dynamic Color { get; set; }
    }

    public interface ChartTitle
    {
        string Text { get; set; }
        Font Font { get; }
    }

    public interface Legend
    {
        XlLegendPosition Position { get; set; }
        Font Font { get; }
    }

    public interface Axis
    {
        TickLabels TickLabels { get; }
        XlAxisType Type { get; set; }
        XlScaleType ScaleType { get; set; }
        double MinimumScale { get; set; }
        double MaximumScale { get; set; }
        ChartFormat Format { get; }
        Gridlines MajorGridlines { get; }
        Gridlines MinorGridlines { get; }
    }

    public interface TickLabels
    {
        Font Font { get; }
    }

    public interface Gridlines
    {
        ChartFormat Format { get; }
    }

    public interface ChartFormat
    {
        FillFormat Fill { get; }
        LineFormat Line { get; }
    }

    public interface FillFormat
    {
        ColorFormat ForeColor { get; }
    }

    public interface LineFormat
    {
        ColorFormat ForeColor { get; }
        ColorFormat BackColor { get; }
        MsoLineStyle Style { get; set; }
        MsoLineDashStyle DashStyle { get; set; }
        float Transparency { get; set; }
        float Weight { get; set; }
        MsoTriState Visible { get; set; }
    }

    public interface ColorFormat
    {
        int RGB { get; set; }
    }

    public interface SeriesCollection
    {
        Series NewSeries();
    }

    public interface Series
    {
        string Name { get; set; }
        XlAxisGroup AxisGroup { get; set; }
        XlMarkerStyle MarkerStyle { get; set; }
        int MarkerBackgroundColor { get; set; }
        XlColorIndex MarkerBackgroundColorIndex { get; set; }
        int MarkerForegroundColor { get; set; }
        XlColorIndex MarkerForegroundColorIndex { get; set; }
        int MarkerSize { get; set; }
        Border Border { get; }
        ChartFormat Format { get; }
        dynamic XValues { get; set; }
        dynamic Values { get; set; }
    }

    public interface Border
    {
        dynamic Weight { get; set; }
    }

    /// <summary>
    /// Only xlNoChange is declared here; Excel's enum also has xlShared and xlExclusive.
    /// </summary>
    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }

    /// <summary>
    /// Empty here, as are the other Excel enums below, while Excel's interop enums name their
    /// members, so code that names a member, such as a chart type, does not compile against this
    /// stub.
    /// </summary>
    public enum XlChartType
    {
    }

    public enum XlAxisType
    {
    }

    public enum XlAxisGroup
    {
    }

    public enum XlScaleType
    {
    }

    public enum XlLegendPosition
    {
    }

    public enum XlMarkerStyle
    {
    }

    public enum XlColorIndex
    {
    }

    public enum XlBackground
    {
    }

    public enum XlUnderlineStyle
    {
    }
}
