/*
 * Wraps one Excel chart axis and exposes its type, scale, tick-label font and colors as plain .NET
 * values. Type, scale type and the scale bounds read and write the COM axis directly. Each color
 * property instead walks a chain of COM sub-objects (Format, then Fill or Line, then ForeColor,
 * with the gridlines object first for gridline colors) and releases every intermediate in nested
 * finally blocks, innermost first, so no extra Excel reference outlives the call. The tick-label
 * font wrapper is built on first access and cached, and Dispose is where it and the axis reference
 * taken by the constructor are let go.
 */
using System;
using System.Drawing;
using Excel = Microsoft.Office.Interop.Excel;

namespace NorroRio.ExcelInterop.v12
{
    public class ExcelAxis : IExcelAxis
    {
        /// <summary>
        /// The wrapped COM axis; every property reads through it and Dispose releases it, so it has
        /// to stay alive for as long as this wrapper is in use.
        /// </summary>
        private Excel.Axis _xlAxis = null;
        /// <summary>
        /// Cache for the tick-label font wrapper; null until Font is first read, and disposed
        /// together with the axis.
        /// </summary>
        private ExcelFont _tickLabelFont = null;

        /// <summary>
        /// Lazily builds the wrapper: the TickLabels object is fetched only to reach its Font and
        /// is released straight away, while the font object is handed to the ExcelFont that gets
        /// cached. If building the wrapper throws, the field stays null and the next read tries
        /// again.
        /// </summary>
        public ExcelFont Font
        {
            get
            {
                if (_tickLabelFont == null)
                {
                    var xlTickLabels = _xlAxis.TickLabels;
                    try
                    {
                        _tickLabelFont = new ExcelFont(xlTickLabels.Font);
                    }
                    finally
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(xlTickLabels);
                    }
                }
                return _tickLabelFont;
            }
        }

        /// <summary>
        /// Converts between the wrap type and Excel's axis type on each get and set; nothing is
        /// cached, so every read is a call into Excel.
        /// </summary>
        public XlAxisTypeWrap Type
        {
            get
            {
                return _xlAxis.Type;
            }
            set
            {
                _xlAxis.Type = value;
            }
        }

        /// <summary>
        /// Same pass-through as Type, for whether the axis scale is linear or logarithmic.
        /// </summary>
        public XlScaleTypeWrap ScaleType
        {
            get
            {
                return _xlAxis.ScaleType;
            }
            set
            {
                _xlAxis.ScaleType = value;
            }
        }

        /// <summary>
        /// Passed straight to Excel with no check here, so nothing in this wrapper keeps
        /// MinimumScale below MaximumScale; any rejection comes from Excel.
        /// </summary>
        public double MinimumScale
        {
            get
            {
                return _xlAxis.MinimumScale;
            }
            set
            {
                _xlAxis.MinimumScale = value;
            }
        }

        /// <summary>
        /// Mirror of MinimumScale for the upper bound of the axis.
        /// </summary>
        public double MaximumScale
        {
            get
            {
                return _xlAxis.MaximumScale;
            }
            set
            {
                _xlAxis.MaximumScale = value;
            }
        }

