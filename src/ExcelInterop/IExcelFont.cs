using System;
using System.Drawing;

namespace NorroRio.ExcelInterop
{
    /// <summary>
    /// The font of cells, a chart title, a legend or an axis.
    /// </summary>
    public interface IExcelFont : IDisposable
    {
        XlBackgroundWrap? Background { get; set; }

        bool Bold { get; set; }

        Color Color { get; set; }

        XlColorIndexWrap ColorIndex { get; set; }

        string Style { get; }

        string Name { get; set; }

        bool Italic { get; set; }

        Double Size { get; set; }

        bool Strikethrough { get; set; }

        bool Subscript { get; set; }

        bool Superscript { get; set; }

        XlUnderlineStyleWrap Underline { get; set; }
    }
}
