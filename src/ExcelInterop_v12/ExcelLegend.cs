/*
 * Wraps an Excel interop Legend, passing Position through and creating one ExcelFont for the
 * legend's font in the constructor, which both Font properties then return.
 */
using System;
using System.Runtime.InteropServices;

namespace NorroRio.ExcelInterop.v12
{
	public class ExcelLegend : IExcelLegend, IDisposable
	{
		private Microsoft.Office.Interop.Excel.Legend _xlLegend;
		private ExcelFont _font;

        public XlLegendPositionWrap Position
		{
			get {
                return _xlLegend.Position;
            }
			set {
                _xlLegend.Position = value;
            }
		}

		public ExcelFont Font {
            get {
                return _font;
            }
        }

        IExcelFont IExcelLegend.Font {
            get {
                return Font;
            }
        }

		public ExcelLegend(Microsoft.Office.Interop.Excel.Legend xlLegend)
		{
			_xlLegend = xlLegend;

            _font = new ExcelFont(_xlLegend.Font);
		}

		public void Dispose()
		{
			// The font wrapper is released before the legend that supplied it, and neither wrapped
			// reference may be used afterwards.
			if (_font != null) {
				_font.Dispose();
			}
            if (_xlLegend != null)
			{                
                Marshal.ReleaseComObject(_xlLegend);
			}
		}
	}
}
