using System;
using System.Drawing;

namespace NorroRio.ExcelInterop
{
    /// <summary>
    /// The plot area of an <see cref="IExcelChart"/>.
    /// </summary>
    public interface IExcelPlotArea : IDisposable
    {
        Color BackColor { get; set; }
    }
}