        /// <summary>
        /// Reads and writes the fore color of the axis fill through Format, Fill and ForeColor,
        /// three COM objects each released in its own finally block.
        /// </summary>
        public Color BackColor
        {
            get
            {
                var xlFormat = _xlAxis.Format;
                try
                {
                    var xlFill = xlFormat.Fill;
                    try
                    {
                        var xlForeColor = xlFill.ForeColor;
                        try
                        {
                            // RGB is an OLE color laid out as 0x00BBGGRR, so FromOle turns
                            // 0x000000FF into pure red (R=255, G=0, B=0); the value is read before
                            // the finally blocks release ForeColor, Fill and Format.
                            return ColorTranslator.FromOle(xlForeColor.RGB);
                        }
                        finally
                        {
                            // Release runs innermost first, ForeColor, then Fill, then Format, the
                            // reverse of the order in which they were fetched.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(xlForeColor);
                        }
                    }
                    finally
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(xlFill);
                    }
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(xlFormat);
                }
            }
            set
            {
                var xlFormat = _xlAxis.Format;
                try
                {
                    var xlFill = xlFormat.Fill;
                    try
                    {
                        var xlForeColor = xlFill.ForeColor;
                        try
                        {
                            // ToOle packs a color built from components back into 0x00BBGGRR:
                            // R=0x12, G=0x34, B=0x56 becomes 0x00563412, and any alpha in the
                            // Color is dropped.
                            xlForeColor.RGB = ColorTranslator.ToOle(value);
                        }
                        finally
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(xlForeColor);
                        }
                    }
                    finally
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(xlFill);
                    }
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(xlFormat);
                }
            }
        }

        /// <summary>
        /// Same chain as BackColor but through Format.Line, so it targets the color of the axis
        /// line rather than the axis fill.
        /// </summary>
        public Color LineColor
        {
            get
            {
                var xlFormat = _xlAxis.Format;
                try
                {
                    var xlLine = xlFormat.Line;
                    try
                    {
                        var xlForeColor = xlLine.ForeColor;
                        try
                        {
                            return ColorTranslator.FromOle(xlForeColor.RGB);
                        }
                        finally
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(xlForeColor);
                        }
                    }
                    finally
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(xlLine);
                    }
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(xlFormat);
                }
            }
            set
            {
                var xlFormat = _xlAxis.Format;
                try
                {
                    var xlLine = xlFormat.Line;
                    try
                    {
                        var xlForeColor = xlLine.ForeColor;
                        try
                        {
                            xlForeColor.RGB = ColorTranslator.ToOle(value);
                        }
                        finally
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(xlForeColor);
                        }
                    }
                    finally
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(xlLine);
                    }
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(xlFormat);
                }
            }
        }

        /// <summary>
        /// One level deeper than LineColor: the MajorGridlines object is fetched first and released
        /// last, after the Format, Line and ForeColor beneath it.
        /// </summary>
        public Color MajorGridlinesColor
        {
            get
            {
                var xlGridlines = _xlAxis.MajorGridlines;
                try
                {
                    var xlFormat = xlGridlines.Format;
                    try
                    {
                        var xlLine = xlFormat.Line;
                        try
                        {
                            var xlForeColor = xlLine.ForeColor;
                            try
                            {
                                return ColorTranslator.FromOle(xlForeColor.RGB);
                            }
                            finally
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(xlForeColor);
                            }
                        }
                        finally
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(xlLine);
                        }
                    }
                    finally
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(xlFormat);
                    }
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(xlGridlines);
                }
            }
            set
            {
                var xlGridlines = _xlAxis.MajorGridlines;
                try
                {
                    var xlFormat = xlGridlines.Format;
                    try
                    {
                        var xlLine = xlFormat.Line;
                        try
                        {
                            var xlForeColor = xlLine.ForeColor;
                            try
                            {
                                xlForeColor.RGB = ColorTranslator.ToOle(value);
                            }
                            finally
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(xlForeColor);
                            }
                        }
                        finally
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(xlLine);
                        }
                    }
                    finally
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(xlFormat);
                    }
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(xlGridlines);
                }
            }
        }

        /// <summary>
        /// Identical to MajorGridlinesColor except that the chain starts at MinorGridlines.
        /// </summary>
        public Color MinorGridlinesColor
        {
            get
            {
                var xlGridlines = _xlAxis.MinorGridlines;
                try
                {
                    var xlFormat = xlGridlines.Format;
                    try
                    {
                        var xlLine = xlFormat.Line;
                        try
                        {
                            var xlForeColor = xlLine.ForeColor;
                            try
                            {
                                return ColorTranslator.FromOle(xlForeColor.RGB);
                            }
                            finally
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(xlForeColor);
                            }
                        }
                        finally
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(xlLine);
                        }
                    }
                    finally
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(xlFormat);
                    }
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(xlGridlines);
                }
            }
            set
            {
                var xlGridlines = _xlAxis.MinorGridlines;
                try
                {
                    var xlFormat = xlGridlines.Format;
                    try
                    {
                        var xlLine = xlFormat.Line;
                        try
                        {
                            var xlForeColor = xlLine.ForeColor;
                            try
                            {
                                xlForeColor.RGB = ColorTranslator.ToOle(value);
                            }
                            finally
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(xlForeColor);
                            }
                        }
                        finally
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(xlLine);
                        }
                    }
                    finally
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(xlFormat);
                    }
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(xlGridlines);
                }
            }
        }

        /// <summary>
        /// Explicit interface member returning the same cached ExcelFont, so callers through
        /// IExcelAxis and through the class share one font wrapper.
        /// </summary>
        IExcelFont IExcelAxis.Font
        {
            get
            {
                return this.Font;
            }
        }

        /// <summary>
        /// Stores the reference without calling into Excel; the font and colors are fetched only
        /// when their properties are read.
        /// </summary>
        public ExcelAxis(Excel.Axis xlAxis)
        {
            _xlAxis = xlAxis;
        }

        /// <summary>
        /// Disposes the cached font wrapper if Font was ever read, then releases the axis reference
        /// taken in the constructor.
        /// </summary>
        public void Dispose()
        {
            if (_tickLabelFont != null)
                _tickLabelFont.Dispose();
            if (_xlAxis != null)
                System.Runtime.InteropServices.Marshal.ReleaseComObject(_xlAxis);
        }
    }
}
