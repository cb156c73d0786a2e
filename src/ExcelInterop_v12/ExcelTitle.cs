/*
 * Wraps one chart title, exposing its text and an ExcelFont built once from the title's Font in
 * the constructor; Dispose disposes that font wrapper and then releases the title.
 */
using System.Drawing;
using Excel = Microsoft.Office.Interop.Excel;

namespace NorroRio.ExcelInterop.v12
{
    public class ExcelTitle : IExcelTitle
    {
        private Excel.ChartTitle _xlChartTitle;
        private ExcelFont _font;

        public string Text
        {
            get
            {
                return _xlChartTitle.Text;
            }
            set
            {
                _xlChartTitle.Text = value;
            }
        }

        public ExcelFont Font
        {
            get
            {
                // The same wrapper is returned on every read, so all changes through it go to the
                // one font object created at construction.
                return _font;
            }
        }

        IExcelFont IExcelTitle.Font
        {
            get
            {
                return this.Font;
            }
        }

        public ExcelTitle(Excel.ChartTitle xlChartTitle)
        {
            _xlChartTitle = xlChartTitle;
            _font = new ExcelFont(_xlChartTitle.Font);
        }

        public void Dispose()
        {
            if (_font != null)
            {
                _font.Dispose();
            }
            if (_xlChartTitle != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(_xlChartTitle);
            }
        }
    }
}
