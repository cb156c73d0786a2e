/*
 * Declares one chart series: its name and axis group, line and marker formatting, the cells behind
 * its values and x values, and an Execute hook that takes a function of object.
 */
using System;
using System.Drawing;

namespace NorroRio.ExcelInterop
{
    /// <summary>
    /// A series of an <see cref="IExcelChart"/>.
    /// </summary>
    public interface IExcelSeries : IDisposable
    {
        string Name { get; set; }

        XlAxisGroupWrap AxisGroup { get; set; }

        MsoLineStyleWrap LineStyle { get; set; }

        MsoLineDashStyleWrap LineDashStyle { get; set; }

        float LineTransparency { get; set; }

        Color LineForeColor { get; set; }

        Color LineBackColor { get; set; }

        float LineWeight { get; set; }

        bool LineVisible { get; set; }

        XlMarkerStyleWrap MarkerStyle { get; set; }

        Color MarkerBackColor { get; set; }

        XlColorIndexWrap MarkerBackColorIndex { get; set; }

        Color MarkerForeColor { get; set; }

        XlColorIndexWrap MarkerForeColorIndex { get; set; }

        int MarkerSize { get; set; }

        float MarkerWeight { get; set; }

        /// <summary>
        /// CellRange takes columns before rows: new CellRange(1, 1, 2, 4) is column 1, rows 2 to 4,
        /// giving Left 1, Top 2, Columns 1 and Rows 3.
        /// </summary>
        void SetXValues(IExcelWorksheet sheet, CellRange xValues);

        void SetValues(IExcelWorksheet sheet, CellRange values);

        object Execute(Func<object, object> func);
    }
}
