/*
 * Declares a chart with every Excel enum replaced by a wrap; the title, legend, series and areas
 * it hands out are IDisposable, and Program disposes the title in its own using block.
 */
using System;

namespace NorroRio.ExcelInterop
{
    /// <summary>
    /// A chart embedded in an <see cref="IExcelWorksheet"/>.
    /// </summary>
    public interface IExcelChart : IDisposable
    {
        XlChartTypeWrap Type { get; set; }

        bool HasTitle { get; set; }

        bool HasLegend { get; set; }

        IExcelChartArea ChartArea { get; }

        IExcelPlotArea PlotArea { get; }

        IExcelTitle GetTitle();

        IExcelLegend GetLegend();

        IExcelAxis GetAxis(XlAxisTypeWrap type, XlAxisGroupWrap group);

        IExcelSeries AddSeries();

        IExcelSeries GetSeries(int index);

        /// <summary>
        /// Program passes (sheet, 1, 1, 4, 2) for its table of 4 rows and 2 columns, which starts
        /// at row 1, column 1.
        /// </summary>
        void SetSourceData(IExcelWorksheet sheet, int row, int column, int rowCount, int columnCount);

        void SetSourceData(IExcelWorksheet sheet, int row, string columnName, int rowCount, int columnCount);

        void SetElement(MsoChartElementTypeWrap type);

        object Execute(Func<object, object> func);
    }
}
