/*
 * Wraps an Excel chart area and exposes its interior color as a .NET Color, releasing the Interior
 * object after each read or write. The chart area reference is released by Dispose, reachable both
 * internally and through IDisposable.
 */
using System;
using System.Drawing;
using Excel = Microsoft.Office.Interop.Excel;

namespace NorroRio.ExcelInterop.v12
{
    public class ExcelChartArea : IExcelChartArea, IDisposable
    {
        private Excel.ChartArea _xlChartArea = null;

        public Color BackColor
        {
            get
            {
                var xlInterior = _xlChartArea.Interior;
                try
                {
                    // Interior.Color comes back as an untyped value holding an OLE 0x00BBGGRR
                    // number, so it is cast to int before FromOle.
                    return ColorTranslator.FromOle((int) xlInterior.Color);
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(xlInterior);
                }
            }
            set
            {
                var xlInterior = _xlChartArea.Interior;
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

        public ExcelChartArea(Excel.ChartArea xlChartArea)
        {
            _xlChartArea = xlChartArea;
        }

        internal void Dispose()
        {
            if (_xlChartArea != null)
                System.Runtime.InteropServices.Marshal.ReleaseComObject(_xlChartArea);
        }
        #region IDisposable 멤버

        /// <summary>
        /// Explicit IDisposable route to the internal Dispose, which ExcelChart also calls
        /// directly.
        /// </summary>
        void IDisposable.Dispose()
        {
            Dispose();
        }
        #endregion
    }
}
