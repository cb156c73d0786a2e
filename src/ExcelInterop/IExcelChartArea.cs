using System;
using System.Drawing;

namespace NorroRio.ExcelInterop
{
    /// <summary>
    /// The whole area of an <see cref="IExcelChart"/>.
    /// </summary>
    public interface IExcelChartArea : IDisposable
    {
        Color BackColor { get; set; }
    }
}
