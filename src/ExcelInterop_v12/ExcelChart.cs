/*
 * Wraps one Excel chart and hands out wrappers for its parts. The chart area and plot area
 * wrappers are built once in the constructor, kept for the chart's lifetime and disposed with it.
 * Title, legend, axis and series wrappers are made fresh on each call and the chart keeps no
 * reference to them, so disposing them falls to the caller. Source data comes from a worksheet
 * range that is fetched, applied and released within the same call, and each explicit interface
 * member forwards to the public method of the same name.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace NorroRio.ExcelInterop.v12
{
    public class ExcelChart : IExcelChart
    {
        private Excel.Chart _xlChart = null;
        private ExcelChartArea _chartArea = null;
        private ExcelPlotArea _plotArea = null;

        public XlChartTypeWrap Type
        {
            get { return _xlChart.ChartType; }
            set { _xlChart.ChartType = value; }
        }

        public bool HasTitle
        {
            get { return _xlChart.HasTitle; }
            set
            {
                _xlChart.HasTitle = value;
            }
        }

        public bool HasLegend
        {
            get { return _xlChart.HasLegend; }
            set
            {
                _xlChart.HasLegend = value;
            }
        }

        public ExcelChartArea ChartArea
        {
            get { return _chartArea; }
        }

        IExcelChartArea IExcelChart.ChartArea
        {
            get { return ChartArea; }
        }

        public ExcelPlotArea PlotArea
        {
            get { return _plotArea; }
        }

        IExcelPlotArea IExcelChart.PlotArea
        {
            get { return PlotArea; }
        }

        public ExcelChart(Excel.Chart xlChart)
        {
            _xlChart = xlChart;
            _chartArea = new ExcelChartArea(xlChart.ChartArea);
            _plotArea = new ExcelPlotArea(_xlChart.PlotArea);
        }

        public ExcelTitle GetTitle()
        {
            // Returns null instead of a wrapper when the chart has no title, so ChartTitle is read
            // only when HasTitle is true.
            if (!HasTitle)
                return null;
            return new ExcelTitle(_xlChart.ChartTitle);
        }

        IExcelTitle IExcelChart.GetTitle()
        {
            return GetTitle();
        }

        public ExcelLegend GetLegend()
        {
            if (!HasLegend)
                return null;
            return new ExcelLegend(_xlChart.Legend);
        }

        IExcelLegend IExcelChart.GetLegend()
        {
            return GetLegend();
        }

        public ExcelAxis GetAxis(Excel.XlAxisType type, Excel.XlAxisGroup group)
        {
            // Each call returns a new ExcelAxis that owns the returned reference, so two calls for
            // the same axis give two wrappers that each release their own reference on Dispose.
            var xlAxis = _xlChart.Axes(type, group);
            return new ExcelAxis(xlAxis);
        }

        IExcelAxis IExcelChart.GetAxis(XlAxisTypeWrap type, XlAxisGroupWrap group)
        {
            return GetAxis(type, group);
        }

        public ExcelSeries AddSeries()
        {
            // Passing Missing.Value as the index makes SeriesCollection return the whole
            // collection rather than one series, which NewSeries needs in order to append an empty
            // series.
            var xlSeriesCollection = (Excel.SeriesCollection)_xlChart.SeriesCollection(System.Reflection.Missing.Value);
            var xlSeries = xlSeriesCollection.NewSeries();
            return new ExcelSeries(xlSeries);
        }

        IExcelSeries IExcelChart.AddSeries()
        {
            return AddSeries();
        }

        public ExcelSeries GetSeries(int index)
        {
            // The index goes straight to Excel's SeriesCollection, which counts series from 1; the
            // result comes back untyped, hence dynamic.
            dynamic xlSeries = _xlChart.SeriesCollection(index);
            return new ExcelSeries(xlSeries);
        }

        IExcelSeries IExcelChart.GetSeries(int index)
        {
            return GetSeries(index);
        }

        private void SetSourceData(Excel.Range xlRange)
        {
            _xlChart.SetSourceData(xlRange);
        }

        public void SetSourceData(ExcelWorksheet sheet, int row, int column, int rowCount, int columnCount)
        {
            // The range for the given top-left cell and size is released in finally once the chart
            // has taken it as its source, whether or not SetSourceData succeeds.
            var xlRange = sheet.GetCell(row, column, rowCount, columnCount);
            try
            {
                SetSourceData(xlRange);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(xlRange);
            }
        }

        void IExcelChart.SetSourceData(IExcelWorksheet sheet, int row, int column, int rowCount, int columnCount)
        {
            // Only the concrete ExcelWorksheet can supply an Excel range, so any other
            // IExcelWorksheet implementation is ignored without an error.
            var excelWorksheet = sheet as ExcelWorksheet;
            if (excelWorksheet != null)
                SetSourceData(excelWorksheet, row, column, rowCount, columnCount);
        }

        public void SetSourceData(ExcelWorksheet sheet, int row, string columnName, int rowCount, int columnCount)
        {
            var xlRange = sheet.GetCell(row, columnName, rowCount, columnCount);
            try
            {
                SetSourceData(xlRange);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(xlRange);
            }
        }

        void IExcelChart.SetSourceData(IExcelWorksheet sheet, int row, string columnName, int rowCount, int columnCount)
        {
            var excelWorksheet = sheet as ExcelWorksheet;
            if (excelWorksheet != null)
                SetSourceData(excelWorksheet, row, columnName, rowCount, columnCount);
        }

        public void SetElement(MsoChartElementTypeWrap type)
        {
            _xlChart.SetElement(type);
        }

        /// <summary>
        /// Hands the raw chart COM object to the caller's function for anything the wrapper does
        /// not expose; the wrapper still owns that object and releases it in Dispose.
        /// </summary>
        public object Execute(Func<object, object> func)
        {
            return func(_xlChart);
        }

        public void Dispose()
        {
            // Child wrappers are disposed before the chart itself is released.
            if (_chartArea != null)
                _chartArea.Dispose();
            if (_plotArea != null)
                _plotArea.Dispose();
            if (_xlChart != null)
                System.Runtime.InteropServices.Marshal.ReleaseComObject(_xlChart);
        }
    }
}
