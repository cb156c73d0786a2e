/*
 * Wraps an Excel interop Font COM object behind IExcelFont, passing every property read and write
 * straight to that object. Colors are converted between System.Drawing.Color and Excel's OLE
 * integer form, and enum values are cast between the interop enums and the Wrap types. Nothing is
 * cached, so each access is a live COM call, and Dispose releases the held reference.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace NorroRio.ExcelInterop.v12
{
	public sealed class ExcelFont : IExcelFont, IDisposable
	{
		internal readonly Microsoft.Office.Interop.Excel.Font _xlFont;

        public XlBackgroundWrap? Background
		{
			// A DBNull value comes back as null instead of being cast, so callers see a missing
			// background as an empty nullable.
			get { return (object) _xlFont.Background != DBNull.Value ? (XlBackgroundWrap?) (Microsoft.Office.Interop.Excel.XlBackground) _xlFont.Background : null; }
			set { _xlFont.Background = (Microsoft.Office.Interop.Excel.XlBackground?) value; }
		}

		public bool Bold
		{
			get { return _xlFont.Bold; }
			set { _xlFont.Bold = value; }
		}

        public Color Color
        {
            // The OLE value is laid out as 0x00BBGGRR, so 255 reads back as pure red.
            get { return ColorTranslator.FromOle((int) _xlFont.Color); }
            set { _xlFont.Color = ColorTranslator.ToOle(value); }
        }

        public XlColorIndexWrap ColorIndex
		{
			get { return (Microsoft.Office.Interop.Excel.XlColorIndex) _xlFont.ColorIndex; }
			set { _xlFont.ColorIndex = (Microsoft.Office.Interop.Excel.XlColorIndex) value; }
		}

        public string Style 
        {
            get { return _xlFont.FontStyle; }
        }

        public string Name
		{
			get { return _xlFont.Name; }
			set { _xlFont.Name = value; }
		}

        public bool Italic
        {
            get { return _xlFont.Italic; }
            set { _xlFont.Italic = value; }
        }

        public Double Size
		{
			get { return _xlFont.Size; }
			set { _xlFont.Size = value; }
		}

        public bool Strikethrough
        {
            get { return _xlFont.Strikethrough; }
            set { _xlFont.Strikethrough = value; }
        }

        public bool Subscript
        {
            get { return _xlFont.Subscript; }
            set { _xlFont.Subscript = value; }
        }

        public bool Superscript
        {
            get { return _xlFont.Superscript; }
            set { _xlFont.Superscript = value; }
        }

        public XlUnderlineStyleWrap Underline
        {
            get { return (Microsoft.Office.Interop.Excel.XlUnderlineStyle) _xlFont.Underline; }
            set { _xlFont.Underline = (Microsoft.Office.Interop.Excel.XlUnderlineStyle) value; }
        }

		public ExcelFont(Microsoft.Office.Interop.Excel.Font xlFont)
		{
			_xlFont = xlFont;
		}

		public void Dispose()
		{
            if (_xlFont != null)
			{                
                // Every property goes through _xlFont, so none of them may be used once this
                // reference is released.
                Marshal.ReleaseComObject(_xlFont);
			}
		}
	}
}
