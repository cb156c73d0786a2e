using System;

namespace NorroRio.ExcelInterop
{
    /// <summary>
    /// The legend of an <see cref="IExcelChart"/>.
    /// </summary>
    public interface IExcelLegend : IDisposable
    {
        XlLegendPositionWrap Position { get; set; }

        IExcelFont Font { get; }
    }
}
