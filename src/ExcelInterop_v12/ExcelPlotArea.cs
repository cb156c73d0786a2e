/*
 * Wraps one chart plot area so that its interior fill colour can be read and set as a
 * System.Drawing.Color, and releases the plot area COM object when disposed.
 */
using System.Drawing;
using Excel = Microsoft.Office.Interop.Excel;

namespace NorroRio.ExcelInterop.v12
{
    public class ExcelPlotArea : IExcelPlotArea
    {
        private Excel.PlotArea _xlPlotArea;
        
        public Color BackColor
        {
            get
            {
                // Interior is fetched and released on every access. Excel holds Color as an OLE
                // integer with red in the low byte, so FromOle turns 255 into red.
                var xlInterior = _xlPlotArea.Interior;
                try
                {
                    return ColorTranslator.FromOle((int) xlInterior.Color);
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(xlInterior);
                }
            }
            set
            {
                var xlInterior = _xlPlotArea.Interior;
                try
                {
                    xlInterior.Color = ColorTranslator.ToOle(value);
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(xlInterior);
                }
            }
        }

        public ExcelPlotArea(Excel.PlotArea xlPlotArea)
        {
            _xlPlotArea = xlPlotArea;
        }

        /// <summary>
        /// Outside callers reach this through the IDisposable implementation below.
        /// </summary>
        internal void Dispose()
        {
            if (_xlPlotArea != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(_xlPlotArea);
            }
        }

        void System.IDisposable.Dispose()
        {
            Dispose();
        }
    }
}
