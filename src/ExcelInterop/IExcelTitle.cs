using System;

namespace NorroRio.ExcelInterop
{
    /// <summary>
    /// The title of an <see cref="IExcelChart"/>.
    /// </summary>
    public interface IExcelTitle : IDisposable
    {
        string Text { get; set; }

        IExcelFont Font { get; }
    }
}
