/*
 * Wraps one chart series, exposing its name, axis group, line and marker settings as plain
 * properties. The constructor reads Format.Line once and keeps it, releasing the ChartFormat it
 * came from. All Line* properties go through that cached LineFormat, while the others go straight
 * to the series. Colours cross the COM boundary as OLE integers and are converted with
 * ColorTranslator both ways. Dispose releases the line format and then the series.
 */
using System;
using System.Drawing;
using Core = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

namespace NorroRio.ExcelInterop.v12
{
    public class ExcelSeries : IExcelSeries
    {
        /// <summary>
        /// Owned by this wrapper from construction and released in Dispose.
        /// </summary>
        private Excel.Series _xlSeries;
        /// <summary>
        /// Read from the series' Format in the constructor and kept for the life of this wrapper.
        /// </summary>
        private Excel.LineFormat _xlLineFormat;

        public string Name
        {
            get
            {
                return _xlSeries.Name;
            }
            set
            {
                _xlSeries.Name = value;
            }
        }

        public XlAxisGroupWrap AxisGroup
        {
            get
            {
                return _xlSeries.AxisGroup;
            }
            set
            {
                _xlSeries.AxisGroup = value;
            }
        }

        public MsoLineStyleWrap LineStyle
        {
            get
            {
                return _xlLineFormat.Style;
            }
            set
            {
                _xlLineFormat.Style = value;
            }
        }

        public MsoLineDashStyleWrap LineDashStyle
        {
            get
            {
                return _xlLineFormat.DashStyle;
            }
            set
            {
                _xlLineFormat.DashStyle = value;
            }
        }

        public float LineTransparency
        {
            get
            {
                return _xlLineFormat.Transparency;
            }
            set
            {
                // Checked before touching COM: 0 and 1 are accepted, while 1.5 or -0.1 throw and
                // leave the line unchanged.
                if (value < 0 || value > 1.0f)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                _xlLineFormat.Transparency = value;
            }
        }

        public Color LineForeColor
        {
            get
            {
                var xlColorFormat = _xlLineFormat.ForeColor;
                try
                {
                    // RGB is an OLE colour with red in the low byte: 0x0000FF reads back as red
                    // and 0xFF0000 as blue.
                    return System.Drawing.ColorTranslator.FromOle(xlColorFormat.RGB);
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(xlColorFormat);
                }
            }
            set
            {
                var xlColorFormat = _xlLineFormat.ForeColor;
                try
                {
                    xlColorFormat.RGB = System.Drawing.ColorTranslator.ToOle(value);
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(xlColorFormat);
                }
            }
        }

        public Color LineBackColor
        {
            get
            {
                var xlColorFormat = _xlLineFormat.BackColor;
                try
                {
                    return System.Drawing.ColorTranslator.FromOle(xlColorFormat.RGB);
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(xlColorFormat);
                }
            }
            set
            {
                var xlColorFormat = _xlLineFormat.BackColor;
                try
                {
                    xlColorFormat.RGB = System.Drawing.ColorTranslator.ToOle(value);
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(xlColorFormat);
                }
            }
        }

        public float LineWeight
        {
            get
            {
                return _xlLineFormat.Weight;
            }
            set
            {
                _xlLineFormat.Weight = value;
            }
        }

        public bool LineVisible
        {
            get
            {
                // Any tri-state other than msoTrue, including mixed, reads as false; the setter
                // writes only msoTrue or msoFalse.
                return _xlLineFormat.Visible == Core.MsoTriState.msoTrue;
            }
            set
            {
                _xlLineFormat.Visible = value ? Core.MsoTriState.msoTrue : Core.MsoTriState.msoFalse;
            }
        }

        public XlMarkerStyleWrap MarkerStyle
        {
            get
            {
                return _xlSeries.MarkerStyle;
            }
            set
            {
                _xlSeries.MarkerStyle = value;
            }
        }

        public Color MarkerBackColor
        {
            get
            {
                // MarkerBackgroundColor is an OLE integer, converted the same way as the line
                // colours.
                return System.Drawing.ColorTranslator.FromOle(_xlSeries.MarkerBackgroundColor);
            }
            set
            {
                _xlSeries.MarkerBackgroundColor = System.Drawing.ColorTranslator.ToOle(value);
            }
        }

        public XlColorIndexWrap MarkerBackColorIndex
        {
            get
            {
                return _xlSeries.MarkerBackgroundColorIndex;
            }
            set
            {
                _xlSeries.MarkerBackgroundColorIndex = value;
            }
        }

        public Color MarkerForeColor
        {
            get
            {
                return System.Drawing.ColorTranslator.FromOle(_xlSeries.MarkerForegroundColor);
            }
            set
            {
                _xlSeries.MarkerForegroundColor = System.Drawing.ColorTranslator.ToOle(value);
            }
        }

        public XlColorIndexWrap MarkerForeColorIndex
        {
            get
            {
                return _xlSeries.MarkerForegroundColorIndex;
            }
            set
            {
                _xlSeries.MarkerForegroundColorIndex = value;
            }
        }

        public int MarkerSize
        {
            get
            {
                return _xlSeries.MarkerSize;
            }
            set
            {
                _xlSeries.MarkerSize = value;
            }
        }

        public float MarkerWeight
        {
            get
            {
                // The value comes from the series' Border, which is fetched and released on every
                // access.
                var xlBorder = _xlSeries.Border;
                try
                {
                    return xlBorder.Weight;
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(xlBorder);
                }
            }
            set
            {
                var xlBorder = _xlSeries.Border;
                try
                {
                    xlBorder.Weight = value;
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(xlBorder);
                }
            }
        }
        

        public ExcelSeries(Excel.Series xlSeries)
        {
            _xlSeries = xlSeries;
            // ChartFormat is needed only to reach Line, so it is released at once while the
            // LineFormat is kept.
            var chartFormat = xlSeries.Format;
            try
            {
                _xlLineFormat  = chartFormat.Line;
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(chartFormat);
            }
        }

        public void SetXValues(ExcelWorksheet sheet, CellRange xValues)
        {
            // The sheet wrapper turns the CellRange's Top, Left, Rows and Columns into an Excel
            // range; the range is released after being assigned as XValues.
            var xlRange = sheet.GetCell(xValues.Top, xValues.Left, xValues.Rows, xValues.Columns);
            try
            {
                _xlSeries.XValues = xlRange;
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(xlRange);
            }
        }

        void IExcelSeries.SetXValues(IExcelWorksheet sheet, CellRange xValues)
        {
            // The cast needs this assembly's ExcelWorksheet; any other IExcelWorksheet throws
            // InvalidCastException.
            SetXValues((ExcelWorksheet)sheet, xValues);
        }

        public void SetValues(ExcelWorksheet sheet, CellRange values)
        {
            var xlRange = sheet.GetCell(values.Top, values.Left, values.Rows, values.Columns);
            try
            {
                // Same range handling as SetXValues, but the range is assigned as the series
                // values.
                _xlSeries.Values = xlRange;
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(xlRange);
            }
        }

        void IExcelSeries.SetValues(IExcelWorksheet sheet, CellRange values)
        {
            SetValues((ExcelWorksheet)sheet, values);
        }
        
        public object Execute(Func<object, object> func)
        {
            // The delegate gets the live series COM object, and its result is returned unchanged.
            // The object is still released in Dispose, so the delegate should not keep it beyond
            // that.
            return func(_xlSeries);
        }

        public void Dispose()
        {
            // The line format is released before the series it was read from.
            if (_xlLineFormat != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(_xlLineFormat);
            }
            if (_xlSeries != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(_xlSeries);
            }
        }
    }
}
